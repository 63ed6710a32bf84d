/*
 * Adds the MAMBA branch with one address item per IEvent_AppMambaUnit config, in list order. Each
 * address is labelled through C_Label and keeps its config in Cfg. Under every address sits a
 * single function, set sensitivity, whose 256 value leaves carry the merged source, address,
 * function and value bytes.
 */
using System;
using System.Linq;
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Projects
{
    public static class Em_CreateOutMamba
    {
        public static void Mamba(Em_TreeItem tr, Em_Common ec)
        {
            // With no matching configs the loop adds nothing, yet the empty MAMBA root is still
            // added to the tree.
            IKey[] mambName = ec.Cfgs.Where(w => w is IEvent_AppMambaUnit).ToArray();
            Em_TreeItem root = new Em_TreeItem(); root.Desc = "MAMBA"; root.SubDesc = "ADDRESS";
            root.Byte4 = new Em_Byte4(31, 24, (int)StaticCode.OutSource.MAMBA);
            Byte[] o = root.Byte4.GetBytes();
            Em_Byte4 b4 = new Em_Byte4(23, 16, 0);
            for (int i = 0; i < mambName.Length; i++)
            {
                Em_TreeItem ti = new Em_TreeItem();
                // The address value is the position i in the filtered list, so the first
                // IEvent_AppMambaUnit config stores 0.
                b4.Val = i;
                Byte[] b = b4.GetBytes();
                Em_Byte4.OrBytes(b, o);
                ti.DescPrefix = C_Label.GetPrefix(mambName[i]);
                ti.DescLabel = C_Label.GetLabel(ec.DevMet.Labels, mambName[i]);
                ti.Cfg = mambName[i];
                root.SubItems.Add(ti);
                Function(ti, ec, b);
            }
            tr.SubItems.Add(root);
        }

        static void Function(Em_TreeItem tim, Em_Common ec, Byte[] bb)
        {
            tim.SubDesc = "FUNCTION";
            Em_Byte4 b4 = new Em_Byte4(15, 8, 0);
            Em_TreeItem subti0 = new Em_TreeItem(); b4.Val = (int)StaticCode.MambaFunction.SetMicToPosition;
            Byte[] bb0 = b4.GetBytes();
            Em_Byte4.OrBytes(bb0, bb);
            subti0.Desc = "Set sensitivity";
            tim.SubItems.Add(subti0);
            SensitivityValues(subti0, ec, bb0);
        }

        static void SensitivityValues(Em_TreeItem tim, Em_Common ec, Byte[] bb)
        {
            tim.SubDesc = "VALUE";
            Em_Byte4 b4 = new Em_Byte4(7, 0, 0);
            // Values 0 to 255 are labelled with the value itself, not value + 1 as in most lists
            // here.
            for (int i = 0; i < 256; i++)
            {
                Em_TreeItem subti = new Em_TreeItem(); b4.Val = i;
                Byte[] bbb = b4.GetBytes();
                Em_Byte4.OrBytes(bbb, bb);
                subti.Bytes = bbb;
                subti.Desc = String.Format("{0}", i);
                tim.SubItems.Add(subti);
            }
        }
    }
}

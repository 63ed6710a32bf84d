/*
 * Adds a MIOS branch only when at least one IEvent_MiosOut config exists, with one channel item
 * per such config, numbered by its position and labelled through C_Label. Each channel offers five
 * MiosMode choices. All five are leaves whose Bytes combine the MIOS source code, the channel
 * number from the 23, 16 pair and the mode from the 15, 8 pair.
 */
using System;
using System.Linq;
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Projects
{
    public static class Em_CreateOutMios
    {
        public static void Mios(Em_TreeItem tr, Em_Common ec)
        {
            IKey[] mios = ec.Cfgs.Where(w => w is IEvent_MiosOut).ToArray();
            // Returning here keeps an empty MIOS root out of the tree.
            if (mios.Length == 0) return;
            Em_TreeItem root = new Em_TreeItem(); root.Desc = "MIOS"; root.SubDesc = "CHANNEL";
            root.Byte4 = new Em_Byte4(31, 24, (int)StaticCode.OutSource.MIOS);
            Byte[] o = root.Byte4.GetBytes();
            Em_Byte4 b4 = new Em_Byte4(23, 16, 0);
            for (int i = 0; i < mios.Length; i++)
            {
                Em_TreeItem ti = new Em_TreeItem();
                // Channel i is the index in the filtered config list, so the first IEvent_MiosOut
                // config becomes channel value 0.
                b4.Val = i;
                Byte[] b = b4.GetBytes();
                Em_Byte4.OrBytes(b, o);
                ti.DescPrefix = C_Label.GetPrefix(mios[i]);
                ti.DescLabel = C_Label.GetLabel(ec.DevMet.Labels, mios[i]);
                ti.Cfg = mios[i];
                root.SubItems.Add(ti);
                DigitalMode(ti, ec, b);
            }
            tr.SubItems.Add(root);
        }

        /// <summary>
        /// The channel item itself gets no Bytes; only the mode leaves below it carry bytes.
        /// </summary>
        static void DigitalMode(Em_TreeItem tim, Em_Common ec, Byte[] bb)
        {
            tim.SubDesc = "MODE";
            Em_Byte4 b4 = new Em_Byte4(15, 8, 0);
            Em_TreeItem subti0 = new Em_TreeItem(); b4.Val = (int)StaticCode.MiosMode.SetOnly;
            Byte[] bb0 = b4.GetBytes();
            Em_Byte4.OrBytes(bb0, bb);
            subti0.Bytes = bb0;
            subti0.Desc = "Set only";
            tim.SubItems.Add(subti0);
            Em_TreeItem subti1 = new Em_TreeItem(); b4.Val = (int)StaticCode.MiosMode.ResetOnly;
            Byte[] bb1 = b4.GetBytes();
            Em_Byte4.OrBytes(bb1, bb);
            subti1.Bytes = bb1;
            subti1.Desc = "Reset only";
            tim.SubItems.Add(subti1);
            Em_TreeItem subti2 = new Em_TreeItem(); b4.Val = (int)StaticCode.MiosMode.SetReset;
            Byte[] bb2 = b4.GetBytes();
            Em_Byte4.OrBytes(bb2, bb);
            subti2.Bytes = bb2;
            subti2.Desc = "Set/Reset";
            tim.SubItems.Add(subti2);
            Em_TreeItem subti3 = new Em_TreeItem(); b4.Val = (int)StaticCode.MiosMode.ResetSet;
            Byte[] bb3 = b4.GetBytes();
            Em_Byte4.OrBytes(bb3, bb);
            subti3.Bytes = bb3;
            subti3.Desc = "Reset/Set";
            tim.SubItems.Add(subti3);
            // Write value is a leaf here, with no further value level.
            Em_TreeItem subti4 = new Em_TreeItem(); b4.Val = (int)StaticCode.MiosMode.WriteValue;
            Byte[] bb4 = b4.GetBytes();
            Em_Byte4.OrBytes(bb4, bb);
            subti4.Bytes = bb4;
            subti4.Desc = "Write value";
            tim.SubItems.Add(subti4);
        }
    }
}

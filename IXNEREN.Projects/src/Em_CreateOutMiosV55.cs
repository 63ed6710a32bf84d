/*
 * Builds the MIOS branch the same way as Em_CreateOutMios, from the same IEvent_MiosOut configs
 * and source code, with one difference: Write value is not a leaf but opens a VALUE level. That
 * level offers All bytes as value 0 and Byte 1 to Byte 4 as values 1 to 4. These are written
 * through the 7, 0 pair on top of the channel and mode bytes.
 */
using System;
using System.Linq;
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Projects
{
    public static class Em_CreateOutMiosV55
    {
        public static void Mios(Em_TreeItem tr, Em_Common ec)
        {
            IKey[] mios = ec.Cfgs.Where(w => w is IEvent_MiosOut).ToArray();
            // No IEvent_MiosOut config means no MIOS root is added at all.
            if (mios.Length == 0) return;
            Em_TreeItem root = new Em_TreeItem(); root.Desc = "MIOS"; root.SubDesc = "CHANNEL";
            root.Byte4 = new Em_Byte4(31, 24, (int)StaticCode.OutSource.MIOS);
            Byte[] o = root.Byte4.GetBytes();
            Em_Byte4 b4 = new Em_Byte4(23, 16, 0);
            for (int i = 0; i < mios.Length; i++)
            {
                Em_TreeItem ti = new Em_TreeItem();
                b4.Val = i;
                Byte[] b = b4.GetBytes();
                Em_Byte4.OrBytes(b, o);
                ti.DescPrefix = C_Label.GetPrefix(mios[i]);
                ti.DescLabel = C_Label.GetLabel(ec.DevMet.Labels, mios[i]);
                ti.Cfg = mios[i];
                root.SubItems.Add(ti);
                // The channel bytes b seed the mode level; the channel item keeps no Bytes of its
                // own.
                DigitalMode(ti, ec, b);
            }
            tr.SubItems.Add(root);
        }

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
            // Unlike the four modes above, Write value gets no Bytes and passes bb4 on, so a write
            // path must go down to a byte selection.
            Em_TreeItem subti4 = new Em_TreeItem(); b4.Val = (int)StaticCode.MiosMode.WriteValue;
            Byte[] bb4 = b4.GetBytes();
            Em_Byte4.OrBytes(bb4, bb);
            subti4.Desc = "Write value";
            tim.SubItems.Add(subti4);            
            RelayModeOverride(subti4, ec, bb4);

        }

        /// <summary>
        /// Adds five leaves: value 0 stands for all bytes and values 1 to 4 for a single byte, so k
        /// = 2 stores 3 and is shown as Byte 3.
        /// </summary>
        static void RelayModeOverride(Em_TreeItem tim, Em_Common ec, Byte[] bb)
        {
            tim.SubDesc = "VALUE";
            Em_Byte4 b4 = new Em_Byte4(7, 0, 0);
            Em_TreeItem subti0 = new Em_TreeItem(); b4.Val = 0;
            Byte[] bb0 = b4.GetBytes();
            Em_Byte4.OrBytes(bb0, bb);
            subti0.Bytes = bb0;
            subti0.Desc = "All bytes";
            tim.SubItems.Add(subti0);
            for (int k = 0; k < 4; k++)
            {
                Em_TreeItem subti1 = new Em_TreeItem(); b4.Val = 1 + k;
                Byte[] bb1 = b4.GetBytes();
                Em_Byte4.OrBytes(bb1, bb);
                subti1.Bytes = bb1;
                subti1.Desc = String.Format("Byte {0}", k + 1);
                tim.SubItems.Add(subti1);
            }
        }
    }
}

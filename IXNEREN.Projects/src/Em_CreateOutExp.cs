/*
 * Builds the EXP-C BIN branch: 15 devices with 6 outputs each, every output offering eight relay
 * modes, and the four override modes each offering a Set or Reset value. Each level builds its
 * field with its own Em_Byte4 pair (23, 16 for the output, 15, 8 for the mode, 7, 0 for the
 * override value) and ORs the parent's bytes into it. A path-ending item's Bytes therefore hold
 * the source code, output number, mode and, where present, the value together. DEV/OUT nodes and
 * override mode nodes get no Bytes and only group their children.
 */
using System;
using System.Text;

namespace IXNEREN.Projects
{
    public static class Em_CreateOutExp
    {
        public static void Exp(Em_TreeItem tr, Em_Common ec)
        {
            Em_TreeItem root = new Em_TreeItem(); root.Desc = "EXP-C BIN"; root.SubDesc = "DEV/OUT";
            root.Byte4 = new Em_Byte4(31, 24, (int)StaticCode.OutSource.EXPC);
            Byte[] o = root.Byte4.GetBytes();
            Em_Byte4 b4 = new Em_Byte4(23, 16, 0);
            // Outputs are numbered flat across devices as k * 6 + l, so DEV3/OUT2 (k = 2, l = 1)
            // gets value 13 and the last output, DEV15/OUT6, gets 89.
            for (int k = 0; k < 15; k++) for (int l = 0; l < 6; l++)
            {
                Em_TreeItem tim = new Em_TreeItem();
                b4.Val = k * 6 + l;
                Byte[] b = b4.GetBytes();
                Em_Byte4.OrBytes(b, o);
                tim.Desc = String.Format("DEV{0}/OUT{1}", k + 1, l + 1);
                root.SubItems.Add(tim);
                // b is not stored on tim; it only seeds the mode items built below this output.
                DigitalMode(tim, ec, b);
            }
            tr.SubItems.Add(root);
        }

        /// <summary>
        /// Adds eight mode children under one output. The first four become leaves holding their
        /// bytes. The four override modes get no Bytes of their own and pass their merged bytes on
        /// to RelayModeOverride.
        /// </summary>
        static void DigitalMode(Em_TreeItem tim, Em_Common ec, Byte[] bb)
        {
            tim.SubDesc = "MODE";
            // One Em_Byte4 is reused for all eight modes, so GetBytes is called right after each
            // Val assignment, before the next mode overwrites Val.
            Em_Byte4 b4 = new Em_Byte4(15, 8, 0);
            Em_TreeItem subti0 = new Em_TreeItem(); b4.Val = (int)StaticCode.RelayMode.SetOnly;
            Byte[] bb0 = b4.GetBytes();
            Em_Byte4.OrBytes(bb0, bb);
            subti0.Bytes = bb0;
            subti0.Desc = "Set only";
            tim.SubItems.Add(subti0);
            Em_TreeItem subti1 = new Em_TreeItem(); b4.Val = (int)StaticCode.RelayMode.ResetOnly;
            Byte[] bb1 = b4.GetBytes();
            Em_Byte4.OrBytes(bb1, bb);
            subti1.Bytes = bb1;
            subti1.Desc = "Reset only";
            tim.SubItems.Add(subti1);
            Em_TreeItem subti2 = new Em_TreeItem(); b4.Val = (int)StaticCode.RelayMode.SetReset;
            Byte[] bb2 = b4.GetBytes();
            Em_Byte4.OrBytes(bb2, bb);
            subti2.Bytes = bb2;
            subti2.Desc = "Set/Reset";
            tim.SubItems.Add(subti2);
            Em_TreeItem subti3 = new Em_TreeItem(); b4.Val = (int)StaticCode.RelayMode.ResetSet;
            Byte[] bb3 = b4.GetBytes();
            Em_Byte4.OrBytes(bb3, bb);
            subti3.Bytes = bb3;
            subti3.Desc = "Reset/Set";
            tim.SubItems.Add(subti3);
            Em_TreeItem subti4 = new Em_TreeItem(); b4.Val = (int)StaticCode.RelayMode.OvrrideOn;
            Byte[] bb4 = b4.GetBytes();
            Em_Byte4.OrBytes(bb4, bb);
            subti4.Desc = "Override On";
            tim.SubItems.Add(subti4);
            // The override value level sits below this mode, so a full override path reads output,
            // mode, then Set or Reset.
            RelayModeOverride(subti4, ec, bb4);
            Em_TreeItem subti5 = new Em_TreeItem(); b4.Val = (int)StaticCode.RelayMode.OvrrideOff;
            Byte[] bb5 = b4.GetBytes();
            Em_Byte4.OrBytes(bb5, bb);
            subti5.Desc = "Override Off";
            tim.SubItems.Add(subti5);
            RelayModeOverride(subti5, ec, bb5);
            Em_TreeItem subti6 = new Em_TreeItem(); b4.Val = (int)StaticCode.RelayMode.OvrrideOnOff;
            Byte[] bb6 = b4.GetBytes();
            Em_Byte4.OrBytes(bb6, bb);
            subti6.Desc = "Override On/Off";
            tim.SubItems.Add(subti6);
            RelayModeOverride(subti6, ec, bb6);
            Em_TreeItem subti7 = new Em_TreeItem(); b4.Val = (int)StaticCode.RelayMode.OvrrideOffOn;
            Byte[] bb7 = b4.GetBytes();
            Em_Byte4.OrBytes(bb7, bb);
            subti7.Desc = "Override Off/On";
            tim.SubItems.Add(subti7);
            RelayModeOverride(subti7, ec, bb7);
        }

        /// <summary>
        /// Adds the two override values as leaves, writing each OvrrideValue code through the 7, 0
        /// pair on top of the mode bytes passed in.
        /// </summary>
        static void RelayModeOverride(Em_TreeItem tim, Em_Common ec, Byte[] bb)
        {
            tim.SubDesc = "OVERRIDE VALUE";
            Em_Byte4 b4 = new Em_Byte4(7, 0, 0);
            Em_TreeItem subti0 = new Em_TreeItem(); b4.Val = (int)StaticCode.OvrrideValue.OVR;
            Byte[] bb0 = b4.GetBytes();
            Em_Byte4.OrBytes(bb0, bb);
            subti0.Bytes = bb0;
            subti0.Desc = "Set";
            tim.SubItems.Add(subti0);
            Em_TreeItem subti1 = new Em_TreeItem(); b4.Val = (int)StaticCode.OvrrideValue.RVR;
            Byte[] bb1 = b4.GetBytes();
            Em_Byte4.OrBytes(bb1, bb);
            subti1.Bytes = bb1;
            subti1.Desc = "Reset";
            tim.SubItems.Add(subti1);
        }
    }
}

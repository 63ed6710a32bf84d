/*
 * Builds the GEUTEBRÜCK branch, which has no address level: the mode items hang directly under the
 * root and take the root bytes as their parent. Input modes list 4096 input numbers, event modes
 * list one entry per events table config, and the user command lists eight states. Mode codes go
 * through the 15, 8 pair and the lower choices through the 7, 0 pair or direct byte writes, each
 * ORed with the bytes of the item above.
 */
using System;
using System.Linq;
using System.Text;
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Projects
{
    public static class Em_CreateOutGeutebruck
    {
        public static void Geutebruck(Em_TreeItem tr, Em_Common ec)
        {
            Em_TreeItem root = new Em_TreeItem(); root.Desc = "GEUTEBRÜCK";
            root.Byte4 = new Em_Byte4(31, 24, (int)StaticCode.OutSource.GEUTEBRUECK);
            Byte[] o = root.Byte4.GetBytes();
            // Mode receives the root's own bytes o, so every leaf below starts from the
            // GEUTEBRUECK source code alone.
            Mode(root, ec, o);
            tr.SubItems.Add(root);
        }

        /// <summary>
        /// None of the seven mode items gets Bytes; each one hands its merged bytes to Inputs,
        /// Events or Command, whose items end the paths.
        /// </summary>
        static void Mode(Em_TreeItem tim, Em_Common ec, Byte[] bb)
        {
            tim.SubDesc = "MODE";
            Em_Byte4 b4 = new Em_Byte4(15, 8, 0);
            Em_TreeItem subti0 = new Em_TreeItem(); b4.Val = (int)StaticCode.GeutebrueckMode.InSetOnly;
            Byte[] bb0 = b4.GetBytes();
            Em_Byte4.OrBytes(bb0, bb);
            subti0.Desc = "Input Set only";
            tim.SubItems.Add(subti0);
            Inputs(subti0, ec, bb0);
            Em_TreeItem subti1 = new Em_TreeItem(); b4.Val = (int)StaticCode.GeutebrueckMode.InResetOnly;
            Byte[] bb1 = b4.GetBytes();
            Em_Byte4.OrBytes(bb1, bb);
            subti1.Desc = "Input Reset only";
            tim.SubItems.Add(subti1);
            Inputs(subti1, ec, bb1);
            Em_TreeItem subti2 = new Em_TreeItem(); b4.Val = (int)StaticCode.GeutebrueckMode.InSetReset;
            Byte[] bb2 = b4.GetBytes();
            Em_Byte4.OrBytes(bb2, bb);
            subti2.Desc = "Input Set/Reset";
            tim.SubItems.Add(subti2);
            Inputs(subti2, ec, bb2);
            Em_TreeItem subti3 = new Em_TreeItem(); b4.Val = (int)StaticCode.GeutebrueckMode.InResetSet;
            Byte[] bb3 = b4.GetBytes();
            Em_Byte4.OrBytes(bb3, bb);
            subti3.Desc = "Input Reset/Set";
            tim.SubItems.Add(subti3);
            Inputs(subti3, ec, bb3);
            Em_TreeItem subti4 = new Em_TreeItem(); b4.Val = (int)StaticCode.GeutebrueckMode.EventStart;
            Byte[] bb4 = b4.GetBytes();
            Em_Byte4.OrBytes(bb4, bb);
            subti4.Desc = "Event Start";
            tim.SubItems.Add(subti4);
            Events(subti4, ec, bb4);
            Em_TreeItem subti5 = new Em_TreeItem(); b4.Val = (int)StaticCode.GeutebrueckMode.EventStop;
            Byte[] bb5 = b4.GetBytes();
            Em_Byte4.OrBytes(bb5, bb);
            subti5.Desc = "Event Stop";
            tim.SubItems.Add(subti5);
            Events(subti5, ec, bb5);
            Em_TreeItem subti6 = new Em_TreeItem(); b4.Val = (int)StaticCode.GeutebrueckMode.Command;
            Byte[] bb6 = b4.GetBytes();
            Em_Byte4.OrBytes(bb6, bb);
            subti6.Desc = "User command";
            tim.SubItems.Add(subti6);
            Command(subti6, ec, bb6);
        }

        /// <summary>
        /// Input numbers 0 to 4095 need more than one byte, so after GetBytes with Val 0 the high
        /// part is written to index 1 and the low part to index 3 by hand. For k = 300 that gives 1
        /// and 44, and the leaf is shown as input 301.
        /// </summary>
        static void Inputs(Em_TreeItem tim, Em_Common ec, Byte[] bb)
        {
            tim.SubDesc = "INPUT";
            Em_Byte4 b4 = new Em_Byte4(7, 0, 0);
            for (int k = 0; k < 4096; k++)
            {
                Em_TreeItem subti = new Em_TreeItem(); b4.Val = 0;
                Byte[] bbb = b4.GetBytes();
                bbb[1] = (Byte)(k / 0x100);
                bbb[3] = (Byte)(k % 0x100);
                Em_Byte4.OrBytes(bbb, bb);
                subti.Bytes = bbb;
                subti.Desc = String.Format("{0}", k + 1);
                tim.SubItems.Add(subti);
            }
        }

        static void Events(Em_TreeItem tim, Em_Common ec, Byte[] bb)
        {
            // The event count is the number of AppGeutebruckEventsTableV01Config items, so with
            // none of them the Event Start and Event Stop nodes stay empty. Event k is stored as k
            // and labelled k + 1.
            IKey[] e = ec.Cfgs.Where(w => w is AppGeutebruckEventsTableV01Config).ToArray();
            tim.SubDesc = "EVENT";
            Em_Byte4 b4 = new Em_Byte4(7, 0, 0);
            for (int k = 0; k < e.Count(); k++)
            {
                Em_TreeItem subti = new Em_TreeItem(); b4.Val = k;
                Byte[] bbb = b4.GetBytes();
                Em_Byte4.OrBytes(bbb, bb);
                subti.Bytes = bbb;
                subti.Desc = String.Format("{0}", k + 1);
                tim.SubItems.Add(subti);
            }
        }

        static void Command(Em_TreeItem tim, Em_Common ec, Byte[] bb)
        {
            tim.SubDesc = "STATE";
            Em_Byte4 b4 = new Em_Byte4(7, 0, 0);
            // Eight fixed states, stored as 0 to 7 and labelled 1 to 8.
            for (int k = 0; k < 8; k++)
            {
                Em_TreeItem subti = new Em_TreeItem(); b4.Val = k;
                Byte[] bbb = b4.GetBytes();
                Em_Byte4.OrBytes(bbb, bb);
                subti.Bytes = bbb;
                subti.Desc = String.Format("{0}", k + 1);
                tim.SubItems.Add(subti);
            }
        }
    }
}

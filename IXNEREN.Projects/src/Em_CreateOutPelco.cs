/*
 * Builds the PELCO branch as bus/command items, each opening 256 addresses that each list 256
 * index leaves. Every item therefore holds 65536 leaves, and the subtree grows with Pelco_cnt.
 * Only index leaves carry Bytes: the bus/command value goes through 23, 16, the address through
 * 15, 8 and the index through 7, 0, each ORed with the level above.
 */
using System;
using System.Text;

namespace IXNEREN.Projects
{
    public static class Em_CreateOutPelco
    {
        public static void Pelco(Em_TreeItem tr, Em_Common ec)
        {
            Em_TreeItem root = new Em_TreeItem(); root.Desc = "PELCO"; root.SubDesc = "BUS / COMMAND";
            root.Byte4 = new Em_Byte4(31, 24, (int)StaticCode.OutSource.PELCO);
            Byte[] o = root.Byte4.GetBytes();
            Em_Byte4 b4 = new Em_Byte4(23, 16, 0);
            for (int j = 0; j < ec.Pelco_cnt; j++)for (int d = 0; d < 2; d++)for (int c = 0; c < 2; c++)
            {
                Em_TreeItem tim = new Em_TreeItem();
                // Bus, P or D and command share one field, with j shifted left by 5, d by 4 and c
                // unshifted. For j = 1, d = 1, c = 1 this gives 32 + 16 + 1 = 49, shown with bus 2
                // and D.
                b4.Val = (j << 5) + (d << 4) + c;
                Byte[] b = b4.GetBytes();
                Em_Byte4.OrBytes(b, o);
                // Desc is set only when c, cast to PelcoCmd, matches PRESET or PATTERN.
                switch ((StaticCode.PelcoCmd)c)
                {
                    case StaticCode.PelcoCmd.PRESET:
                        tim.Desc = String.Format("{0} / {1} - {2}", j + 1, d == 0 ? "P" : "D", "PRESET");
                        break;
                    case StaticCode.PelcoCmd.PATTERN:
                        tim.Desc = String.Format("{0} / {1} - {2}", j + 1, d == 0 ? "P" : "D", "PATTERN");
                        break;
                }
                root.SubItems.Add(tim);
                ADDR(tim, ec, b);
            }
            tr.SubItems.Add(root);
        }

        static void ADDR(Em_TreeItem tim, Em_Common ec, Byte[] bb)
        {
            tim.SubDesc = "ADDRESS";
            Em_Byte4 b4 = new Em_Byte4(15, 8, 0);
            for (int k = 0; k < 256; k++)
            {
                Em_TreeItem subti = new Em_TreeItem(); b4.Val = k;
                Byte[] bbb = b4.GetBytes();
                Em_Byte4.OrBytes(bbb, bb);
                subti.Desc = String.Format("{0}", k);
                tim.SubItems.Add(subti);
                // Each address item gets no Bytes and hands its merged bytes to INDEX, whose items
                // end the path.
                INDEX(subti, ec, bbb);
            }
        }

        static void INDEX(Em_TreeItem tim, Em_Common ec, Byte[] bb)
        {
            tim.SubDesc = "INDEX";
            Em_Byte4 b4 = new Em_Byte4(7, 0, 0);
            for (int k = 0; k < 256; k++)
            {
                Em_TreeItem subti = new Em_TreeItem(); b4.Val = k;
                Byte[] bbb = b4.GetBytes();
                Em_Byte4.OrBytes(bbb, bb);
                subti.Bytes = bbb;
                subti.Desc = String.Format("{0}", k);
                tim.SubItems.Add(subti);
            }
        }
    }
}

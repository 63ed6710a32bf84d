/*
 * Builds the EZA node, with 13 in bits 31–24, and ec.Eza_cnt * 16 units numbered in bits 23–16.
 * Each unit has a Value change leaf (0 in bits 15–8) and a Unit active item (1). Unit active holds
 * State leaves in bits 7–0: True 0, False 1 and Change 3.
 */
using SimulandFileConverter;
using System.Text;

namespace IXNEREN.Projects
{
    public static class Em_CreateInEza
    {
        public static void Eza(Em_TreeItem tr, Em_Common ec)
        {
            Em_TreeItem trEza = new Em_TreeItem();
            tr.SubItems.Add(trEza);
            trEza.Desc = "EZA";
            trEza.SubDesc = "BUS / UNIT";
            trEza.Byte4 = new Em_Byte4(31, 24, 13); // 仕様書Exp : 31-24
            byte[] bbEza = trEza.Byte4.GetBytes();

            Em_Byte4 b447Sub = new Em_Byte4(23, 16, 0);

            // With Eza_cnt = 2 this makes 32 units, coded 0–31 and labelled "1 / 1" to "1 / 32".
            // With a count of zero or less, the EZA node is still added but has no units.
            for (int i = 0; i < ec.Eza_cnt * 16; i++)
            {
                Em_TreeItem trlist = new Em_TreeItem();
                trEza.SubItems.Add(trlist);
                trlist.Desc = string.Format("1 / {0}", i + 1);

                b447Sub.Val = i;
                byte[] bblist = b447Sub.GetBytes();
                Em_Byte4.OrBytes(bblist, bbEza);

                Unit(trlist, ec, bblist);
            }
        }

        private static void Unit(Em_TreeItem tim, Em_Common ec, byte[] bb)
        {
            tim.SubDesc = "MODE";
            Em_Byte4 b447Sub = new Em_Byte4(15, 8, 0);

            Em_TreeItem trZone = new Em_TreeItem();
            tim.SubItems.Add(trZone);
            b447Sub.Val = 0;
            byte[] bbZone = b447Sub.GetBytes();
            Em_Byte4.OrBytes(bbZone, bb);
            trZone.Bytes = bbZone;

            // Value change has no state level and is a leaf at the mode level, while Unit active
            // branches further.
            trZone.Desc = "Value change";

            Em_TreeItem trUnit = new Em_TreeItem();
            tim.SubItems.Add(trUnit);
            b447Sub.Val = 1;
            byte[] bbUnit = b447Sub.GetBytes();
            Em_Byte4.OrBytes(bbUnit, bb);

            trUnit.Desc = "Unit active";
            State(trUnit, ec, bbUnit);
        }

        private static void State(Em_TreeItem tim, Em_Common ec, byte[] bb)
        {
            tim.SubDesc = "STATE";
            Em_Byte4 b444Sub = new Em_Byte4(7, 0, 0);

            Em_TreeItem trTrue = new Em_TreeItem();
            tim.SubItems.Add(trTrue);
            b444Sub.Val = 0;
            byte[] bbTrue = b444Sub.GetBytes();
            Em_Byte4.OrBytes(bbTrue, bb);

            trTrue.Bytes = bbTrue;
            trTrue.Desc = "True";

            Em_TreeItem trFalse = new Em_TreeItem();
            tim.SubItems.Add(trFalse);
            b444Sub.Val = 1;
            byte[] bbFalse = b444Sub.GetBytes();
            Em_Byte4.OrBytes(bbFalse, bb);

            trFalse.Bytes = bbFalse;
            trFalse.Desc = "False";

            Em_TreeItem trChange = new Em_TreeItem();
            tim.SubItems.Add(trChange);
            // Change uses 3 and skips 2, matching the Change code in the ElFar State leaves.
            b444Sub.Val = 3;
            byte[] bbChange = b444Sub.GetBytes();
            Em_Byte4.OrBytes(bbChange, bb);

            trChange.Bytes = bbChange;
            trChange.Desc = "Change";
        }
    }
}

/*
 * Adds the EXP-C RAW node, with 7 in bits 31–24, and 15 device leaves whose bits 23–16 hold 0–14.
 * Unlike EXPC-BIN, there are no point or mode levels below them.
 */
using SimulandFileConverter;
using System.Text;

namespace IXNEREN.Projects
{
    public static class Em_CreateInExpRaw
    {
        public static void ExpRaw(Em_TreeItem tr, Em_Common ec)
        {
            Em_TreeItem trExpRaw = new Em_TreeItem();
            tr.SubItems.Add(trExpRaw);
            trExpRaw.Desc = string.Format("EXP-C RAW");
            trExpRaw.SubDesc = "DEVICE";
            trExpRaw.Byte4 = new Em_Byte4(31, 24, 7); // 仕様書Exp : 31-24
            byte[] bbExpRaw = trExpRaw.Byte4.GetBytes();
            
            Em_Byte4 b447Exp = new Em_Byte4(23, 16, 0);

            for (int i = 0; i < 15; i++)
            {
                Em_TreeItem trlist = new Em_TreeItem();
                trExpRaw.SubItems.Add(trlist);
                trlist.Desc = string.Format("DEV{0}", i + 1);

                // DEV n is coded n − 1, so DEV1 is 0 and DEV15 is 14.
                b447Exp.Val = i;
                byte[] bblist = b447Exp.GetBytes();
                Em_Byte4.OrBytes(bblist, bbExpRaw);
                trlist.Bytes = bblist;
            }
        }
    }
}

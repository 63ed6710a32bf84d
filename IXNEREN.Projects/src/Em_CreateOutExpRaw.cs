/*
 * Adds the EXP-C RAW branch: under the EXPRAW source code, 15 leaves DEV1 to DEV15 each OR the
 * device index 0 to 14, written through the 23, 16 pair, into the root bytes, with no mode or
 * value levels below them.
 */
using System;
using System.Text;

namespace IXNEREN.Projects
{
    public static class Em_CreateOutExpRaw
    {
        public static void ExpRaw(Em_TreeItem tr, Em_Common ec)
        {
            Em_TreeItem root = new Em_TreeItem(); root.Desc = "EXP-C RAW"; root.SubDesc = "TO";
            root.Byte4 = new Em_Byte4(31, 24, (int)StaticCode.OutSource.EXPRAW);
            Byte[] o = root.Byte4.GetBytes();
            Em_Byte4 b4 = new Em_Byte4(23, 16, 0);
            for (int k = 0; k < 15; k++)
            {
                Em_TreeItem tim = new Em_TreeItem();
                b4.Val = k;
                Byte[] b = b4.GetBytes();
                Em_Byte4.OrBytes(b, o);
                tim.Bytes = b;
                tim.Desc = String.Format("DEV{0}", k + 1);
                root.SubItems.Add(tim);
            }
            tr.SubItems.Add(root);
        }
    }
}

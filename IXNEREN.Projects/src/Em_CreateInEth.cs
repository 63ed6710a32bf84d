/*
 * Adds the ETH node, with 3 in bits 31–24, and 999 ID leaves, but only when ec.Cfgs holds at least
 * one EthernetIoBaseConfig. How many such configs exist does not change the number of IDs created.
 */
using System.Linq;
using System.Text;
using System.Windows;
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Projects
{
    public static class Em_CreateInEth
    {
		public static void Eth(Em_TreeItem tr, Em_Common ec)
        {
            IKey[] cs = ec.Cfgs.Where(w => w is EthernetIoBaseConfig).ToArray();
            if (cs.Length == 0) return;
            
            Em_TreeItem trGB = new Em_TreeItem();
            tr.SubItems.Add(trGB);
            trGB.Desc = "ETH";
            trGB.SubDesc = "ETH ID";
            trGB.Byte4 = new Em_Byte4(31, 24, 3);
            byte[] bbGBline = trGB.Byte4.GetBytes();

            Em_Byte4 b4Eth = new Em_Byte4(23, 8, 0);

            // IDs use the 16-bit field in bits 23–8, holding 0–998, so "ID #1" is 0 and "ID #999"
            // is 998.
            for (int i = 0; i < 999; i++)
            {
                Em_TreeItem trlist = new Em_TreeItem();
                trGB.SubItems.Add(trlist);
                trlist.Desc = string.Format("ID #{0}", i + 1);

                b4Eth.Val = i;
                byte[] bblist1 = b4Eth.GetBytes();
                Em_Byte4.OrBytes(bblist1, bbGBline);
                trlist.Bytes = bblist1;
            }
        }
    }
}

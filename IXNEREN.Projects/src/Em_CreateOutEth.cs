/*
 * Adds an ETH branch to the tree passed in, but only when the configuration list holds at least
 * one EthernetIoBaseConfig. The root carries the ETH source code built with the 31, 24 pair. Each
 * of its 999 leaves ORs an ID field into those root bytes.
 */
using System;
using System.Linq;
using System.Text;
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Projects
{
    public static class Em_CreateOutEth
    {
        public static void Eth(Em_TreeItem tr, Em_Common ec)
        {
            if (ec.Cfgs.Where(w => w is EthernetIoBaseConfig).ToArray().Length == 0) return;
            Em_TreeItem root = new Em_TreeItem(); root.Desc = "ETH"; root.SubDesc = "ETH ID";
            root.Byte4 = new Em_Byte4(31, 24, (int)StaticCode.OutSource.ETH);
            Byte[] o = root.Byte4.GetBytes();
            Em_Byte4 b4 = new Em_Byte4(23, 8, 0);
            // k runs from 0 to 998 while the label counts from 1, so ID #1 stores value 0 and ID
            // #999 stores 998.
            for (int k = 0; k < 999; k++)
            {
                Em_TreeItem ti = new Em_TreeItem();
                b4.Val = k;
                Byte[] b = b4.GetBytes();
                Em_Byte4.OrBytes(b, o);
                ti.Bytes = b;
                ti.Desc = String.Format("ID #{0}", k + 1);
                root.SubItems.Add(ti);
            }
            tr.SubItems.Add(root);
        }
    }
}

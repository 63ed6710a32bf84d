/*
 * Builds the LINK node, with 14 in bits 31–24, and one port item per entry of ec.PortNames. Each
 * port is numbered by array index in bits 23–16 and labelled with the port name and
 * C_Label.GetLabelPort. Each port has Link up 0, Link down 1, Direct 2 and Change 3 in bits 15–8.
 * Direct holds Link up and Link down leaves in bits 7–0.
 */
using System.Text;
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Projects
{
    public static class Em_CreateInLink
    {
		public static void Link(Em_TreeItem tr, Em_Common ec)
        {
            // With no port names nothing is added, not even the LINK node.
            if (ec.PortNames.Length == 0)
                return;
            
            Em_TreeItem trLink = new Em_TreeItem();
            tr.SubItems.Add(trLink);
            trLink.Desc = "LINK";
            trLink.SubDesc = "PORT";
            trLink.Byte4 = new Em_Byte4(31, 24, 14);

            byte[] bbLink = trLink.Byte4.GetBytes();

            Em_Byte4 b447Sys = new Em_Byte4(23, 16, 0);

            for (int i = 0; i < ec.PortNames.Length; i++)
            {
                Em_TreeItem trList8 = new Em_TreeItem();
                trLink.SubItems.Add(trList8);
                trList8.DescPrefix = ec.PortNames[i];
                trList8.DescLabel = C_Label.GetLabelPort(ec.DevMet.Labels, ec.PortNames[i]);
                
                // Port numbers follow the array order, so the first name is 0 and the second is 1.
                b447Sys.Val = i;
                byte[] bbList8 = b447Sys.GetBytes();
                Em_Byte4.OrBytes(bbList8, bbLink);

                LinkMode(trList8, ec, bbList8);
            }
        }
        
        private static void LinkMode(Em_TreeItem tim, Em_Common ec, byte[] bb)
        {
            tim.SubDesc = "MODE";
            Em_Byte4 b447Sys = new Em_Byte4(15, 8, 0);

            Em_TreeItem trPortA = new Em_TreeItem();
            tim.SubItems.Add(trPortA);
            b447Sys.Val = 0;
            byte[] bbPortA = b447Sys.GetBytes();
            Em_Byte4.OrBytes(bbPortA, bb);

            trPortA.Bytes = bbPortA;
            trPortA.Desc = "Link up";

            Em_TreeItem trPortD = new Em_TreeItem();
            tim.SubItems.Add(trPortD);
            b447Sys.Val = 1;
            byte[] bbPortD = b447Sys.GetBytes();
            Em_Byte4.OrBytes(bbPortD, bb);

            trPortD.Bytes = bbPortD;
            trPortD.Desc = "Link down";

            Em_TreeItem trDirect = new Em_TreeItem();
            tim.SubItems.Add(trDirect);
            b447Sys.Val = 2;
            byte[] bbDirect = b447Sys.GetBytes();
            Em_Byte4.OrBytes(bbDirect, bb);

            trDirect.Desc = "Direct";
            DigitalModeDirect(trDirect, ec, bbDirect);

            // Change is always added here, whereas the EXPC-BIN and IPWDG builders add it only
            // when a flag in ec is set.
            Em_TreeItem trChange = new Em_TreeItem();
            tim.SubItems.Add(trChange);
            b447Sys.Val = 3;
            byte[] bbChange = b447Sys.GetBytes();
            Em_Byte4.OrBytes(bbChange, bb);

            trChange.Bytes = bbChange;
            trChange.Desc = "Change";
        }

        /// <summary>
        /// Uses the same two values as the mode level, 0 and 1, but one field lower. "Direct / Link
        /// up" is 2 in bits 15–8 and 0 in bits 7–0, while plain "Link up" is 0 in bits 15–8.
        /// </summary>
        private static void DigitalModeDirect(Em_TreeItem tim, Em_Common ec, byte[] bb)
        {
            tim.SubDesc = "ACTIVE";
            Em_Byte4 b447Sys = new Em_Byte4(7, 0, 0);

            Em_TreeItem trA = new Em_TreeItem();
            tim.SubItems.Add(trA);
            b447Sys.Val = 0;
            byte[] bbA = b447Sys.GetBytes();
            Em_Byte4.OrBytes(bbA, bb);

            trA.Bytes = bbA;
            trA.Desc = "Link up";

            Em_TreeItem trB = new Em_TreeItem();
            tim.SubItems.Add(trB);
            b447Sys.Val = 1;
            byte[] bbB = b447Sys.GetBytes();
            Em_Byte4.OrBytes(bbB, bb);

            trB.Bytes = bbB;
            trB.Desc = "Link down";
        }
    }
}

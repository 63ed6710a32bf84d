/*
 * Builds the IPWDG node, with 6 in bits 31–24, only when ec.Cfgs holds configs implementing
 * IEvent_IpWatchdog. Each matching config becomes one channel: it is numbered by its position
 * among the matches in bits 23–16, labelled through C_Label and stored on the item as Cfg. Every
 * channel gets Connect, Disconnect, Direct and, when ec.Ipwd_enable_change is set, Change in bits
 * 15–8. Direct branches into Connected and Disconnected leaves in bits 7–0.
 */
using System.Linq;
using System.Text;
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Projects
{
    public static class Em_CreateInIpwdg
    {
		public static void Ipwdg(Em_TreeItem tr, Em_Common ec)
        {
            IKey[] cs = ec.Cfgs.Where(w => w is IEvent_IpWatchdog).ToArray();
            if (cs.Length == 0) return;
            
            Em_TreeItem trIw = new Em_TreeItem();
            tr.SubItems.Add(trIw);
            trIw.Desc = "IPWDG";
            trIw.SubDesc = "CHANNEL";
            trIw.Byte4 = new Em_Byte4(31, 24, 6);
            byte[] bbLink = trIw.Byte4.GetBytes();

            Em_Byte4 b444Sys = new Em_Byte4(23, 16, 0);
            for (int i = 0; i < cs.Length; i++)
            {
                Em_TreeItem trList8 = new Em_TreeItem();
                trIw.SubItems.Add(trList8);
                // Prefix and label are derived from the config and ec.DevMet.Labels, so the
                // displayed name follows the device configuration.
                trList8.DescPrefix = C_Label.GetPrefix(cs[i]);
                trList8.DescLabel = C_Label.GetLabel(ec.DevMet.Labels, cs[i]);
                trList8.Cfg = cs[i];
                
                // The channel number is the index in the filtered array and follows the order of
                // ec.Cfgs, so the third watchdog config found is 2.
                b444Sys.Val = i;
                byte[] bbList8 = b444Sys.GetBytes();
                Em_Byte4.OrBytes(bbList8, bbLink);

                Mode(trList8, ec, bbList8);
            }
        }

        private static void Mode(Em_TreeItem tim, Em_Common ec, byte[] bb)
        {
            tim.SubDesc = "MODE";
            Em_Byte4 b447Sys = new Em_Byte4(15, 8, 0);

            Em_TreeItem trConnect = new Em_TreeItem();
            tim.SubItems.Add(trConnect);
            b447Sys.Val = 0;
            byte[] bbConnect = b447Sys.GetBytes();
            Em_Byte4.OrBytes(bbConnect, bb);

            trConnect.Bytes = bbConnect;
            trConnect.Desc = "Connect";

            Em_TreeItem trDiscon = new Em_TreeItem();
            tim.SubItems.Add(trDiscon);
            b447Sys.Val = 1;
            byte[] bbDiscon = b447Sys.GetBytes();
            Em_Byte4.OrBytes(bbDiscon, bb);

            trDiscon.Bytes = bbDiscon;
            trDiscon.Desc = "Disconnect";

            Em_TreeItem trDirect = new Em_TreeItem();
            tim.SubItems.Add(trDirect);
            b447Sys.Val = 2;
            byte[] bbDirect = b447Sys.GetBytes();
            Em_Byte4.OrBytes(bbDirect, bb);

            // Direct carries no Bytes; the coded leaves under it come from DigitalModeDirect.
            trDirect.Desc = "Direct";
            DigitalModeDirect(trDirect, ec, bbDirect);

            // Without the flag, Change (3) is left out and each channel has three mode items.
            if (ec.Ipwd_enable_change)
            {
                Em_TreeItem trChange = new Em_TreeItem();
                tim.SubItems.Add(trChange);
                b447Sys.Val = 3;
                byte[] bbChange = b447Sys.GetBytes();
                Em_Byte4.OrBytes(bbChange, bb);

                trChange.Bytes = bbChange;
                trChange.Desc = "Change";
            }
        }

        private static void DigitalModeDirect(Em_TreeItem tim, Em_Common ec, byte[] bb)
        {
            tim.SubDesc = "ACTIVE";
            Em_Byte4 b447Sys = new Em_Byte4(7, 0, 0);

            Em_TreeItem trConnected = new Em_TreeItem();
            tim.SubItems.Add(trConnected);
            b447Sys.Val = 0;
            byte[] bbConnected = b447Sys.GetBytes();
            Em_Byte4.OrBytes(bbConnected, bb);

            trConnected.Bytes = bbConnected;
            trConnected.Desc = "Connected";

            Em_TreeItem trDisconnected = new Em_TreeItem();
            tim.SubItems.Add(trDisconnected);
            b447Sys.Val = 1;
            byte[] bbDisconnected= b447Sys.GetBytes();
            Em_Byte4.OrBytes(bbDisconnected, bb);

            trDisconnected.Bytes = bbDisconnected;
            trDisconnected.Desc = "Disconnected";
        }
    }
}

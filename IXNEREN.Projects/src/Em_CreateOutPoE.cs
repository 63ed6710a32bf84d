/*
 * Builds the PoE branch. It adds one node per PortPoETrapTableConfig found in ec.Cfgs, labelled
 * with the config's port name and the label looked up for that port. Under each port it adds
 * actions chosen by flags in ec. A Restart action leads to a list of timeout leaves, while the
 * four force-disable actions are leaves themselves. The static MinPoeRestartTimeout is shared
 * state: PoE overwrites it from ec and RestartTimeout reads it, so the offered timeouts follow the
 * latest PoE call.
 */
using IXNEREN.Simuland4.Devices;
using System.Linq;
using System.Text;
namespace IXNEREN.Projects
{
    public static class Em_CreateOutPoE
    {
        /// <summary>
        /// The lowest restart timeout offered. The starting 3 holds only until PoE first runs.
        /// </summary>
        static int MinPoeRestartTimeout = 3;

        public static void PoE(Em_TreeItem tr, Em_Common ec)
        {
            var cfgsPoE = ec.Cfgs.OfType<PortPoETrapTableConfig>().ToArray();

            // This is set before the early returns, so even a call that adds nothing updates the
            // minimum.
            MinPoeRestartTimeout = ec.PoE_restart_min_timeout;

            // No node at all is added when the device has no port names or no PoE configs.
            // PortNames is only checked here; the loop below walks the configs.
            if (ec.PortNames.Length == 0)
            {
                return;
            }
            if (cfgsPoE.Length == 0)
            {
                return;
            }

            Em_TreeItem poe = new Em_TreeItem();
            poe.Desc = "PoE";
            poe.SubDesc = "PORT";
            poe.Byte4 = new Em_Byte4(31, 24, 29);

            byte[] poe_bytes = poe.Byte4.GetBytes();

            Em_Byte4 valueBus = new Em_Byte4(23, 16, 0);

            for (int i = 0; i < cfgsPoE.Length; i++)
            {
                Em_TreeItem bus = new Em_TreeItem();
                valueBus.Val = (byte)(i);
                byte[] bus_bytes = valueBus.GetBytes();
                Em_Byte4.OrBytes(bus_bytes, poe_bytes);
                // DescPrefix and DescLabel together make Em_TreeItem.Desc read as "label [port]".
                bus.DescPrefix = cfgsPoE[i].PortName;
                bus.DescLabel = C_Label.GetLabelPort(ec.DevMet.Labels, cfgsPoE[i].PortName);
                poe.SubItems.Add(bus);

                PoEMode(bus, ec, bus_bytes);
            }

            tr.SubItems.Add(poe);
        }

        private static void PoEMode(Em_TreeItem tim, Em_Common ec, byte[] bb)
        {
            tim.SubDesc = "ACTION";
            Em_Byte4 bw = new Em_Byte4(15, 8, 0);

            // With both flags off, a port node stays without children.
            if (ec.PoE_restart_enable)
            {
                Em_TreeItem tem = new Em_TreeItem();
                bw.Val = 0;
                byte[] bytes = bw.GetBytes();
                Em_Byte4.OrBytes(bytes, bb);
                tem.Desc = "Restart";
                tim.SubItems.Add(tem);

                // The Restart node has no Bytes; its timeout leaves are what gets selected.
                RestartTimeout(tem, ec, bytes);
            }
            if (ec.PoE_forceDisable_enable)
            {
                Em_TreeItem tem = new Em_TreeItem();
                // Force-disable values run from 1 to 4 after Restart's 0. They keep these values
                // whether or not Restart is present.
                bw.Val = 1;
                byte[] bytes = bw.GetBytes();
                Em_Byte4.OrBytes(bytes, bb);
                tem.Bytes = bytes;
                tem.Desc = "Force Disable On";
                tim.SubItems.Add(tem);

                tem = new Em_TreeItem();
                bw.Val = 2;
                bytes = bw.GetBytes();
                Em_Byte4.OrBytes(bytes, bb);
                tem.Bytes = bytes;
                tem.Desc = "Force Disable Off";
                tim.SubItems.Add(tem);

                tem = new Em_TreeItem();
                bw.Val = 3;
                bytes = bw.GetBytes();
                Em_Byte4.OrBytes(bytes, bb);
                tem.Bytes = bytes;
                tem.Desc = "Force Disable On/Off";
                tim.SubItems.Add(tem);

                tem = new Em_TreeItem();
                bw.Val = 4;
                bytes = bw.GetBytes();
                Em_Byte4.OrBytes(bytes, bb);
                tem.Bytes = bytes;
                tem.Desc = "Force Disable Off/On";
                tim.SubItems.Add(tem);
            }
        }

        private static void RestartTimeout(Em_TreeItem tim, Em_Common ec, byte[] bb)
        {
            tim.SubDesc = "TIMEOUT";
            Em_Byte4 bw = new Em_Byte4(7, 0, 0);

            // The range is inclusive, from the minimum up to 120 seconds. A minimum of 3 gives 118
            // leaves, "3 s" to "120 s". A minimum above 120 leaves Restart empty.
            for (int i = MinPoeRestartTimeout; i <= 120; i++)
            {
                Em_TreeItem tem = new Em_TreeItem();
                bw.Val = (byte)(i);
                byte[] bytes1 = bw.GetBytes();
                Em_Byte4.OrBytes(bytes1, bb);
                tem.Bytes = bytes1;
                tem.Desc = i.ToString() + " s";
                tim.SubItems.Add(tem);
            }
        }
    }
}

/*
 * Builds the SWITCH branch with one node per entry of ec.PortNames and four mode leaves under each
 * port. A port node's bytes combine the SWITCH value with the port's index, and each mode leaf ORs
 * that with its own mode value. Port labels come from the device labels, as for PoE.
 */
using IXNEREN.Simuland4.Devices;
using System.Text;
namespace IXNEREN.Projects
{
    public static class Em_CreateOutSwitch
    {
        public static void Switch(Em_TreeItem tr, Em_Common ec)
        {
            // Without port names, no SWITCH node is added at all.
            if (ec.PortNames.Length == 0)
            {
                return;
            }

            Em_TreeItem sw = new Em_TreeItem();
            sw.Desc = "SWITCH";
            sw.SubDesc = "PORT";
            sw.Byte4 = new Em_Byte4(31, 24, 14);

            byte[] sw_bytes = sw.Byte4.GetBytes();

            Em_Byte4 valueBus = new Em_Byte4(23, 16, 0);


            for (int i = 0; i < ec.PortNames.Length; i++)
            {
                Em_TreeItem bus = new Em_TreeItem();
                // A port's position in PortNames is its value, so reordering PortNames changes the
                // codes. Past 255 ports the byte cast wraps and values repeat.
                valueBus.Val = (byte)(i);
                byte[] bus_bytes = valueBus.GetBytes();
                Em_Byte4.OrBytes(bus_bytes, sw_bytes);
                bus.DescPrefix = ec.PortNames[i];
                bus.DescLabel = C_Label.GetLabelPort(ec.DevMet.Labels, ec.PortNames[i]);
                sw.SubItems.Add(bus);

                DigitalMode(bus, ec, bus_bytes);
            }

            tr.SubItems.Add(sw);
        }
        private static void DigitalMode(Em_TreeItem tim, Em_Common ec, byte[] bb)
        {
            tim.SubDesc = "MODE";
            Em_Byte4 bw = new Em_Byte4(15, 8, 0);

            Em_TreeItem tem1 = new Em_TreeItem();
            // Modes are 0 Normal, 1 Down, 2 Normal/Down and 3 Down/Normal. All four are leaves
            // with Bytes.
            bw.Val = 0;
            byte[] bytes1 = bw.GetBytes();
            Em_Byte4.OrBytes(bytes1, bb);
            tem1.Bytes = bytes1;
            tem1.Desc = "Normal";
            tim.SubItems.Add(tem1);

            Em_TreeItem tem2 = new Em_TreeItem();
            bw.Val = 1;
            byte[] bytes2 = bw.GetBytes();
            Em_Byte4.OrBytes(bytes2, bb);
            tem2.Bytes = bytes2;
            tem2.Desc = "Down";
            tim.SubItems.Add(tem2);

            Em_TreeItem tem3 = new Em_TreeItem();
            bw.Val = 2;
            byte[] bytes3 = bw.GetBytes();
            Em_Byte4.OrBytes(bytes3, bb);
            tem3.Bytes = bytes3;
            tem3.Desc = "Normal/Down";
            tim.SubItems.Add(tem3);

            Em_TreeItem tem4 = new Em_TreeItem();
            bw.Val = 3;
            byte[] bytes4 = bw.GetBytes();
            Em_Byte4.OrBytes(bytes4, bb);
            tem4.Bytes = bytes4;
            tem4.Desc = "Down/Normal";
            tim.SubItems.Add(tem4);
        }

    }
}

/*
 * Adds a single LOGGER leaf with no children. Its four bytes are set directly here rather than
 * combined from Em_Byte4 levels.
 */
using IXNEREN.Simuland4.Devices;
namespace IXNEREN.Projects
{
    public static class Em_CreateOutSyslog
    {
        public static void Syslog(Em_TreeItem tr, Em_Common ec)
        {
            Em_TreeItem sy = new Em_TreeItem();
            sy.Bytes = new byte[] { 0x16, 0x00, 0x00, 0x00 };
            sy.Desc = "LOGGER";
            tr.SubItems.Add(sy);
        }
    }
}

/*
 * Builds the SMS branch with ec.SmsOut_cnt contact nodes. Each contact offers an automatic
 * template leaf or five numbered templates, and each numbered template offers 256 parameter
 * leaves. Each level's bytes are ORed with the parent's as in the other output builders, so one
 * contact yields 1 + 5 × 256 = 1281 selectable leaves.
 */
using IXNEREN.Simuland4.Devices;
using System.Text;
namespace IXNEREN.Projects
{
    public static class Em_CreateOutSms
    {
        public static void Sms(Em_TreeItem tr, Em_Common ec)
        {
            Em_TreeItem sms = new Em_TreeItem();
            sms.Desc = "SMS";
            sms.SubDesc = "TO";
            sms.Byte4 = new Em_Byte4(31, 24, 0x12);

            byte[] sms_bytes = sms.Byte4.GetBytes();

            Em_Byte4 valueBus = new Em_Byte4(23, 16, 0);

            for (int i = 0; i < ec.SmsOut_cnt; i++)
            {
                Em_TreeItem bus = new Em_TreeItem();
                valueBus.Val = (byte)(i);
                byte[] bus_bytes = valueBus.GetBytes();
                Em_Byte4.OrBytes(bus_bytes, sms_bytes);
                // Contacts are labelled from zero ("CONTACT 0"), unlike the one-based labels of
                // the other builders.
                bus.Desc = string.Format("CONTACT {0}", i);
                sms.SubItems.Add(bus);

                CameraMode(bus, ec, bus_bytes);
            }

            tr.SubItems.Add(sms);
        }

        private static void CameraMode(Em_TreeItem tim, Em_Common ec, byte[] bb)
        {
            tim.SubDesc = "MODE";
            Em_Byte4 bw = new Em_Byte4(15, 8, 0);

            // Value 0 is taken by the automatic template, which is a leaf with no parameters.
            Em_TreeItem tem0 = new Em_TreeItem();
            bw.Val = 0;
            byte[] bytes0 = bw.GetBytes();
            Em_Byte4.OrBytes(bytes0, bb);
            tem0.Bytes = bytes0;
            tem0.Desc = "AUTO TEMPLATE";
            tim.SubItems.Add(tem0);

            for (int i = 0; i < 5; i++)
            {
                Em_TreeItem tem = new Em_TreeItem();
                // Numbered templates take values 1 to 5, so "TEMPLATE 1" is 1.
                bw.Val = (byte)(1 + i);
                byte[] bytes = bw.GetBytes();
                Em_Byte4.OrBytes(bytes, bb);
                tem.Desc = string.Format("TEMPLATE {0}", i + 1);
                tim.SubItems.Add(tem);

                Param(tem, ec, bytes);
            }
        }

        private static void Param(Em_TreeItem tim, Em_Common ec, byte[] bb)
        {
            tim.SubDesc = "PARAM";
            Em_Byte4 bw = new Em_Byte4(7, 0, 0);

            // All 256 byte values are listed, 0 to 255, so the cast never wraps and each label
            // matches its value.
            for (int i = 0; i < 256; i++)
            {
                Em_TreeItem tem0 = new Em_TreeItem();
                bw.Val = (byte)(i);
                byte[] bytes0 = bw.GetBytes();
                Em_Byte4.OrBytes(bytes0, bb);
                tem0.Bytes = bytes0;
                tem0.Desc = string.Format("Value {0}", i);
                tim.SubItems.Add(tem0);
            }
        }
    }
}

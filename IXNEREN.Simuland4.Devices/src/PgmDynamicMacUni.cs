/*
 * Sends one table-walk request (0xCA plus a start flag) and decodes the reply into a
 * DynamicMac6097Status. The reply carries an age/flag byte, a six-byte MAC and a bit vector, which
 * is named after the given port and LAG names.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class PgmDynamicMacUni : PgmProtocol
    {
        /// <summary>
        /// True only on the first request of a walk. It is sent as 1, otherwise 0.
        /// </summary>
        protected bool First;
        readonly string[] PortNames;
        readonly string[] LagNames;

        public PgmDynamicMacUni(bool first,string[] pname,string[] lname)
        {
            First = first;
            PortNames = pname;
            LagNames = lname;
        }

        /// <summary>
        /// Reply layout: byte 1 holds the age code in its low nibble and a flag in bit 0x10. Bytes
        /// 2 to 7 hold the MAC, and the bit vector starts at byte 8.
        /// </summary>
        const int OFFSET_B_Age = 1;
        const int OFFSET_B_Mac1 = 2;
        const int OFFSET_B_Mac6 = 6;
        const int OFFSET_B_PortVectorBase = 8;
        protected override object ReadObject()
        {
            List<byte> buf = new List<byte>();
            buf.Add(0xCA);
            buf.Add((byte)(First == true ? 1 : 0));
            // The reply is read back from buf after the exchange, so the offsets below index the
            // response bytes.
            Con.ExchangePacket(buf);

            DynamicMac6097Status mac = new DynamicMac6097Status();
            mac.Mac = new MacAddr(buf.GetRange(OFFSET_B_Mac1, 6).ToArray());

            bool end = (buf[OFFSET_B_Age] & 0x10) != 0;

            // Only the low four bits are the age code. The 0x10 flag is masked off before parsing.
            int age = PgmProtocolHelper.ParseAtuEntry_Age_IgnoreState(buf[OFFSET_B_Age] & 0x0F);

            // The entry type is derived from the raw age and the first MAC byte. The final Age
            // then depends on that type.
            mac.EntryType = PgmProtocolHelper.ParseAtuEntry_Type(age, mac.Mac.MacBytes[0]);
            mac.Age = PgmProtocolHelper.ParseAtuEntry_Age_WithState(age, mac.EntryType);

            //MultiBoolsデータセット
            mac.Items = new MultiBools(PortNames.Length+LagNames.Length, false);

            // Port i maps to bit i % 8 of byte 8 + i / 8. For example, port 10 is bit 2 of byte 9.
            for (int i = 0; i < PortNames.Length; i++)
            {
                mac.Items[i].Name = PortNames[i];

                // Port bits are filled only when the 0x10 flag is clear. Otherwise they stay
                // false.
                if (end == false)
                    mac.Items[i].Value = PgmProtocol.GetBit(buf[OFFSET_B_PortVectorBase + i / 8], i % 8);
            }
            // LAG items follow the ports in Items and get their bits only when the 0x10 flag is
            // set. They are read from the same vector, starting again at bit 0 of byte 8.
            for(int i=0;i<LagNames.Length;i++)
            {
                mac.Items[i + PortNames.Length].Name = LagNames[i];
                if (end == true)
                    mac.Items[i+PortNames.Length].Value = PgmProtocol.GetBit(buf[OFFSET_B_PortVectorBase + i / 8], i % 8);
            }
            //結果を返す
            return mac;
        }
    }
}

namespace IXNEREN.Devices.Devices
{
    using Simuland4.Devices;

    /// <summary>
    /// Counts and return/sets alarm parameters for the IXNEREN POE 200 device (only one to use SNMP).
    /// </summary>
    public class PgmPortPoeSNMP : PgmProtocol
    {
        protected int ItemId;
        protected int Port;

        /// <summary>
        /// Selects port and ID of SNMP values.
        /// </summary>
        /// <param name="port"></param>
        /// <param name="itemId"></param>
        public PgmPortPoeSNMP(int port, int itemId)
        {
            Port = port;
            ItemId = itemId;
        }

        /// <summary>
        /// Returns Port PoE ON/OFF status
        /// </summary>
        /// <returns></returns>
        protected override object ReadObject()
        {
            // The OID suffix is "<ItemId>.<Port>".
            int v = (int)Con.SnmpGetIxneren(string.Format("1.6.2.1.{0}.{1}", ItemId, Port), 1);
            switch (ItemId)
            {
                case 5:
                case 6:
                    // Items 5 and 6 come in tenths and item 7 in thousandths. For example, 235
                    // becomes 23.5m and 1500 becomes 1.5m.
                    return v / 10m;

                case 7:
                    return v / 1000m;

                case 2:
                case 3:
                case 4:
                case 8:
                    // For flag items only 1 means true; every other value reads as false.
                    return v == 1 ? true : false;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Sets Port PoE ON/OFF status via boolean
        /// </summary>
        /// <param name="o"></param>
        protected override void WriteObject(object o)
        {
            int dataType = -1;

            // Only items 2, 3 and 8 can be written; the others return without sending anything.
            // Item 4 can be read but not written.
            switch (ItemId)
            {
                case 2:
                case 3:
                case 8:
                    if (o.GetType().Equals(typeof(bool)))
                    {
                        // true is sent as 1 and false as 2. A non-bool value leaves -1, which is
                        // still sent.
                        dataType = (bool)o ? 1 : 2;
                    }
                    break;

                default:
                    return;
            }

            Con.SnmpSetIxneren(string.Format("1.6.2.1.{0}.{1}", ItemId, Port), dataType);
        }
    }
}

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Field offsets in the global settings block read through PgmGlobal (low nibble = reply
    /// byte), and the address groups for PgmRxAddr25 and PgmTxAddr25.
    /// </summary>
    public static class Pid
    {
        public const int SEGMENT_ID = 4;
        public const int RING_IO_COMPATIBILITY = 6;
        public const int ENABLE_VOLTAGE_TX = 7;

        /// <summary>
        /// The What selector byte sent after the address command.
        /// </summary>
        public enum M
        {
            BUS = 1,
            IO = 2
        }
    }

    /// <summary>
    /// Offsets of the PgmPinEva messages (commands 0x4a/0x4b).
    /// </summary>
    public static class NetPinEvaMessage
    {
        public enum Pid
        {
            /// <summary>
            /// Offset 0x01 carries the send address as four bytes.
            /// </summary>
            TX_BUS_ADDR = 0x01
        }
    }
}

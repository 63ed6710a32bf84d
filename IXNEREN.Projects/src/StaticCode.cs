namespace IXNEREN.Projects
{
    /// <summary>
    /// Codes that the Em_CreateOut* builders put into the action bytes. OutSource fills bits
    /// 31–24; the mode enums fill bits 15–8 and OvrrideValue bits 7–0.
    /// </summary>
    public static class StaticCode
    {
        /// <summary>
        /// Source codes of the action branches that name them. ETH, EXPC, MIOS, GEUTEBRUECK and
        /// MAMBA take the code of the matching event source (Em_CreateIn*); the two MODBUS members
        /// are named after the peer, so MODBUS_MASTER is the slave-register code (23) and
        /// MODBUS_SLAVE the slot code (24). EXPRAW and PELCO take the two codes left free between
        /// the literal action codes (Relay 1, Camera 2, E-mail 5, Audio 7, Peridect 10, ...).
        /// </summary>
        public enum OutSource
        {
            ETH = 3,
            EXPC = 4,
            EXPRAW = 6,
            MIOS = 8,
            PELCO = 9,
            GEUTEBRUECK = 11,
            MODBUS_MASTER = 23,
            MODBUS_SLAVE = 24,
            MAMBA = 26
        }

        /// <summary>
        /// Pelco command in the low bit of the bus field.
        /// </summary>
        public enum PelcoCmd
        {
            PRESET = 0,
            PATTERN = 1
        }

        /// <summary>
        /// Relay modes, the same codes that Em_CreateOutRelay writes.
        /// </summary>
        public enum RelayMode
        {
            SetOnly = 0,
            ResetOnly = 1,
            SetReset = 2,
            ResetSet = 3,
            OvrrideOn = 4,
            OvrrideOff = 5,
            OvrrideOnOff = 6,
            OvrrideOffOn = 7
        }

        /// <summary>
        /// Override value of the relay override modes: 0 means Set, 1 means Reset.
        /// </summary>
        public enum OvrrideValue
        {
            OVR = 0,
            RVR = 1
        }

        public enum MiosMode
        {
            SetOnly = 0,
            ResetOnly = 1,
            SetReset = 2,
            ResetSet = 3,
            WriteValue = 4
        }

        public enum ModeDigital
        {
            SetOnly = 0,
            ResetOnly = 1,
            SetReset = 2,
            ResetSet = 3,
            WriteValue = 4
        }

        public enum Modbus_slaveModeCoilReg
        {
            SetOnly = 0,
            ResetOnly = 1,
            SetReset = 2,
            ResetSet = 3
        }

        public enum Modbus_slaveModeHoldingReg
        {
            WriteValue = 4
        }

        public enum GeutebrueckMode
        {
            InSetOnly = 0,
            InResetOnly = 1,
            InSetReset = 2,
            InResetSet = 3,
            EventStart = 4,
            EventStop = 5,
            Command = 6
        }

        public enum MambaFunction
        {
            SetMicToPosition = 0
        }
    }
}

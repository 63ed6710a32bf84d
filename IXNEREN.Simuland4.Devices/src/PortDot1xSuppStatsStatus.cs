/*
 * Per-port Dot1x frame counters plus details of the last frame seen, stored through ReadProperty
 * and WriteProperty and unboxed by direct cast, so a null or differently typed stored value
 * throws.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PortDot1xSuppStatsStatus : PortDot1xBaseStatus
    {

        /// <summary>
        /// Shares property names with PortDot1xStatsStatus, but both are separate subclasses of
        /// PortDot1xBaseStatus, so neither can stand in for the other.
        /// </summary>
        public uint FramesRx { get { return (uint)ReadProperty(() => FramesRx); } set { WriteProperty(() => FramesRx, value); } }
        public uint FramesTx { get { return (uint)ReadProperty(() => FramesTx); } set { WriteProperty(() => FramesTx, value); } }
        /// <summary>
        /// Start, Logoff and response frames are counted as sent and request frames as received,
        /// mirroring PortDot1xStatsStatus, while invalid and length-error counts stay receive-side
        /// in both.
        /// </summary>
        public uint StartFramesTx { get { return (uint)ReadProperty(() => StartFramesTx); } set { WriteProperty(() => StartFramesTx, value); } }
        public uint LogoffFramesTx { get { return (uint)ReadProperty(() => LogoffFramesTx); } set { WriteProperty(() => LogoffFramesTx, value); } }
        public uint RespIdFramesTx { get { return (uint)ReadProperty(() => RespIdFramesTx); } set { WriteProperty(() => RespIdFramesTx, value); } }
        public uint RespFramesTx { get { return (uint)ReadProperty(() => RespFramesTx); } set { WriteProperty(() => RespFramesTx, value); } }
        public uint ReqIdFramesRx { get { return (uint)ReadProperty(() => ReqIdFramesRx); } set { WriteProperty(() => ReqIdFramesRx, value); } }
        public uint ReqFramesRx { get { return (uint)ReadProperty(() => ReqFramesRx); } set { WriteProperty(() => ReqFramesRx, value); } }
        public uint InvalidFramesRx { get { return (uint)ReadProperty(() => InvalidFramesRx); } set { WriteProperty(() => InvalidFramesRx, value); } }
        public uint LengthErrorFramesRx { get { return (uint)ReadProperty(() => LengthErrorFramesRx); } set { WriteProperty(() => LengthErrorFramesRx, value); } }
        /// <summary>
        /// The only members not typed uint, so their stored values must be exactly int and MacAddr.
        /// </summary>
        public int LastFrameVersion { get { return (int)ReadProperty(() => LastFrameVersion); } set { WriteProperty(() => LastFrameVersion, value); } }
        public MacAddr LastFrameSource { get { return (MacAddr)ReadProperty(() => LastFrameSource); } set { WriteProperty(() => LastFrameSource, value); } }

    }
}

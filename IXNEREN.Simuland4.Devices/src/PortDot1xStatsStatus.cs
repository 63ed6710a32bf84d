/*
 * Per-port Dot1x frame counters plus details of the last frame seen. Each value lives behind the
 * base class's ReadProperty and WriteProperty, keyed by a lambda naming the property, and each
 * getter unboxes with a direct cast, so a null or differently typed stored value throws.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PortDot1xStatsStatus : PortDot1xBaseStatus
    {


        /// <summary>
        /// Shares property names with PortDot1xSuppStatsStatus, but both are separate subclasses of
        /// PortDot1xBaseStatus, so neither can stand in for the other.
        /// </summary>
        public uint FramesRx { get { return (uint)ReadProperty(() => FramesRx); } set { WriteProperty(() => FramesRx, value); } }
        public uint FramesTx { get { return (uint)ReadProperty(() => FramesTx); } set { WriteProperty(() => FramesTx, value); } }
        /// <summary>
        /// Start and Logoff frames are counted on receive and request frames on transmit;
        /// PortDot1xSuppStatsStatus counts these the other way round.
        /// </summary>
        public uint StartFramesRx { get { return (uint)ReadProperty(() => StartFramesRx); } set { WriteProperty(() => StartFramesRx, value); } }
        public uint LogoffFramesRx { get { return (uint)ReadProperty(() => LogoffFramesRx); } set { WriteProperty(() => LogoffFramesRx, value); } }
        public uint RespIdFramesRx { get { return (uint)ReadProperty(() => RespIdFramesRx); } set { WriteProperty(() => RespIdFramesRx, value); } }
        public uint RespFramesRx { get { return (uint)ReadProperty(() => RespFramesRx); } set { WriteProperty(() => RespFramesRx, value); } }
        public uint ReqIdFramesTx { get { return (uint)ReadProperty(() => ReqIdFramesTx); } set { WriteProperty(() => ReqIdFramesTx, value); } }
        public uint ReqFramesTx { get { return (uint)ReadProperty(() => ReqFramesTx); } set { WriteProperty(() => ReqFramesTx, value); } }
        public uint InvalidFramesRx { get { return (uint)ReadProperty(() => InvalidFramesRx); } set { WriteProperty(() => InvalidFramesRx, value); } }
        public uint LengthErrorFramesRx { get { return (uint)ReadProperty(() => LengthErrorFramesRx); } set { WriteProperty(() => LengthErrorFramesRx, value); } }
        /// <summary>
        /// The only members not typed uint, so their stored values must be exactly int and MacAddr.
        /// </summary>
        public int LastFrameVersion { get { return (int)ReadProperty(() => LastFrameVersion); } set { WriteProperty(() => LastFrameVersion, value); } }
        public MacAddr LastFrameSource { get { return (MacAddr)ReadProperty(() => LastFrameSource); } set { WriteProperty(() => LastFrameSource, value); } }

    }
}

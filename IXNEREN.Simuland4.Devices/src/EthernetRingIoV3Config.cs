/*
 * Exposes eleven settings as properties with no fields of their own. Each getter fetches its value
 * from the base class through ReadProperty and casts it, and each setter hands the value to
 * WriteProperty. The class derives from EthernetBaseConfig directly, not from the I/O base.
 */
namespace IXNEREN.Simuland4.Devices
{
    using System.Linq.Expressions;

    /// <summary>
    /// Receive address, nine send addresses and a segment number.
    /// </summary>
    public class EthernetRingIoV3Config : EthernetBaseConfig
    {
        /// <summary>
        /// No address here carries an IpRange attribute, so none is multicast-checked.
        /// </summary>
        public IpAddr RxAddr
        {
            // The cast on the object that ReadProperty returns throws InvalidCastException if the
            // stored value is of another type.
            get => (IpAddr)ReadProperty(() => RxAddr);
            set => WriteProperty(() => RxAddr, value);
        }
        /// <summary>
        /// Nine send addresses, TxAddr1 through TxAddr9.
        /// </summary>
        public IpAddr TxAddr1
        {
            // Each accessor names its own property in the lambda. A copied block with a stale name
            // would read or write a neighbour's value.
            get => (IpAddr)ReadProperty(() => TxAddr1);
            set => WriteProperty(() => TxAddr1, value);
        }
        public IpAddr TxAddr2
        {
            get => (IpAddr)ReadProperty(() => TxAddr2);
            set => WriteProperty(() => TxAddr2, value);
        }
        public IpAddr TxAddr3
        {
            get => (IpAddr)ReadProperty(() => TxAddr3);
            set => WriteProperty(() => TxAddr3, value);
        }
        public IpAddr TxAddr4
        {
            get => (IpAddr)ReadProperty(() => TxAddr4);
            set => WriteProperty(() => TxAddr4, value);
        }
        public IpAddr TxAddr5
        {
            get => (IpAddr)ReadProperty(() => TxAddr5);
            set => WriteProperty(() => TxAddr5, value);
        }
        public IpAddr TxAddr6
        {
            get => (IpAddr)ReadProperty(() => TxAddr6);
            set => WriteProperty(() => TxAddr6, value);
        }
        public IpAddr TxAddr7
        {
            get => (IpAddr)ReadProperty(() => TxAddr7);
            set => WriteProperty(() => TxAddr7, value);
        }
        public IpAddr TxAddr8
        {
            get => (IpAddr)ReadProperty(() => TxAddr8);
            set => WriteProperty(() => TxAddr8, value);
        }
        public IpAddr TxAddr9
        {
            get => (IpAddr)ReadProperty(() => TxAddr9);
            set => WriteProperty(() => TxAddr9, value);
        }

        /// <summary>
        /// Segment number is held to 0..255.
        /// </summary>
        [ValueMinValue(0), ValueMaxValue(255)]
        public int SegmentId
        {
            // Unboxing to int throws if the stored object is null or another boxed type, such as a
            // long. The setter itself checks no range, so 300 reaches WriteProperty unchanged.
            get => (int)ReadProperty(() => SegmentId);
            set => WriteProperty(() => SegmentId, value);
        }
    }
}


/*
 * Declares configuration classes whose settings (a port number, multicast receive and transmit
 * addresses, small numeric ids, flags and a segment id) are stored through the inherited
 * ReadProperty and WriteProperty rather than in fields. Every accessor passes those methods a
 * lambda that names its own property, and each getter casts the returned object back to the
 * property's type. ValueMinValue, ValueMaxValue and IpRange only annotate the properties, and no
 * setter here checks a value against them. EthernetSwitchV25Config holds the bus addresses
 * together with exactly the io members that EthernetSwitchIoV25Config declares.
 */
namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Marked NoUsbConfig, like EthernetSwitchIoV54ConfigSNMP; the V25 and V41 classes here carry
    /// no such mark.
    /// </summary>
    [NoUsbConfig]
    public class EthernetSwitchBusV54ConfigSNMP : EthernetBusBaseConfig
    {
        /// <summary>
        /// 0 to 65535 is the full range of a TCP port number; EthernetSwitchV25Config caps the same
        /// property at 65000.
        /// </summary>
        [ValueMinValue(0)]
        [ValueMaxValue(65535)]
        public int TcpPortBus
        {
            // The lambda must name the enclosing property; a copied accessor left naming another
            // property would hand that other property to ReadProperty. If ReadProperty returns
            // null or a boxed non-int, this unboxing cast throws.
            get { return (int)ReadProperty(() => TcpPortBus); }
            set { WriteProperty(() => TcpPortBus, value); }
        }

        [IpRange("225.0.0.0", "239.255.255.255", true)]
        public IpAddr RxBusAddr
        {
            get { return (IpAddr)ReadProperty(() => RxBusAddr); }
            set { WriteProperty(() => RxBusAddr, value); }
        }

        /// <summary>
        /// Pid and Vid use the full unsigned ranges of 3 bits (0 to 7) and 12 bits (0 to 4095); the
        /// io SNMP class below declares the same two bounds.
        /// </summary>
        [ValueMinValue(0)]
        [ValueMaxValue(7)]
        public int Pid
        {
            get { return (int)ReadProperty(() => Pid); }
            set { WriteProperty(() => Pid, value); }
        }

        [ValueMinValue(0)]
        [ValueMaxValue(4095)]
        public int Vid
        {
            get { return (int)ReadProperty(() => Vid); }
            set { WriteProperty(() => Vid, value); }
        }

        /// <summary>
        /// In this class all five transmit addresses carry the same IpRange as RxBusAddr, whereas
        /// EthernetSwitchV25Config restricts only its RxBusAddr.
        /// </summary>
        [IpRange("225.0.0.0", "239.255.255.255", true)]
        public IpAddr TxBusAddr1
        {
            get { return (IpAddr)ReadProperty(() => TxBusAddr1); }
            set { WriteProperty(() => TxBusAddr1, value); }
        }

        [IpRange("225.0.0.0", "239.255.255.255", true)]
        public IpAddr TxBusAddr2
        {
            get { return (IpAddr)ReadProperty(() => TxBusAddr2); }
            set { WriteProperty(() => TxBusAddr2, value); }
        }

        [IpRange("225.0.0.0", "239.255.255.255", true)]
        public IpAddr TxBusAddr3
        {
            get { return (IpAddr)ReadProperty(() => TxBusAddr3); }
            set { WriteProperty(() => TxBusAddr3, value); }
        }

        [IpRange("225.0.0.0", "239.255.255.255", true)]
        public IpAddr TxBusAddr4
        {
            get { return (IpAddr)ReadProperty(() => TxBusAddr4); }
            set { WriteProperty(() => TxBusAddr4, value); }
        }

        [IpRange("225.0.0.0", "239.255.255.255", true)]
        public IpAddr TxBusAddr5
        {
            get { return (IpAddr)ReadProperty(() => TxBusAddr5); }
            set { WriteProperty(() => TxBusAddr5, value); }
        }
    }

    /// <summary>
    /// None of this class's io addresses carries an IpRange attribute; only SegmentId has bounds.
    /// </summary>
    public class EthernetSwitchIoV25Config : EthernetIoBaseConfig
    {
        public IpAddr RxIoAddr
        {
            get { return (IpAddr)ReadProperty(() => RxIoAddr); }
            set { WriteProperty(() => RxIoAddr, value); }
        }

        public IpAddr TxIoAddr1
        {
            get { return (IpAddr)ReadProperty(() => TxIoAddr1); }
            set { WriteProperty(() => TxIoAddr1, value); }
        }

        public IpAddr TxIoAddr2
        {
            get { return (IpAddr)ReadProperty(() => TxIoAddr2); }
            set { WriteProperty(() => TxIoAddr2, value); }
        }

        public IpAddr TxIoAddr3
        {
            get { return (IpAddr)ReadProperty(() => TxIoAddr3); }
            set { WriteProperty(() => TxIoAddr3, value); }
        }
        public IpAddr TxIoAddr4
        {
            get { return (IpAddr)ReadProperty(() => TxIoAddr4); }
            set { WriteProperty(() => TxIoAddr4, value); }
        }
        public IpAddr TxIoAddr5
        {
            get { return (IpAddr)ReadProperty(() => TxIoAddr5); }
            set { WriteProperty(() => TxIoAddr5, value); }
        }

        /// <summary>
        /// A bool getter also unboxes, so it throws if nothing of type bool comes back from
        /// ReadProperty.
        /// </summary>
        public bool EnableVoltageTx
        {
            get { return (bool)ReadProperty(() => EnableVoltageTx); }
            set { WriteProperty(() => EnableVoltageTx, value); }
        }

        public bool RingIoCompatibility
        {
            get { return (bool)ReadProperty(() => RingIoCompatibility); }
            set { WriteProperty(() => RingIoCompatibility, value); }
        }

        /// <summary>
        /// 0 to 255 is the range of one unsigned byte.
        /// </summary>
        [ValueMinValue(0)]
        [ValueMaxValue(255)]
        public int SegmentId
        {
            get { return (int)ReadProperty(() => SegmentId); }
            set { WriteProperty(() => SegmentId, value); }
        }
    }

    /// <summary>
    /// Holds only the six io addresses, with the same names as EthernetSwitchIoV25Config but
    /// without its flags or SegmentId.
    /// </summary>
    public class EthernetSwitchIoV41Config : EthernetIoBaseConfig
    {
        public IpAddr RxIoAddr
        {
            get { return (IpAddr)ReadProperty(() => RxIoAddr); }
            set { WriteProperty(() => RxIoAddr, value); }
        }

        public IpAddr TxIoAddr1
        {
            get { return (IpAddr)ReadProperty(() => TxIoAddr1); }
            set { WriteProperty(() => TxIoAddr1, value); }
        }

        public IpAddr TxIoAddr2
        {
            get { return (IpAddr)ReadProperty(() => TxIoAddr2); }
            set { WriteProperty(() => TxIoAddr2, value); }
        }

        public IpAddr TxIoAddr3
        {
            get { return (IpAddr)ReadProperty(() => TxIoAddr3); }
            set { WriteProperty(() => TxIoAddr3, value); }
        }
        public IpAddr TxIoAddr4
        {
            get { return (IpAddr)ReadProperty(() => TxIoAddr4); }
            set { WriteProperty(() => TxIoAddr4, value); }
        }
        public IpAddr TxIoAddr5
        {
            get { return (IpAddr)ReadProperty(() => TxIoAddr5); }
            set { WriteProperty(() => TxIoAddr5, value); }
        }
    }

    /// <summary>
    /// Restricts RxIoAddr to the multicast range and adds Pid and Vid, while its five transmit
    /// addresses stay unannotated.
    /// </summary>
    [NoUsbConfig]
    public class EthernetSwitchIoV54ConfigSNMP : EthernetIoBaseConfig
    {
        [IpRange("225.0.0.0", "239.255.255.255", true)]
        public IpAddr RxIoAddr
        {
            get { return (IpAddr)ReadProperty(() => RxIoAddr); }
            set { WriteProperty(() => RxIoAddr, value); }
        }

        [ValueMinValue(0)]
        [ValueMaxValue(7)]
        public int Pid
        {
            get { return (int)ReadProperty(() => Pid); }
            set { WriteProperty(() => Pid, value); }
        }

        [ValueMinValue(0)]
        [ValueMaxValue(4095)]
        public int Vid
        {
            get { return (int)ReadProperty(() => Vid); }
            set { WriteProperty(() => Vid, value); }
        }

        /// <summary>
        /// Unlike RxIoAddr above, TxIoAddr1 to TxIoAddr5 carry no IpRange, so any IpAddr passes the
        /// attributes here.
        /// </summary>
        public IpAddr TxIoAddr1
        {
            get { return (IpAddr)ReadProperty(() => TxIoAddr1); }
            set { WriteProperty(() => TxIoAddr1, value); }
        }

        public IpAddr TxIoAddr2
        {
            get { return (IpAddr)ReadProperty(() => TxIoAddr2); }
            set { WriteProperty(() => TxIoAddr2, value); }
        }

        public IpAddr TxIoAddr3
        {
            get { return (IpAddr)ReadProperty(() => TxIoAddr3); }
            set { WriteProperty(() => TxIoAddr3, value); }
        }

        public IpAddr TxIoAddr4
        {
            get { return (IpAddr)ReadProperty(() => TxIoAddr4); }
            set { WriteProperty(() => TxIoAddr4, value); }
        }

        public IpAddr TxIoAddr5
        {
            get { return (IpAddr)ReadProperty(() => TxIoAddr5); }
            set { WriteProperty(() => TxIoAddr5, value); }
        }
    }

    /// <summary>
    /// Derives from EthernetBaseConfig rather than the bus or io base classes, combining the bus
    /// port and addresses with the full io set in one object.
    /// </summary>
    public class EthernetSwitchV25Config : EthernetBaseConfig
    {
        /// <summary>
        /// Capped at 65000, below the 65535 that EthernetSwitchBusV54ConfigSNMP allows for the same
        /// property name.
        /// </summary>
        [ValueMinValue(0)]
        [ValueMaxValue(65000)]
        public int TcpPortBus
        {
            get { return (int)ReadProperty(() => TcpPortBus); }
            set { WriteProperty(() => TcpPortBus, value); }
        }

        [IpRange("225.0.0.0", "239.255.255.255", true)]
        public IpAddr RxBusAddr
        {
            get { return (IpAddr)ReadProperty(() => RxBusAddr); }
            set { WriteProperty(() => RxBusAddr, value); }
        }

        /// <summary>
        /// Only RxBusAddr above is restricted to the multicast range; TxBusAddr1 to TxBusAddr5 have
        /// no attribute in this class.
        /// </summary>
        public IpAddr TxBusAddr1
        {
            get { return (IpAddr)ReadProperty(() => TxBusAddr1); }
            set { WriteProperty(() => TxBusAddr1, value); }
        }

        public IpAddr TxBusAddr2
        {
            get { return (IpAddr)ReadProperty(() => TxBusAddr2); }
            set { WriteProperty(() => TxBusAddr2, value); }
        }

        public IpAddr TxBusAddr3
        {
            get { return (IpAddr)ReadProperty(() => TxBusAddr3); }
            set { WriteProperty(() => TxBusAddr3, value); }
        }

        public IpAddr TxBusAddr4
        {
            get { return (IpAddr)ReadProperty(() => TxBusAddr4); }
            set { WriteProperty(() => TxBusAddr4, value); }
        }

        public IpAddr TxBusAddr5
        {
            get { return (IpAddr)ReadProperty(() => TxBusAddr5); }
            set { WriteProperty(() => TxBusAddr5, value); }
        }

        /// <summary>
        /// From here on, the members match EthernetSwitchIoV25Config name for name and type for
        /// type.
        /// </summary>
        public IpAddr RxIoAddr
        {
            get { return (IpAddr)ReadProperty(() => RxIoAddr); }
            set { WriteProperty(() => RxIoAddr, value); }
        }

        public IpAddr TxIoAddr1
        {
            get { return (IpAddr)ReadProperty(() => TxIoAddr1); }
            set { WriteProperty(() => TxIoAddr1, value); }
        }

        public IpAddr TxIoAddr2
        {
            get { return (IpAddr)ReadProperty(() => TxIoAddr2); }
            set { WriteProperty(() => TxIoAddr2, value); }
        }

        public IpAddr TxIoAddr3
        {
            get { return (IpAddr)ReadProperty(() => TxIoAddr3); }
            set { WriteProperty(() => TxIoAddr3, value); }
        }

        public IpAddr TxIoAddr4
        {
            get { return (IpAddr)ReadProperty(() => TxIoAddr4); }
            set { WriteProperty(() => TxIoAddr4, value); }
        }

        public IpAddr TxIoAddr5
        {
            get { return (IpAddr)ReadProperty(() => TxIoAddr5); }
            set { WriteProperty(() => TxIoAddr5, value); }
        }

        public bool EnableVoltageTx
        {
            get { return (bool)ReadProperty(() => EnableVoltageTx); }
            set { WriteProperty(() => EnableVoltageTx, value); }
        }

        public bool RingIoCompatibility
        {
            get { return (bool)ReadProperty(() => RingIoCompatibility); }
            set { WriteProperty(() => RingIoCompatibility, value); }
        }

        [ValueMinValue(0)]
        [ValueMaxValue(255)]
        public int SegmentId
        {
            get { return (int)ReadProperty(() => SegmentId); }
            set { WriteProperty(() => SegmentId, value); }
        }
    }
}

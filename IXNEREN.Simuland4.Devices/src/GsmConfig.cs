
/*
 * Declares indexed settings entries for Apn, bus bridging, Pin and Puk, SMS contacts, SMS limits
 * and templates, and TCP sockets, each built on GsmBaseConfig and so on IndexConfig. Apart from
 * Name, every stored property goes through ReadProperty and WriteProperty with a lambda naming
 * itself, and the getter casts the result back. Because IndexConfig appends Index to Key, entries
 * of one class get a different Key per Index. Attributes mark read-only columns, text lengths,
 * numeric ranges and a button, and no setter here enforces them.
 */
namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// EnableTableEdit appears on this class and on GsmTcpConfig only.
    /// </summary>
    [EnableTableEdit]
    public class GsmApnConfig : GsmBaseConfig
    {
        /// <summary>
        /// Read-only here, while GsmTcpConfig declares its own ApnIndex as editable with a range of
        /// 0 to 2.
        /// </summary>
        [ValueReadOnly]
        public int ApnIndex
        {
            get { return (int)ReadProperty(() => ApnIndex); }
            set { WriteProperty(() => ApnIndex, value); }
        }

        /// <summary>
        /// Apn, Username and Password are each annotated with a 32-character limit.
        /// </summary>
        [TextValueControlMaxLength(32)]
        public string Apn
        {
            get { return (string)ReadProperty(() => Apn); }
            set { WriteProperty(() => Apn, value); }
        }

        public IpAddr Proxy
        {
            get { return (IpAddr)ReadProperty(() => Proxy); }
            set { WriteProperty(() => Proxy, value); }
        }

        [TextValueControlMaxLength(32)]
        public string Username
        {
            get { return (string)ReadProperty(() => Username); }
            set { WriteProperty(() => Username, value); }
        }
        [TextValueControlMaxLength(32)]
        public string Password
        {
            get { return (string)ReadProperty(() => Password); }
            set { WriteProperty(() => Password, value); }
        }

        /// <summary>
        /// Status is marked read-only but still has a public setter that writes through
        /// WriteProperty.
        /// </summary>
        [ValueReadOnly]
        public GsmApnState Status
        {
            get { return (GsmApnState)ReadProperty(() => Status); }
            set { WriteProperty(() => Status, value); }
        }

        /// <summary>
        /// DataCompression allows 0 to 2 and HeaderCompression allows 0 to 3.
        /// </summary>
        [ValueMinValue(0)]
        [ValueMaxValue(2)]
        public int DataCompression
        {
            get { return (int)ReadProperty(() => DataCompression); }
            set { WriteProperty(() => DataCompression, value); }
        }

        [ValueMinValue(0)]
        [ValueMaxValue(3)]
        public int HeaderCompression
        {
            get { return (int)ReadProperty(() => HeaderCompression); }
            set { WriteProperty(() => HeaderCompression, value); }
        }
    }

    /// <summary>
    /// Name is an auto-property kept in the object itself, not through ReadProperty, and is hidden
    /// by ValueDoNotDisplay.
    /// </summary>
    public class GsmBaseConfig : IndexConfig
    {
        [ValueDoNotDisplay]
        public string Name { get; set; }
    }

    public class GsmBusConfig : GsmBaseConfig
    {
        public bool BusBridge
        {
            get { return (bool)ReadProperty(() => BusBridge); }
            set { WriteProperty(() => BusBridge, value); }
        }

        /// <summary>
        /// Bounded 0 to 4, which is five possible values counting zero.
        /// </summary>
        [ValueMinValue(0)]
        [ValueMaxValue(4)]
        public int BusBridgeSocket
        {
            get { return (int)ReadProperty(() => BusBridgeSocket); }
            set { WriteProperty(() => BusBridgeSocket, value); }
        }
    }

    public class GsmSimConfig : GsmBaseConfig
    {
        /// <summary>
        /// Kept as a string, so leading zeros survive: "0012" stays four digits, where an int would
        /// hold 12.
        /// </summary>
        [NumericValue]
        [TextValueControlMaxLength(10)]
        public string Pin
        {
            get { return (string)ReadProperty(() => Pin); }
            set { WriteProperty(() => Pin, value); }
        }
        [NumericValue]
        [TextValueControlMaxLength(10)]
        public string Puk
        {
            get { return (string)ReadProperty(() => Puk); }
            set { WriteProperty(() => Puk, value); }
        }
    }

    public class GsmSmsContactsConfig : GsmBaseConfig
    {
        public string ContactName
        {
            get { return (string)ReadProperty(() => ContactName); }
            set { WriteProperty(() => ContactName, value); }
        }

        /// <summary>
        /// NumericValue gets "+" here, while Pin and Puk use it with no argument.
        /// </summary>
        [NumericValue("+")]
        public string TeleNumber
        {
            get { return (string)ReadProperty(() => TeleNumber); }
            set { WriteProperty(() => TeleNumber, value); }
        }

        public bool Rx
        {
            get { return (bool)ReadProperty(() => Rx); }
            set { WriteProperty(() => Rx, value); }
        }

        public bool Tx
        {
            get { return (bool)ReadProperty(() => Tx); }
            set { WriteProperty(() => Tx, value); }
        }

        /// <summary>
        /// Stores nothing: the getter always returns true and the setter ignores its value, so the
        /// only content of this property is its attributes.
        /// </summary>
        [ValueDoNotDisplay]
        [ValueButton(ValueButtonEnum.GsmSendTestSMS)]
        public bool TestSMS
        {
            get { return true; }
            set { }
        }
    }

    /// <summary>
    /// TxLimit allows 0 to 254.
    /// </summary>
    public class GsmSmsLimit : GsmBaseConfig
    {
        [ValueMinValue(0)]
        [ValueMaxValue(254)]
        public int TxLimit
        {
            get { return (int)ReadProperty(() => TxLimit); }
            set { WriteProperty(() => TxLimit, value); }
        }
    }

    public class GsmSmsTemplateConfig : GsmBaseConfig
    {
        /// <summary>
        /// Text is annotated with a 64-character limit, which both subclasses below inherit.
        /// </summary>
        [TextValueControlMaxLength(64)]
        public string Text
        {
            get { return (string)ReadProperty(() => Text); }
            set { WriteProperty(() => Text, value); }
        }
    }

    /// <summary>
    /// Adds no members; In and Out differ from the base and from each other only by type.
    /// </summary>
    public class GsmSmsTemplateInConfig : GsmSmsTemplateConfig
    {
    }

    public class GsmSmsTemplateOutConfig : GsmSmsTemplateConfig
    {
    }

    [EnableTableEdit]
    public class GsmTcpConfig : GsmBaseConfig
    {
        [ValueReadOnly]
        public int Socket
        {
            get { return (int)ReadProperty(() => Socket); }
            set { WriteProperty(() => Socket, value); }
        }

        /// <summary>
        /// Bounded 0 to 2, the same span as GsmApnConfig.DataCompression.
        /// </summary>
        [ValueMinValue(0)]
        [ValueMaxValue(2)]
        public int ApnIndex
        {
            get { return (int)ReadProperty(() => ApnIndex); }
            set { WriteProperty(() => ApnIndex, value); }
        }

        public IpAddr Ip
        {
            get { return (IpAddr)ReadProperty(() => Ip); }
            set { WriteProperty(() => Ip, value); }
        }

        /// <summary>
        /// Unlike the TcpPortBus properties of the Ethernet classes, Port carries no range
        /// attribute.
        /// </summary>
        public int Port
        {
            get { return (int)ReadProperty(() => Port); }
            set { WriteProperty(() => Port, value); }
        }

        [ValueReadOnly]
        public GsmTcpState Status
        {
            get { return (GsmTcpState)ReadProperty(() => Status); }
            set { WriteProperty(() => Status, value); }
        }

        public bool AutoConnect
        {
            get { return (bool)ReadProperty(() => AutoConnect); }
            set { WriteProperty(() => AutoConnect, value); }
        }

        /// <summary>
        /// The lower bound of 1 excludes zero; no unit is given in the code.
        /// </summary>
        [ValueMinValue(1)]
        [ValueMaxValue(300)]
        public int AutoConnectInterval
        {
            get { return (int)ReadProperty(() => AutoConnectInterval); }
            set { WriteProperty(() => AutoConnectInterval, value); }
        }
    }
}

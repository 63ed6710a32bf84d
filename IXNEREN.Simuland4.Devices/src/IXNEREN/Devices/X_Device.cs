using System;
using System.Collections.Generic;
using System.Linq;
using IXNEREN.Share;

namespace IXNEREN.Devices
{
    #region Base Classes
    public class X_Base
    {
    }
    #endregion Base Classes
    #region Concrete Classes
    /// <summary>
    /// Name and model of one input as read from the device model XML.
    /// </summary>
    public class X_Input : X_Base
    { // Class that mirrors inputs ParseXml file. Not for general use.
        [System.Xml.Serialization.XmlAttribute("name")]
        public String Name { get; set; }
        [System.Xml.Serialization.XmlAttribute("imodel")]
        public X_InModel InModel { get; set; }
        public override string ToString()
        {
            return String.Format("{0}, {1}", Name, InModel);
        }
    }
    public class X_Output : X_Base
    { // Class that mirrors outputs ParseXml file. Not for general use.
        [System.Xml.Serialization.XmlAttribute("name")]
        public String Name { get; set; }
        /// <summary>
        /// Binds to the attribute "eth", not "omodel" or similar; the model file must use that
        /// name.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("eth")]
        public X_OutModel OutModel { get; set; }
        public override string ToString() {
            return String.Format("{0}, {1}", Name, OutModel);
        }
    }
    public class X_PortMemberRing : X_Base
    { // Class that mirrors port-members-ring ParseXml file. Not for general use.
        [System.Xml.Serialization.XmlAttribute("port")]
        public String Port { get; set; }
        [System.Xml.Serialization.XmlAttribute("val")]
        public X_RingDirection Direction { get; set; }
        public override string ToString() {
            return String.Format("{0}={1}", Port, Direction);
        }
    }
    #endregion Concrete Classes
    #region Product Classes
    /// <summary>
    /// Name and version kept as raw strings; subclasses parse them to enum and int on first use.
    /// </summary>
    public abstract class X_Product : X_Base
    {
        [System.Xml.Serialization.XmlAttribute("name")]
        public String Name { get; set; }
        [System.Xml.Serialization.XmlAttribute("ver")]
        public String Ver { get; set; }
        public override string ToString() {
            return String.Format("{0} ver. {1}", Name, Ver);
        }
    }
    public class X_ProductIxneren : X_Product
    { // Class that mirrors X_Product ParseXml file. Not for general use.
        /// <summary>
        /// -1 marks "not parsed yet"; a parsed negative version would be parsed again on every
        /// read.
        /// </summary>
        private int _Version = -1;
        private DeviceGenerator.ProductIxneren _Product;
        public DeviceGenerator.ProductIxneren Product {
            get {
                // Unknown counts as "not parsed", so a name that parses to Unknown is parsed again
                // each time; a name outside the enum, or a null one, throws on every read.
                if (_Product == DeviceGenerator.ProductIxneren.Unknown) {
                    _Product = (DeviceGenerator.ProductIxneren)Enum.Parse(typeof(DeviceGenerator.ProductIxneren), Name);
                }
                return _Product;
            }
        }
        public int Version {
            // int.Parse throws on a non-numeric or missing "ver"; nothing is cached, so each read
            // throws again.
            get { if (_Version < 0) { _Version = int.Parse(Ver); } return _Version; }
        }
        public override string ToString()
        {
            return String.Format("{0} ver. {1}", Product, Version);
        }
    }
    /// <summary>
    /// Same lazy parsing as X_ProductIxneren, against the ProductMios enum.
    /// </summary>
    public class X_ProductMios : X_Product
    {
        private int _Version = -1;
        private DeviceGenerator.ProductMios _Product;
        public DeviceGenerator.ProductMios Product {
            get {
                if (_Product == DeviceGenerator.ProductMios.Unknown) {
                    _Product = (DeviceGenerator.ProductMios)Enum.Parse(typeof(DeviceGenerator.ProductMios), Name);
                }
                return _Product;
            }
        }
        public int Version {
            get { if (_Version < 0) { _Version = int.Parse(Ver); } return _Version; }
        }
        public override string ToString()
        {
            return String.Format("{0} ver. {1}", Product, Version);
        }
    }
    #endregion
    #region Device Classes
    public abstract class X_Device : X_Base
    {
        private X_Product _Product;
        /// <summary>
        /// The Xml module that mirrors product.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public X_Product Product
        { // Class that mirrors ModelDevice ParseXml file. Not for general use.
            get { return _Product; }
            protected set { _Product = value; }
        }

        /// <summary>
        /// The Xml module that mirrors inputs.
        /// </summary>
        [System.Xml.Serialization.XmlArray("Inputs")]
        [System.Xml.Serialization.XmlArrayItem("Input")]
        public List<X_Input> Inputs { get { return _Inputs; } }
        /// <summary>
        /// Get-only list created up front; XmlSerializer fills it in place on load.
        /// </summary>
        private List<X_Input> _Inputs = new List<X_Input>();

        /// <summary>
        /// The Xml module that mirrors outputs.
        /// </summary>
        [System.Xml.Serialization.XmlArray("Outputs")]
        [System.Xml.Serialization.XmlArrayItem("Output")]
        public List<X_Output> Outputs { get { return _Outputs; } }
        private List<X_Output> _Outputs = new List<X_Output>();

        public override string ToString() {
            return String.Format("{0} [Ins={1}] [Outs={2}]", Product, Inputs.Count(), Outputs.Count());
        }
    }
    /// <summary>
    /// This module does nothing but allow serialisation of the xml mirror classes.
    /// </summary>
    [System.Xml.Serialization.XmlRoot("ModelDevice")]
    public class X_DeviceIxneren : X_Device
    {
        [System.Xml.Serialization.XmlElement("Product")]
        public new X_ProductIxneren Product {
            get {
                // Creates an empty product on first read, so this never returns null; a base
                // Product of another type would make the cast throw.
                if (base.Product == null) { base.Product = new X_ProductIxneren(); }
                return (X_ProductIxneren)base.Product;
            }
            set {
                base.Product = value;
            }
        }

        /// <summary>
        /// The Xml module that mirrors ports.
        /// </summary>
        [System.Xml.Serialization.XmlArray("Ports")]
        [System.Xml.Serialization.XmlArrayItem("Port")]
        public List<X_Port> Ports { get { return _Ports; } }
        private List<X_Port> _Ports = new List<X_Port>();

        /// <summary>
        /// The Xml module that mirrors rings.
        /// </summary>
        [System.Xml.Serialization.XmlArray("Rings")]
        [System.Xml.Serialization.XmlArrayItem("Ring")]
        public List<X_Ring> Rings { get { return _Rings; } }
        private List<X_Ring> _Rings = new List<X_Ring>();

        public override string ToString()
        {
            return String.Format("{0} [Ins={1}] [Outs={2}] [Ports={3}] [Rings={4}]", Product, Inputs.Count(), Outputs.Count(), Ports.Count(), Rings.Count());
        }
    }
    /// <summary>
    /// Shares the root name "ModelDevice" with X_DeviceIxneren, so the serializer type chosen
    /// decides how a file is read; this one has no ports or rings.
    /// </summary>
    [System.Xml.Serialization.XmlRoot("ModelDevice")]
    public class X_DeviceMios : X_Device
    {
        [System.Xml.Serialization.XmlElement("Product")]
        public new X_ProductMios Product {
            get {
                if (base.Product == null) { base.Product = new X_ProductMios(); }
                return (X_ProductMios)base.Product;
            }
            set {
                base.Product = value;
            }
        }
    }
    #endregion
}

/*
 * XML mirror classes for a device's ports and rings, held in the Ports and Rings lists of
 * X_DeviceIxneren. X_Port maps the name, eth and poe attributes and derives two flags from them
 * and from PortCategory. X_Ring maps a name and repeated PortMember elements, and formats them for
 * display.
 */
using System;
using System.Collections.Generic;
using System.Text;
using IXNEREN.Share;

namespace IXNEREN.Devices
{
    #region Reusable Classes
    public class X_Port : X_Base
    {
        [System.Xml.Serialization.XmlAttribute("name")]
        public String Name { get; set; }
        [System.Xml.Serialization.XmlAttribute("eth")]
        public X_Eth Eth { get; set; }
        [System.Xml.Serialization.XmlAttribute("poe")]
        public X_PoE Poe { get; set; }
        public override string ToString() {
            return String.Format("{0}, {1}, {2}", Name, Eth, Poe);
        }
        /// <summary>
        /// True for every Poe value other than POE_NONE.
        /// </summary>
        public Boolean IsPoe {
            get {
                if (Poe == X_PoE.POE_NONE){
                    return false;
                } else {
                    return true;
                }
            }
        }
        /// <summary>
        /// True only for an ETHERNET port whose Eth is not ETH_NONE. ROUTER_WAN, INTERNAL and every
        /// other category give false, whatever Eth holds.
        /// </summary>
        public Boolean IsAtu {
            get {
                switch (PortCategory) {
                    case DeviceGenerator.E_PortCategory.ETHERNET:
                        if (Eth != X_Eth.ETH_NONE) {
                            return true;
                        } else {
                            return false;
                        }
                    case DeviceGenerator.E_PortCategory.ROUTER_WAN:
                        return false;
                    case DeviceGenerator.E_PortCategory.INTERNAL:
                    default:
                        return false;
                
                }
            }
        }
        /// <summary>
        /// Unlike the other members, it has no XmlAttribute. It starts at the enum's zero value,
        /// and IsAtu reads it.
        /// </summary>
        private DeviceGenerator.E_PortCategory _PortCategory;
        public DeviceGenerator.E_PortCategory PortCategory {
            get { return _PortCategory; }
            set { _PortCategory = value; }
        }
    }
    #endregion Reusable Classes
    #region Ring Classes
    public class X_Ring : X_Base
    { // Class that mirrors ring ParseXml file. Not for general use.
        [System.Xml.Serialization.XmlAttribute("name")]
        public String Name { get; set; }
        [System.Xml.Serialization.XmlElement("PortMember")]
        public List<X_PortMemberRing> PortMembers { get; set; }
        public override string ToString()
        {
            // A ring named R1 with members p1=A and p2=B gives "R1 [p1=A, p2=B]". No members gives
            // "R1 []", and a null PortMembers makes the foreach throw.
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0}", Name);
            sb.AppendFormat(" [");
            Boolean showComma = false;
            foreach (X_PortMemberRing port in PortMembers) {
                if (showComma) { sb.AppendFormat(", "); }
                sb.AppendFormat("{0}", port);
                showComma = true;
            }
            sb.AppendFormat("]");
            return sb.ToString();
        }
    }

    #endregion Ring Classes
}

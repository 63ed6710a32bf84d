/*
 * Holds the network settings of a device as eight virtual properties. Each getter hands
 * ReadProperty a lambda that names the property itself, then casts the returned object to the
 * property type. Each setter passes the same lambda and the new value to WriteProperty. The
 * properties are virtual so that later versions can override them to change their attributes.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class IpIxnerenConfig : IpBaseConfig
    {
        /// <summary>
        /// Mac is marked both read-only and hidden, as are DoBoot and DoRestart further down.
        /// </summary>
        [ValueReadOnly()]
        [ValueDoNotDisplay()]
        public virtual MacAddr Mac
        {
            get => (MacAddr)ReadProperty(() => Mac);
            set => WriteProperty(() => Mac, value);
        }
        public virtual IpAddr Ip
        {
            get => (IpAddr)ReadProperty(() => Ip);
            set => WriteProperty(() => Ip, value);
        }
        public virtual IpMask Mask
        {
            get => (IpMask)ReadProperty(() => Mask);
            set => WriteProperty(() => Mask, value);
        }
        public virtual IpAddr Gw
        {
            get => (IpAddr)ReadProperty(() => Gw);
            set => WriteProperty(() => Gw, value);
        }
        public virtual bool IcmpReply
        {
            // The unboxing cast needs ReadProperty to return a boxed bool; null or another type
            // would throw at run time.
            get => (bool)ReadProperty(() => IcmpReply);
            set => WriteProperty(() => IcmpReply, value);
        }
        public virtual bool IpManagement
        {
            get => (bool)ReadProperty(() => IpManagement);
            set => WriteProperty(() => IpManagement, value);
        }
        [ValueReadOnly()]
        [ValueDoNotDisplay()]
        public virtual bool DoBoot
        {
            get => (bool)ReadProperty(() => DoBoot);
            set => WriteProperty(() => DoBoot, value);
        }
        [ValueReadOnly()]
        [ValueDoNotDisplay()]
        public virtual bool DoRestart
        {
            get => (bool)ReadProperty(() => DoRestart);
            set => WriteProperty(() => DoRestart, value);
        }
    }
}

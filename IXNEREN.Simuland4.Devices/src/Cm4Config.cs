/*
 * Settings row for one Cm4 entry. It holds identifiers and hosts for the Cm and Rd parts, SIP
 * credentials, a loop endpoint, and two phone endpoints with identical fields. Every property
 * reads through ReadProperty and writes through WriteProperty, passing a lambda that names the
 * property itself. Each getter casts the returned object back to the declared type.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// The getters of int and bool properties unbox, so if ReadProperty returns null for one of
    /// them, the cast throws NullReferenceException. String properties simply return null in that
    /// case.
    /// </summary>
    public class Cm4Config : CmBaseConfig
    {
        public int CmNumber
        {
            get { return (int)ReadProperty(() => CmNumber); }
            set { WriteProperty(() => CmNumber, value); }
        }

        public String CmName
        {
            get { return (String)ReadProperty(() => CmName); }
            set { WriteProperty(() => CmName, value); }
        }

        public String CmHost
        {
            get { return (String)ReadProperty(() => CmHost); }
            set { WriteProperty(() => CmHost, value); }
        }

        /// <summary>
        /// RdNumber is an int like CmNumber, whereas LoopNumber and the phone numbers below are
        /// strings, so they keep leading zeros and non-digit characters.
        /// </summary>
        public int RdNumber
        {
            get { return (int)ReadProperty(() => RdNumber); }
            set { WriteProperty(() => RdNumber, value); }
        }

        public String RdName
        {
            get { return (String)ReadProperty(() => RdName); }
            set { WriteProperty(() => RdName, value); }
        }

        public String RdHost
        {
            get { return (String)ReadProperty(() => RdHost); }
            set { WriteProperty(() => RdHost, value); }
        }

        public String SipUser
        {
            get { return (String)ReadProperty(() => SipUser); }
            set { WriteProperty(() => SipUser, value); }
        }

        public String SipPassword
        {
            get { return (String)ReadProperty(() => SipPassword); }
            set { WriteProperty(() => SipPassword, value); }
        }

        public String LoopName
        {
            get { return (String)ReadProperty(() => LoopName); }
            set { WriteProperty(() => LoopName, value); }
        }

        public String LoopNumber
        {
            get { return (String)ReadProperty(() => LoopNumber); }
            set { WriteProperty(() => LoopNumber, value); }
        }

        /// <summary>
        /// LoopIp, Phone1Ip and Phone2Ip use the IpAddr type, while CmHost and RdHost are plain
        /// strings.
        /// </summary>
        public IpAddr LoopIp
        {
            get { return (IpAddr)ReadProperty(() => LoopIp); }
            set { WriteProperty(() => LoopIp, value); }
        }

        /// <summary>
        /// Phone1 and Phone2 have the same four fields. Each Direct flag is a bool, so its getter
        /// unboxes like the int properties.
        /// </summary>
        public String Phone1Name
        {
            get { return (String)ReadProperty(() => Phone1Name); }
            set { WriteProperty(() => Phone1Name, value); }
        }

        public String Phone1Number
        {
            get { return (String)ReadProperty(() => Phone1Number); }
            set { WriteProperty(() => Phone1Number, value); }
        }

        public IpAddr Phone1Ip
        {
            get { return (IpAddr)ReadProperty(() => Phone1Ip); }
            set { WriteProperty(() => Phone1Ip, value); }
        }

        public bool Phone1Direct
        {
            get { return (bool)ReadProperty(() => Phone1Direct); }
            set { WriteProperty(() => Phone1Direct, value); }
        }

        public String Phone2Name
        {
            get { return (String)ReadProperty(() => Phone2Name); }
            set { WriteProperty(() => Phone2Name, value); }
        }

        public String Phone2Number
        {
            get { return (String)ReadProperty(() => Phone2Number); }
            set { WriteProperty(() => Phone2Number, value); }
        }

        public IpAddr Phone2Ip
        {
            get { return (IpAddr)ReadProperty(() => Phone2Ip); }
            set { WriteProperty(() => Phone2Ip, value); }
        }

        public bool Phone2Direct
        {
            get { return (bool)ReadProperty(() => Phone2Direct); }
            set { WriteProperty(() => Phone2Direct, value); }
        }
    }
}

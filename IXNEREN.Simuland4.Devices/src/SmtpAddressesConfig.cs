/*
 * Defines indexed mail-address entries. The base carries a plain auto-property LineName. The
 * version's constructor sets Index and LineName, and its MailTo goes through ReadProperty and
 * WriteProperty.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    public class SmtpAddressesBaseConfig : IndexConfig, ILabel_SmtpAddr, IEvent_SmtpAddr
    {
        [ValueDoNotDisplay]
        public string LineName { get; set; }
    }

    public class SmtpAddressesConfigV12 : SmtpAddressesBaseConfig
    {
        public SmtpAddressesConfigV12(int idx, string name)
        {
            Index = idx;
            LineName = name;
        }
        [TextValueControlMaxLength(32)]
        public string MailTo
        {
            get { return (string)ReadProperty(() => MailTo); }
            set { WriteProperty(() => MailTo, value); }
        }
    }
}

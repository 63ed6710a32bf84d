/*
 * Pairs an empty logger base with a version holding an enable flag and a 64-character subject,
 * both kept through ReadProperty and WriteProperty.
 */
namespace IXNEREN.Simuland4.Devices
{

    public class SmtpLoggerBaseConfig : BaseConfig
    {

    }
    public class SmtpLoggerConfigV12 : SmtpLoggerBaseConfig
    {
        public bool Enabled
        {
            get { return (bool)ReadProperty(() => Enabled); }
            set { WriteProperty(() => Enabled, value); }
        }
        [TextValueControlMaxLength(64)]
        public string MailSubject
        {
            get { return (string)ReadProperty(() => MailSubject); }
            set { WriteProperty(() => MailSubject, value); }
        }
    }
}

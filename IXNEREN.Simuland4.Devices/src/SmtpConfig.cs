
/*
 * Two separate mail-server setting types share only SmtpBaseConfig, so a property such as MailTo
 * exists on SmtpConfig but not on SmtpConfigV12. Each value is cast from ReadProperty and written
 * through WriteProperty under a lambda naming itself.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class SmtpConfig : SmtpBaseConfig
    {
        public bool Enabled
        {
            // If ReadProperty yields null or a non-bool object, this cast throws rather than
            // returning false.
            get { return (bool)ReadProperty(() => Enabled); }
            set { WriteProperty(() => Enabled, value); }
        }
        [TextValueControlMaxLength(32)]
        public string SrvHostName
        {
            get { return (string)ReadProperty(() => SrvHostName); }
            set { WriteProperty(() => SrvHostName, value); }
        }

        [TextValueControlMaxLength(32)]
        public string UserName
        {
            get { return (string)ReadProperty(() => UserName); }
            set { WriteProperty(() => UserName, value); }
        }

        /// <summary>
        /// Password is an ordinary string with only a 32-character limit, unlike
        /// TacacsPlusTableV02Config.ServerKey, which is declared with PasswordValue.
        /// </summary>
        [TextValueControlMaxLength(32)]
        public string Password
        {
            get { return (string)ReadProperty(() => Password); }
            set { WriteProperty(() => Password, value); }
        }

        [TextValueControlMaxLength(32)]
        public string MailTo
        {
            get { return (string)ReadProperty(() => MailTo); }
            set { WriteProperty(() => MailTo, value); }
        }

        [TextValueControlMaxLength(32)]
        public string MailCc
        {
            get { return (string)ReadProperty(() => MailCc); }
            set { WriteProperty(() => MailCc, value); }
        }

        [TextValueControlMaxLength(32)]
        public string MailFrom
        {
            get { return (string)ReadProperty(() => MailFrom); }
            set { WriteProperty(() => MailFrom, value); }
        }

        /// <summary>
        /// The subject alone allows 64 characters; every other string here declares 32.
        /// </summary>
        [TextValueControlMaxLength(64)]
        public string MailSubject
        {
            get { return (string)ReadProperty(() => MailSubject); }
            set { WriteProperty(() => MailSubject, value); }
        }
    }

    /// <summary>
    /// V12 keeps only host, login and sender; it has no enable flag, recipients or subject. Its
    /// properties are separate declarations, not inherited from SmtpConfig.
    /// </summary>
    public class SmtpConfigV12 : SmtpBaseConfig
    {
        [TextValueControlMaxLength(32)]
        public string SrvHostName
        {
            get { return (string)ReadProperty(() => SrvHostName); }
            set { WriteProperty(() => SrvHostName, value); }
        }

        [TextValueControlMaxLength(32)]
        public string UserName
        {
            get { return (string)ReadProperty(() => UserName); }
            set { WriteProperty(() => UserName, value); }
        }

        [TextValueControlMaxLength(32)]
        public string Password
        {
            get { return (string)ReadProperty(() => Password); }
            set { WriteProperty(() => Password, value); }
        }
        [TextValueControlMaxLength(32)]
        public string MailFrom
        {
            get { return (string)ReadProperty(() => MailFrom); }
            set { WriteProperty(() => MailFrom, value); }
        }
    }
}

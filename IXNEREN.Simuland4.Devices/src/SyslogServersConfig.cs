
/*
 * Defines an abstract, memberless indexed base for syslog servers and one version with a virtual
 * enable flag and host name.
 */
namespace IXNEREN.Simuland4.Devices
{

    public abstract class SyslogServersConfig : IndexConfig
    {

    }

    public class SyslogServersGV03Config : SyslogServersConfig
    {
        public virtual bool Enabled
        {
            get { return (bool)ReadProperty(() => Enabled); }
            set { WriteProperty(() => Enabled, value); }
        }

        /// <summary>
        /// The character class admits letters, digits, underscore, dot, hyphen and tilde; the
        /// escaped backslash makes the hyphen literal inside the class.
        /// </summary>
        [RegexAllowedChars("[A-Za-z0-9_.\\-~]"), TextValueControlMaxLength(32)]
        public virtual string Host
        {
            get { return (string)ReadProperty(() => Host); }
            set { WriteProperty(() => Host, value); }
        }
    }
}

/*
 * Holds the supplicant side of per-port 802.1X settings: port control, four int timers and
 * counters, an admin flag, an identity and a password. Each property passes straight through
 * ReadProperty and WriteProperty keyed by the property named in its lambda, and each carries an
 * Order value in steps of ten for the editor.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Supplicant-side 802.1X settings, listed from 10 to 80; a new field needs an unused Order.
    /// </summary>
    public class PortDot1xSuppConfig : PortDot1xBaseConfig
    {

        [Order(10)]
        public Dot1xPortControl PortControl
        {
            get { return (Dot1xPortControl)ReadProperty(() => this.PortControl); }
            set { WriteProperty(() => this.PortControl, value); }
        }

        /// <summary>
        /// HeldPeriod, AuthPeriod, StartPeriod and MaxStart declare no bounds, so zero or negative
        /// values pass through these setters unchanged.
        /// </summary>
        [Order(20)]
        public int HeldPeriod
        {
            get { return (int)ReadProperty(() => this.HeldPeriod); }
            set { WriteProperty(() => this.HeldPeriod, value); }
        }

        [Order(30)]
        public int AuthPeriod
        {
            get { return (int)ReadProperty(() => this.AuthPeriod); }
            set { WriteProperty(() => this.AuthPeriod, value); }
        }

        [Order(40)]
        public int StartPeriod
        {
            get { return (int)ReadProperty(() => this.StartPeriod); }
            set { WriteProperty(() => this.StartPeriod, value); }
        }

        [Order(50)]
        public int MaxStart
        {
            get { return (int)ReadProperty(() => this.MaxStart); }
            set { WriteProperty(() => this.MaxStart, value); }
        }

        /// <summary>
        /// AdminValid is a plain flag at Order 60; no other property here reads it.
        /// </summary>
        [Order(60)]
        public bool AdminValid
        {
            get { return (bool)ReadProperty(() => this.AdminValid); }
            set { WriteProperty(() => this.AdminValid, value); }
        }

        /// <summary>
        /// Identity string; no length limit is declared here.
        /// </summary>
        [Order(70)]
        public string Identity
        {
            get { return (string)ReadProperty(() => this.Identity); }
            set { WriteProperty(() => this.Identity, value); }
        }
        /// <summary>
        /// Virtual so a device variant can add a length limit.
        /// </summary>
        [Order(80)]
        public virtual string Password
        {
            // An override that names this.Password in its lambda, as PortDot1xSuppGV04Config does,
            // reads and writes the same stored value as this base property.
            get { return (string)ReadProperty(() => this.Password); }
            set { WriteProperty(() => this.Password, value); }
        }
    }
}

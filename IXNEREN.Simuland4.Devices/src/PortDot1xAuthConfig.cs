/*
 * Holds the authenticator side of per-port 802.1X settings: the port control mode, five int timers
 * and counters, a re-authentication interval and two flags. Each property is a pass-through to
 * ReadProperty and WriteProperty keyed by the property named in its lambda, so this class holds no
 * fields of its own.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Authenticator-side 802.1X port timers and counters; they carry no Order or limit attributes,
    /// so the editor sets their order and accepts any int.
    /// </summary>
    public class PortDot1xAuthConfig : PortDot1xBaseConfig
    {

        /// <summary>
        /// The getter casts to Dot1xPortControl, the same enum type PortDot1xSuppConfig uses for
        /// its PortControl.
        /// </summary>
        public Dot1xPortControl PortControl
        {
            get { return (Dot1xPortControl)ReadProperty(() => this.PortControl); }
            set { WriteProperty(() => this.PortControl, value); }
        }

        /// <summary>
        /// Zero and negative values pass through these setters unchanged.
        /// </summary>
        public int QuietPeriod
        {
            get { return (int)ReadProperty(() => this.QuietPeriod); }
            set { WriteProperty(() => this.QuietPeriod, value); }
        }

        public int TxPeriod
        {
            get { return (int)ReadProperty(() => this.TxPeriod); }
            set { WriteProperty(() => this.TxPeriod, value); }
        }

        public int SuppTimeout
        {
            get { return (int)ReadProperty(() => this.SuppTimeout); }
            set { WriteProperty(() => this.SuppTimeout, value); }
        }

        public int ServerTimeout
        {
            get { return (int)ReadProperty(() => this.ServerTimeout); }
            set { WriteProperty(() => this.ServerTimeout, value); }
        }

        public int MaxReq
        {
            get { return (int)ReadProperty(() => this.MaxReq); }
            set { WriteProperty(() => this.MaxReq, value); }
        }

        /// <summary>
        /// ReAuthPeriod is stored whether or not ReAuthEnabled is set; the two are never compared
        /// in this class.
        /// </summary>
        public int ReAuthPeriod
        {
            get { return (int)ReadProperty(() => this.ReAuthPeriod); }
            set { WriteProperty(() => this.ReAuthPeriod, value); }
        }

        /// <summary>
        /// Re-authentication on or off; ReAuthPeriod is the matching interval.
        /// </summary>
        public bool ReAuthEnabled
        {
            get { return (bool)ReadProperty(() => this.ReAuthEnabled); }
            set { WriteProperty(() => this.ReAuthEnabled, value); }
        }

        /// <summary>
        /// KeyTxEnabled is an independent flag with its own key, unrelated to the re-authentication
        /// pair.
        /// </summary>
        public bool KeyTxEnabled
        {
            get { return (bool)ReadProperty(() => this.KeyTxEnabled); }
            set { WriteProperty(() => this.KeyTxEnabled, value); }
        }

    }
}

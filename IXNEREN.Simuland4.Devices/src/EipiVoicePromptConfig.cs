/*
 * Holds three voice prompt flags for an Eipi device, stored through ReadProperty and WriteProperty
 * under keys from the properties named in their lambdas; nothing here makes the two event flags
 * depend on Enabled, so each keeps its own value.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Voice prompt switches: a master switch plus two per-event flags.
    /// </summary>
    public class EipiVoicePromptConfig : EipiBaseConfig
    {
        public bool Enabled
        {
            get { return (bool)ReadProperty(() => this.Enabled); }
            set { WriteProperty(() => this.Enabled, value); }
        }

        public bool ConnSetupEnabled
        {
            get { return (bool)ReadProperty(() => this.ConnSetupEnabled); }
            set { WriteProperty(() => this.ConnSetupEnabled, value); }
        }

        public bool ConnFailEnabled
        {
            get { return (bool)ReadProperty(() => this.ConnFailEnabled); }
            set { WriteProperty(() => this.ConnFailEnabled, value); }
        }
    }
}

/*
 * Diagnostic settings class marked ValueDoNotDisplay that holds one watchdog flag, stored through
 * the inherited ReadProperty and WriteProperty calls keyed by a property lambda.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    [ValueDoNotDisplay]
    public class DiagnosticHiddenConfig : BaseConfig
    {
        public virtual bool MacbWatchdogEnabled 
        {
            get { return (bool)ReadProperty(() => this.MacbWatchdogEnabled); }
            set { WriteProperty(() => this.MacbWatchdogEnabled, value); }
        }

    }

}

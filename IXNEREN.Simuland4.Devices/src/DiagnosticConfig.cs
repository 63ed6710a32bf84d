/*
 * Subclass of the hidden diagnostic settings that re-declares the watchdog flag, with the same
 * accessors but without the ValueDoNotDisplay attribute.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class DiagnosticConfig : DiagnosticHiddenConfig
    {
        public override bool MacbWatchdogEnabled
        {
            get { return (bool)ReadProperty(() => this.MacbWatchdogEnabled); }
            set { WriteProperty(() => this.MacbWatchdogEnabled, value); }
        }
    }

}

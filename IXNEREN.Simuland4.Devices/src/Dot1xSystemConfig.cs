/*
 * Adds one on/off flag for system-wide 802.1X, stored through the inherited ReadProperty and
 * WriteProperty calls keyed by a lambda.
 */
using System.Linq.Expressions;
using System;

namespace IXNEREN.Simuland4.Devices
{
    public class Dot1xSystemConfig : Dot1xBaseConfig
    {
        [TextWarningTranslateKey("Dot1xSystem_Enabled_warning")]
        [Order(10)]
        public bool Enabled
        {
            get { return (Boolean)ReadProperty(() => this.Enabled); }
            set { WriteProperty(() => this.Enabled, value); }
        }

    }
}

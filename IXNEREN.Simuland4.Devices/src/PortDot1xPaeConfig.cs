/*
 * Same layout as the 6S variant but with the Dot1xPortPaeMode enum. The mode round-trips through
 * ReadProperty and WriteProperty, while Initialize and Reauthenticate only write.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class PortDot1xPaeConfig : PortDot1xBaseConfig
    {

        [Order(10)]
        public Dot1xPortPaeMode PortMode
        {
            get { return (Dot1xPortPaeMode)ReadProperty(() => this.PortMode); }
            set { WriteProperty(() => this.PortMode, value); }
        }

        [Order(20)]
        [ValueDoNotDisplay]
        [ValueButton(ValueButtonEnum.PortDot1xPaeConfig_Initialize)]
        public bool Initialize
        {
            get { return false; }
            set { WriteProperty(() => this.Initialize, value); }
        }

        /// <summary>
        /// As with Initialize, the getter is fixed at false, and only the setter reaches
        /// WriteProperty.
        /// </summary>
        [Order(30)]
        [ValueDoNotDisplay]
        [ValueButton(ValueButtonEnum.PortDot1xPaeConfig_Reauthenticate)]
        public bool Reauthenticate
        {
            get { return false; }
            set { WriteProperty(() => this.Reauthenticate, value); }
        }



    }
}

/*
 * Port 802.1X PAE settings with a mode and two hidden button actions. The mode round-trips through
 * ReadProperty and WriteProperty, while the two actions only write.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class PortDot1xPae6SConfig : PortDot1xBaseConfig
    {

        [Order(10)]
        public Dot1xPortPaeMode6S PortMode
        {
            get { return (Dot1xPortPaeMode6S)ReadProperty(() => this.PortMode); }
            set { WriteProperty(() => this.PortMode, value); }
        }

        /// <summary>
        /// The getter always returns false, so reading never shows a written true; each set still
        /// passes the value to WriteProperty, so the property acts as a write-only action.
        /// </summary>
        [Order(20)]
        [ValueDoNotDisplay]
        [ValueButton(ValueButtonEnum.PortDot1xPaeConfig_Initialize)]
        public bool Initialize
        {
            get { return false; }
            set { WriteProperty(() => this.Initialize, value); }
        }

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

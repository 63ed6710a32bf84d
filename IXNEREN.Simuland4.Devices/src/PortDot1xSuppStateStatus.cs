/*
 * Dot1x port states under the same three names as PortDot1xStateStatus; only PortAuth shares its
 * enum, so BackendAuth and PaeState values cannot be copied between the two classes.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PortDot1xSuppStateStatus : PortDot1xBaseStatus
    {

        public Dot1xBackendSuppState BackendAuth { get { return (Dot1xBackendSuppState)ReadProperty(() => BackendAuth); } set { WriteProperty(() => BackendAuth, value); } }
        public Dot1xSuppPaeState PaeState { get { return (Dot1xSuppPaeState)ReadProperty(() => PaeState); } set { WriteProperty(() => PaeState, value); } }
        public Dot1xPortMode PortAuth { get { return (Dot1xPortMode)ReadProperty(() => PortAuth); } set { WriteProperty(() => PortAuth, value); } }


    }
}

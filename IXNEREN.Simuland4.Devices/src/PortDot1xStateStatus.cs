/*
 * Current Dot1x port states as three enums. PortDot1xSuppStateStatus reuses these property names
 * and Dot1xPortMode, but types BackendAuth and PaeState with its own enums.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PortDot1xStateStatus : PortDot1xBaseStatus
    {

        public Dot1xBackendAuthState BackendAuth { get { return (Dot1xBackendAuthState)ReadProperty(() => BackendAuth); } set { WriteProperty(() => BackendAuth, value); } }
        public Dot1xPaeState PaeState { get { return (Dot1xPaeState)ReadProperty(() => PaeState); } set { WriteProperty(() => PaeState, value); } }
        public Dot1xPortMode PortAuth { get { return (Dot1xPortMode)ReadProperty(() => PortAuth); } set { WriteProperty(() => PortAuth, value); } }


    }
}

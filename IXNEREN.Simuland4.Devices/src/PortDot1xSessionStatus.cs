/*
 * Dot1x port session details. Username may read back null, since a reference cast passes null,
 * whereas the int and enum getters throw on null.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PortDot1xSessionStatus : PortDot1xBaseStatus
    {


        public int Duration { get { return (int)ReadProperty(() => Duration); } set { WriteProperty(() => Duration, value); } }
        public Dot1xTerminateCause TerminateCause { get { return (Dot1xTerminateCause)ReadProperty(() => TerminateCause); } set { WriteProperty(() => TerminateCause, value); } }
        public string Username { get { return (string)ReadProperty(() => Username); } set { WriteProperty(() => Username, value); } }

    }
}

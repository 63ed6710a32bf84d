/*
 * Forwards its constructors only, so it builds exactly the same configuration as
 * DeviceLanIF02Mini.
 */
namespace IXNEREN.Simuland4.Devices
{

	public class DeviceLanIF02GMini : DeviceLanIF02Mini
    {
        public DeviceLanIF02GMini()                : base(){}
        public DeviceLanIF02GMini(int v)           : base(v){}
        public DeviceLanIF02GMini(int v, string con) : base(v, con) { }
        public DeviceLanIF02GMini(int v, Connection con) : base(v, con) { }
    }
}

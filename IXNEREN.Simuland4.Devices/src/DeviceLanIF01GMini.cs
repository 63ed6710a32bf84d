/*
 * Forwards its constructors only, so it builds exactly the same configuration as
 * DeviceLanIF01Mini.
 */
namespace IXNEREN.Simuland4.Devices
{

	public class DeviceLanIF01GMini : DeviceLanIF01Mini
    {
        public DeviceLanIF01GMini()                : base(){}
        public DeviceLanIF01GMini(int v)           : base(v){}
        public DeviceLanIF01GMini(int v, string con) : base(v, con) { }
        public DeviceLanIF01GMini(int v, Connection con) : base(v, con) { }
    }
}

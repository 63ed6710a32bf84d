/*
 * A BadConSnmpException subtype whose two constructors pass an optional message to the base.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class BadConSnmp3Exception:BadConSnmpException
    {
        public BadConSnmp3Exception() : base() { }
        public BadConSnmp3Exception(string message) : base(message) { }
    }
}

/*
 * An empty exception type, so catching BadConSnmpException also catches it.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class BadConSnmp2Exception : BadConSnmpException
    {
    }
}

/*
 * An empty exception that derives from BadPasswordException, so catching that base type also
 * catches it.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class AlreadyExistSnmp2Exception : BadPasswordException
    {
    }
}

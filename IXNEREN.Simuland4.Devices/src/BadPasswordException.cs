/*
 * Defines an empty password exception base, with empty Snmp2 and Snmp3 subtypes that can be caught
 * separately.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    public class BadPasswordException : System.Exception
    {
    }

    public class BadPasswordSnmp2Exception : BadPasswordException
    {
    }

    public class BadPasswordSnmp3Exception : BadPasswordException
    {
    }
}

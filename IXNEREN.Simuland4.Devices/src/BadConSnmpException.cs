/*
 * Defines the base SNMP connection exception with an optional message, and an empty Mib subtype
 * derived from it.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    public class BadConSnmpException : System.Exception
    {
        public BadConSnmpException() : base() { }
        public BadConSnmpException(string message) : base(message) { }
    }

    public class BadConSnmpMibException : BadConSnmpException
    {
    }
}

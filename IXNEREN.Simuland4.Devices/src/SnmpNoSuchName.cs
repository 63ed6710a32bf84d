/*
 * An empty exception class, internal because it has no access modifier.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    class SnmpNoSuchName : System.Exception
    {
    }
}

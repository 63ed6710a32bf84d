using System;
using IXNEREN.Share;
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Projects.Converters
{
  internal static class SnmpConvertor
  {
    /// <summary>
    /// Only the two SNMP versions map across; every other E_Protocol value becomes
    /// DevProtocol.Pgm.
    /// </summary>
    internal static DevProtocol Convert(E_Protocol value)
    {
      switch (value)
      {
        case E_Protocol.Snmp2:
          return DevProtocol.Snmpv2c;

        case E_Protocol.Snmp3:
          return DevProtocol.Snmpv3;
      }

      return DevProtocol.Pgm;
    }

    /// <summary>
    /// This is not the inverse of the other Convert: Pgm maps to E_Protocol.Pgm, and any other
    /// unlisted value falls back to default(E_Protocol), the member whose value is zero.
    /// </summary>
    internal static E_Protocol Convert(DevProtocol value)
    {
      switch (value)
      {
        case DevProtocol.Pgm:
          return E_Protocol.Pgm;

        case DevProtocol.Snmpv2c:
          return E_Protocol.Snmp2;

        case DevProtocol.Snmpv3:
          return E_Protocol.Snmp3;
      }

      return default(E_Protocol);
    }
  }
}

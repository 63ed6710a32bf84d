using System;
using IXNEREN.Share;
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Projects.Converters
{
  internal static class SnmpConvertor
  {
    /// <summary>
    /// Only the two SNMP versions map across; every other E_Protocol value, TELNET included,
    /// becomes DevProtocol.Unknow.
    /// </summary>
    internal static DevProtocol Convert(E_Protocol value)
    {
      switch (value)
      {
        case E_Protocol.SNMP_v1:
          return DevProtocol.SNMPv1;

        case E_Protocol.SNMP_v2c:
          return DevProtocol.SNMPv2c;
      }

      return DevProtocol.Unknow;
    }

    /// <summary>
    /// This is not the inverse of the other Convert. Unknow maps to TELNET, and any other unlisted
    /// value falls back to default(E_Protocol), the member whose value is zero.
    /// </summary>
    internal static E_Protocol Convert(DevProtocol value)
    {
      switch (value)
      {
        case DevProtocol.Unknow:
          return E_Protocol.TELNET;

        case DevProtocol.SNMPv1:
          return E_Protocol.SNMP_v1;

        case DevProtocol.SNMPv2c:
          return E_Protocol.SNMP_v2c;
      }

      return default(E_Protocol);
    }
  }
}

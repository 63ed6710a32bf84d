using System;
using IXNEREN.Share;
using IXNEREN.Simuland4.SnmpSharpNet;

namespace IXNEREN.Devices.Convertors
{
    /// <summary>
    /// Maps the SNMPv3 protocols of the settings to those of the SNMP engine, member by name; a
    /// protocol the engine lacks throws NotSupportedException.
    /// </summary>
    public static class E_Protocol_Converter
    {
        public static AuthenticationDigests To(Snmp3AuthProtocols protocol)
        {
            if (Enum.TryParse(protocol.ToString(), out AuthenticationDigests digest))
                return digest;
            throw new NotSupportedException(protocol.ToString());
        }

        public static PrivacyProtocols To(Snmp3PrivProtocols protocol)
        {
            if (Enum.TryParse(protocol.ToString(), out PrivacyProtocols privacy))
                return privacy;
            throw new NotSupportedException(protocol.ToString());
        }
    }
}

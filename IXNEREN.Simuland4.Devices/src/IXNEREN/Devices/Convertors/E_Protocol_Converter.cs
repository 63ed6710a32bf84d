using System;
using IXNEREN.Share;
using IXNEREN.Simuland4.SnmpSharpNet;

namespace IXNEREN.Devices.Convertors
{
    /// <summary>
    /// Maps the SNMPv3 protocols of the settings to those of the SNMP engine, member by name;
    /// AES192c and AES256c are the engine's AES192 and AES256, whose key extension is theirs. A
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
            if (protocol == Snmp3PrivProtocols.AES192c)
                return PrivacyProtocols.AES192;
            if (protocol == Snmp3PrivProtocols.AES256c)
                return PrivacyProtocols.AES256;
            if (Enum.TryParse(protocol.ToString(), out PrivacyProtocols privacy))
                return privacy;
            throw new NotSupportedException(protocol.ToString());
        }
    }
}

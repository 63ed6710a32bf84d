namespace IXNEREN.Simuland4.SnmpSharpNet;

/// <summary>
/// BER tags of SMI values, as compared with AsnType.Type.
/// </summary>
public static class SnmpConstants
{
    public const byte SMI_STRING = (byte)SMIDataTypeCode.OctetString;
    public const byte SMI_IPADDRESS = (byte)SMIDataTypeCode.IPAddress;
    public const byte SMI_NOSUCHOBJECT = (byte)SMIDataTypeCode.NoSuchObject;
    public const byte SMI_NOSUCHINSTANCE = (byte)SMIDataTypeCode.NoSuchInstance;
    public const byte SMI_ENDOFMIBVIEW = (byte)SMIDataTypeCode.EndOfMibView;
}

/*
 * Stores an IPv4 address as four bytes. It is built from dotted text or decoded from BER, and
 * written back out as a BER element or as dotted text.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace IXNEREN.Simuland4.SnmpSharpNet;

/// <summary>
/// SMI IpAddress: four bytes of an IPv4 address.
/// </summary>
[Serializable]
public class IpAddress : AsnType
{
    private byte[] _data = new byte[4];

    public IpAddress()
    {
        Type = (byte)SMIDataTypeCode.IPAddress;
    }

    /// <summary>
    /// value is a dotted IPv4 address such as "192.168.0.1".
    /// </summary>
    public IpAddress(string value) : this()
    {
        // IPAddress.Parse throws FormatException on text that is not an address; an IPv6 address
        // parses but is rejected below.
        IPAddress address = IPAddress.Parse(value);
        if (address.AddressFamily != AddressFamily.InterNetwork)
            throw new System.ArgumentException("Not an IPv4 address: " + value, nameof(value));
        _data = address.GetAddressBytes();
    }

    public override void encode(MutableByte buffer)
    {
        BuildElement(buffer, Type, _data);
    }

    public override int decode(byte[] buffer, int offset)
    {
        int length = DecodeHeader(buffer, ref offset);
        if (length != 4)
            throw new SnmpException(SnmpException.DecodingError, "IpAddress of " + length + " bytes");
        // A fresh array is filled, so the packet buffer is not shared with this value.
        _data = new byte[4];
        System.Array.Copy(buffer, offset, _data, 0, 4);
        return offset + 4;
    }

    public override object Clone()
    {
        // The byte array is cloned, so the copy and the original can change independently.
        return new IpAddress { _data = (byte[])_data.Clone() };
    }

    public override string ToString()
    {
        return new IPAddress(_data).ToString();
    }
}

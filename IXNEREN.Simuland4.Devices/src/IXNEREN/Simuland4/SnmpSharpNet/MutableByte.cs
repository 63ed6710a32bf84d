using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.SnmpSharpNet;

/// <summary>
/// Growable byte buffer that BER encoding appends to.
/// </summary>
public class MutableByte
{
    private readonly List<byte> _data = new List<byte>();

    /// <summary>
    /// Number of bytes in the buffer.
    /// </summary>
    public int Length => _data.Count;

    /// <summary>
    /// Copy of the buffer contents.
    /// </summary>
    public byte[] Value => _data.ToArray();

    internal void Append(byte value)
    {
        _data.Add(value);
    }

    internal void Append(byte[] value)
    {
        _data.AddRange(value);
    }
}

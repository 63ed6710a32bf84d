using System;

namespace IXNEREN.Simuland4.SnmpSharpNet;

/// <summary>
/// SMI Counter32: an unsigned 32-bit counter that wraps to zero.
/// </summary>
[Serializable]
public class Counter32 : UInteger32
{
    public Counter32() : base((byte)SMIDataTypeCode.Counter32)
    {
    }

    public override object Clone()
    {
        return new Counter32 { Value = Value };
    }
}

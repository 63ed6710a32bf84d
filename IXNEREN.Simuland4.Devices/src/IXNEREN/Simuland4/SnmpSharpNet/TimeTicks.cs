using System;

namespace IXNEREN.Simuland4.SnmpSharpNet;

/// <summary>
/// SMI TimeTicks: time in hundredths of a second.
/// </summary>
[Serializable]
public class TimeTicks : UInteger32
{
    public TimeTicks() : base((byte)SMIDataTypeCode.TimeTicks)
    {
    }

    /// <summary>
    /// The value in milliseconds (ten per tick).
    /// </summary>
    public long Milliseconds => Value * 10L;

    public override object Clone()
    {
        return new TimeTicks { Value = Value };
    }
}

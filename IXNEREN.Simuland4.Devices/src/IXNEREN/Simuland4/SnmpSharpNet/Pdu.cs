namespace IXNEREN.Simuland4.SnmpSharpNet;

/// <summary>
/// SNMP protocol data unit: type, request id, error status and index (for GetBulk the
/// non-repeaters and max-repetitions in their places) and the varbind list.
/// </summary>
public class Pdu
{
    public Pdu() : this(PduType.Get)
    {
    }

    public Pdu(PduType type)
    {
        Type = type;
        VbList = new VbCollection();
    }

    public PduType Type { get; set; }

    /// <summary>
    /// Set anew by UdpTarget for every request; a response carries the id of its request.
    /// </summary>
    public int RequestId { get; set; }

    /// <summary>
    /// 0 when the agent reported no error, else the RFC 3416 error-status.
    /// </summary>
    public int ErrorStatus { get; set; }

    /// <summary>
    /// Position, counted from 1, of the varbind that caused ErrorStatus.
    /// </summary>
    public int ErrorIndex { get; set; }

    /// <summary>
    /// GetBulk: number of leading varbinds fetched once.
    /// </summary>
    public int NonRepeaters { get; set; }

    /// <summary>
    /// GetBulk: number of successors fetched for each of the other varbinds.
    /// </summary>
    public int MaxRepetitions { get; set; }

    public VbCollection VbList { get; private set; }

    public int VbCount => VbList.Count;

    /// <summary>
    /// Replaces the varbinds with those of list (the same Vb objects).
    /// </summary>
    public void SetVbList(VbCollection list)
    {
        VbList.Clear();
        foreach (Vb vb in list)
            VbList.Add(vb);
    }

    internal void encode(MutableByte buffer)
    {
        bool bulk = Type == PduType.GetBulk;
        var content = new MutableByte();
        new Integer32(RequestId).encode(content);
        new Integer32(bulk ? NonRepeaters : ErrorStatus).encode(content);
        new Integer32(bulk ? MaxRepetitions : ErrorIndex).encode(content);
        VbList.encode(content);
        AsnType.BuildElement(buffer, (byte)Type, content.Value);
    }

    internal int decode(byte[] buffer, int offset)
    {
        Type = (PduType)AsnType.ParseHeader(buffer, ref offset, out int length);
        int end = offset + length;
        if (Type < PduType.Get || Type > PduType.Report || Type == PduType.Trap)
            throw new SnmpException(SnmpException.DecodingError, string.Format("Unsupported PDU type 0x{0:x2}", (byte)Type));
        var field = new Integer32();
        offset = field.decode(buffer, offset);
        RequestId = field.Value;
        offset = field.decode(buffer, offset);
        int first = field.Value;
        offset = field.decode(buffer, offset);
        if (Type == PduType.GetBulk)
        {
            NonRepeaters = first;
            MaxRepetitions = field.Value;
        }
        else
        {
            ErrorStatus = first;
            ErrorIndex = field.Value;
        }
        offset = VbList.decode(buffer, offset);
        if (offset != end)
            throw new SnmpException(SnmpException.DecodingError, "PDU length mismatch");
        return end;
    }
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Simuland4.SnmpSharpNet;

/// <summary>
/// Ordered list of variable bindings, encoded as a SEQUENCE of Vb. Added Vb objects are kept as
/// they are, not copied.
/// </summary>
[Serializable]
public class VbCollection : AsnType, IEnumerable<Vb>
{
    private readonly List<Vb> _vbs = new List<Vb>();

    public VbCollection()
    {
        Type = (byte)SMIDataTypeCode.Sequence;
    }

    /// <summary>
    /// One Vb with a Null value for each OID in dotted form.
    /// </summary>
    public VbCollection(IEnumerable<string> oids) : this()
    {
        foreach (string oid in oids)
            Add(oid);
    }

    public int Count => _vbs.Count;

    public Vb this[int index] => _vbs[index];

    /// <summary>
    /// The first Vb with this OID, or null.
    /// </summary>
    public Vb this[string oid]
    {
        get
        {
            var key = new Oid(oid);
            return _vbs.FirstOrDefault(vb => vb.Oid == key);
        }
    }

    public void Add(Vb vb)
    {
        _vbs.Add(vb);
    }

    public void Add(Oid oid)
    {
        Add(new Vb(oid));
    }

    public void Add(string oid)
    {
        Add(new Vb(oid));
    }

    public void Add(Oid oid, AsnType value)
    {
        Add(new Vb(oid, value));
    }

    public void Clear()
    {
        _vbs.Clear();
    }

    public bool ContainsOid(Oid oid)
    {
        return _vbs.Any(vb => vb.Oid == oid);
    }

    public IEnumerator<Vb> GetEnumerator()
    {
        return _vbs.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    public override void encode(MutableByte buffer)
    {
        var content = new MutableByte();
        foreach (Vb vb in _vbs)
            vb.encode(content);
        BuildElement(buffer, Type, content.Value);
    }

    public override int decode(byte[] buffer, int offset)
    {
        int length = DecodeHeader(buffer, ref offset);
        int end = offset + length;
        _vbs.Clear();
        while (offset < end)
        {
            var vb = new Vb();
            offset = vb.decode(buffer, offset);
            _vbs.Add(vb);
        }
        if (offset != end)
            throw new SnmpException(SnmpException.DecodingError, "Varbind list length mismatch");
        return end;
    }

    /// <summary>
    /// Deep copy: every Vb is cloned.
    /// </summary>
    public override object Clone()
    {
        var copy = new VbCollection();
        foreach (Vb vb in _vbs)
            copy.Add((Vb)vb.Clone());
        return copy;
    }
}

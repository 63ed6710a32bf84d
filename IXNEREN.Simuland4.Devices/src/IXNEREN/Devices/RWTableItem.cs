/*
 * Table-shaped item whose rows are entries of type T, each with its own column items. UpdateData
 * handles one OID/value pair at a time. It finds the entry whose indexes match the OID, or creates
 * one from the OID, and sets the value on the column whose OID combined with the entry's indexes
 * equals the incoming OID. The single Value and Exception inherited from RWItem throw here.
 */
#region using
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using IXNEREN.Simuland4.SnmpSharpNet;
using IXNEREN.Simuland4.Devices;
#endregion

namespace IXNEREN.Devices
{
  public abstract class RWTableItem : RWItem, IEnumerable
  {
    protected IList _rows;
    public abstract void UpdateData(Oid oid, AsnType value);
    /// <summary>
    /// Passes each pair, for example from a walk result, to the per-OID overload in dictionary
    /// order.
    /// </summary>
    public void UpdateData(Dictionary<Oid, AsnType> data)
    {
      var T = this.GetType().GetGenericTypeDefinition();
      foreach (var keyValue in data)
      {
        UpdateData(keyValue.Key, keyValue.Value);
      }
    }
    public abstract IEnumerator GetEnumerator();
  }

  public class RWTableItem<T> : RWTableItem  where T : EntryConfigNewItem
  {
    #region Ctor

    public RWTableItem()
    {
      _entryTemplate = (T) Activator.CreateInstance(typeof (T));
      _rows = new List<T>();
    }

    #endregion

    #region Methods
    public override void UpdateData(Oid oid, AsnType value)
    {
      T entry = Find(oid.ToArray());
      // An OID that no existing entry claims and that SetIndexes rejects, or throws on, is
      // dropped; an exception first breaks into an attached debugger.
      if (entry == null)
      {
        entry = NewEntry(oid);
        if (entry == null)
          return;
        _entries.Add(entry);
      }
      uint[] indexes = entry.GetIndexes().ToArray();
      foreach (RWItem RWItem in entry.Columns)
      {
        // If no column matches, the value is ignored, though a newly created entry stays in the
        // list.
        if (RWItem.Oid + indexes == oid)
          RWItem.Value = value;
      }
      
    }

    public Type GetRWTableItemType()
    {
      return typeof (T);
    }
    #endregion
    #region Enumerable
    public override IEnumerator GetEnumerator()
    {
      return _entries.GetEnumerator();
    }
    #endregion

    #region unsupport

    public override Exception Exception
    {
      get { throw new NotImplementedException(); }
      set { throw new NotImplementedException(); }
    }

    public override object Value
    {
      get { throw new NotImplementedException(); }
      set { throw new NotImplementedException(); }
    }
    #endregion

    #region Private

    #region Fields
    private T _entryTemplate;
    private List<T> _entries = new List<T>();
    #endregion

    #region Methods

    private T Find(uint[] indexes)
    {
      foreach (var entry in _entries)
      {
        if (entry.ContainRWItem(indexes))
        {
          return entry;
        }
      }
      
      return null;
    }

    static private T NewEntry(Oid oid)
    {
      T entry;
      entry = (T)Activator.CreateInstance(typeof(T));
      try
      {
        if (entry.SetIndexes(oid))
          return entry;
      }
      catch (Exception)
      {
        if (System.Diagnostics.Debugger.IsAttached)
          System.Diagnostics.Debugger.Break();
      }
      return null;
    } 
    #endregion
    #endregion
  }
}

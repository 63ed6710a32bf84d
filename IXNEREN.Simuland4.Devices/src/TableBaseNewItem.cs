/*
 * Base types for table configurations, with entries collected in a list held by the generic
 * subclass.
 */
using System.Collections.Generic;
using IXNEREN.Simuland4.SnmpSharpNet;

namespace IXNEREN.Simuland4.Devices
{
    public abstract class TableBaseNewItem : BaseNewConfig
    {
        public abstract void Add<T>(T item);

        public Oid Oid { get; set; }
    }

    public abstract class TableBaseNewItem<T> : TableBaseNewItem
        where T : EntryConfigNewItem
    {
        protected List<T> _entryList = new List<T>();

        /// <summary>
        /// This Add(T) does not override the abstract Add&lt;T&gt;, so concrete subclasses must
        /// still implement that method.
        /// </summary>
        public void Add(T item)
        {
            _entryList.Add(item);
        }
    }

}

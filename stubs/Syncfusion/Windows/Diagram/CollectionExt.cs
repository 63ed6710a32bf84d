// Stand-in for the Syncfusion WPF diagram library: the observable collection the diagram uses for
// nodes, connectors, ports, edges and neighbours.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Syncfusion.Windows.Diagram
{
    public class CollectionExt : ObservableCollection<object>
    {
        /// <summary>Raised by Clear with the items it took out (Clear itself reports only a Reset).</summary>
        internal event Action<IList<object>> Cleared;

        protected override void ClearItems()
        {
            var old = this.ToList();
            base.ClearItems();
            Cleared?.Invoke(old);
        }

        internal void AddOnce(object item)
        {
            if (item != null && !Contains(item)) Add(item);
        }
    }
}

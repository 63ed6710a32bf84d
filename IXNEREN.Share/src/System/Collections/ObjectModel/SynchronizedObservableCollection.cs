using System.Threading;

namespace System.Collections.ObjectModel
{
    /// <summary>
    /// An ObservableCollection that any thread may change: each change runs under one lock and on
    /// the thread that created the collection (its SynchronizationContext, e.g. the UI thread), so
    /// CollectionChanged reaches bound views there.
    /// </summary>
    public class SynchronizedObservableCollection<T> : ObservableCollection<T>
    {
        private readonly SynchronizationContext _context = SynchronizationContext.Current;
        private readonly object _lock = new object();

        private void Change(Action change)
        {
            if (_context == null || SynchronizationContext.Current == _context)
            {
                lock (_lock) change();
            }
            else
            {
                _context.Send(_ => { lock (_lock) change(); }, null);
            }
        }

        protected override void InsertItem(int index, T item) => Change(() => base.InsertItem(index, item));
        protected override void RemoveItem(int index) => Change(() => base.RemoveItem(index));
        protected override void SetItem(int index, T item) => Change(() => base.SetItem(index, item));
        protected override void MoveItem(int oldIndex, int newIndex) => Change(() => base.MoveItem(oldIndex, newIndex));
        protected override void ClearItems() => Change(() => base.ClearItems());
    }
}

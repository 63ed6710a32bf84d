/*
 * Dictionary that raises CollectionChanged for the changes made through its own members. These
 * members hide Dictionary's rather than override them, so calls made through a Dictionary or
 * IDictionary reference run the base methods and raise nothing. The indexer reports Replace with
 * the new and old pairs, or falls back to Add. Remove reports the removed pair, and Clear reports
 * Reset.
 */
using System.Collections.Generic;
using System.Collections.Specialized;

namespace TopologyGraphic
{
    /// <summary>
    /// Dictionary that reports each change as a collection change; the items reported are the
    /// KeyValuePair entries added, replaced or removed.
    /// </summary>
    public class ObservableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, INotifyCollectionChanged
    {
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public new TValue this[TKey key]
        {
            get => base[key];
            set
            {
                // TryGetValue decides between replace and insert. For key k holding 1, setting 2
                // reports (k, 2) as the new item and (k, 1) as the old one.
                if (TryGetValue(key, out TValue old))
                {
                    base[key] = value;
                    CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace,
                        new KeyValuePair<TKey, TValue>(key, value), new KeyValuePair<TKey, TValue>(key, old)));
                }
                else
                    Add(key, value);
            }
        }

        public new void Add(TKey key, TValue value)
        {
            // base.Add throws on a duplicate key before any event is raised, so listeners only see
            // entries that were stored.
            base.Add(key, value);
            CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, new KeyValuePair<TKey, TValue>(key, value)));
        }

        /// <summary>
        /// Sets every entry, each reported on its own.
        /// </summary>
        public void AddRange(IEnumerable<KeyValuePair<TKey, TValue>> items)
        {
            // Because each item goes through the indexer, a key repeated in items replaces the
            // earlier value with a Replace event instead of throwing.
            foreach (var item in items)
                this[item.Key] = item.Value;
        }

        public new bool Remove(TKey key)
        {
            // A missing key returns false and raises nothing.
            if (!TryGetValue(key, out TValue value))
                return false;
            base.Remove(key);
            CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, new KeyValuePair<TKey, TValue>(key, value)));
            return true;
        }

        public new void Clear()
        {
            base.Clear();
            // Reset carries no items, so listeners have to read the dictionary again.
            CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}

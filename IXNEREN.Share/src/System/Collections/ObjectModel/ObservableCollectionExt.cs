/*
 * An observable collection that hooks each item's PropertyChanged when the item is added and
 * unhooks it when the item is removed or replaced. Every item change is re-raised as the
 * collection's own ItemPropertyChanged, with the changed item attached. ClearItems unhooks all
 * items before clearing, because the Reset notification that clearing raises lists no old items.
 */
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace System.Collections.ObjectModel
{
    public class ObservableCollectionExt<T> : ObservableCollection<T> where T : class, INotifyPropertyChanged
    {
        public ObservableCollectionExt()
        {
            CollectionChanged += new NotifyCollectionChangedEventHandler(ObservableCollectionExt_CollectionChanged);
        }

        private void ObservableCollectionExt_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                // Only the first entry in NewItems or OldItems is handled; the base class reports
                // one item per Add, Remove or Replace. A Move needs no change, since the item
                // stays in the collection.
                case NotifyCollectionChangedAction.Add:
                    (e.NewItems[0] as T).PropertyChanged += new PropertyChangedEventHandler(ObservableCollectionExt_ItemPropertyChanged);
                    break;

                case NotifyCollectionChangedAction.Remove:
                    (e.OldItems[0] as T).PropertyChanged -= new PropertyChangedEventHandler(ObservableCollectionExt_ItemPropertyChanged);
                    break;

                case NotifyCollectionChangedAction.Replace:
                    (e.OldItems[0] as T).PropertyChanged -= new PropertyChangedEventHandler(ObservableCollectionExt_ItemPropertyChanged);
                    (e.NewItems[0] as T).PropertyChanged += new PropertyChangedEventHandler(ObservableCollectionExt_ItemPropertyChanged);
                    break;
            }
        }

        protected override void ClearItems()
        {
            foreach (T item in this)
            {
                item.PropertyChanged -= new PropertyChangedEventHandler(ObservableCollectionExt_ItemPropertyChanged);
            }
            base.ClearItems();
        }

        private void ObservableCollectionExt_ItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The original sender is kept in Item, while the collection itself becomes the event's
            // sender.
            OnItemPropertyChanged(this, new ItemPropertyChangedEventArgs(sender, e.PropertyName));
        }

        protected void OnItemPropertyChanged(object sender, ItemPropertyChangedEventArgs e)
        {
            ItemPropertyChanged?.Invoke(this, e);
        }

        public virtual event NotifyItemPropertyChangedEventHandler ItemPropertyChanged;
    }
}

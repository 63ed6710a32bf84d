using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using ShareIxneren.Interfaces;

namespace ShareIxneren.Collections
{
    /// <summary>
    /// Observable collection that refuses any item whose Id is already present. When IdWriteEnabled
    /// is on, it gives each accepted item the next number from IdLast.
    /// </summary>
    public class ListId<T> : ObservableCollection<T> where T:IId
    {
        public ListId()
            : this(false)
        { }

        /// <summary>
        /// Starts at -1 so the first Id handed out is 0.
        /// </summary>
        public Int32 IdLast = -1;

        public ListId(bool idWriteEnabled)
        {
            IdWriteEnabled = idWriteEnabled;
        }

        public bool IdWriteEnabled { get; set; }

        public T ElementAtId(Int32 Id)
        {
            return this.FirstOrDefault(x => x.Id.Equals(Id));
        }

        public new bool Add(T item)
        {
            // The duplicate check uses the item's incoming Id, before any renumbering.
            if (this.Any(x => x.Id.Equals(item.Id)))
                {
                return false;
                }
            if (IdWriteEnabled)
            {
                item.Id = ++IdLast;
                base.Add(item);
            }
            else { 
                    base.Add(item); 
                 }
            return true;
        }

        public void AddRange(IEnumerable<T> itemsCollection)
        {
            foreach (var item in itemsCollection)
            {
                this.Add(item);
            }
        }

        public new void Clear()
        {
            // Removes items one at a time, so each raises its own Remove notification; IdLast is
            // not reset.
            foreach(var item in this.ToArray())
            {
                this.Remove(item);
            }
        }
        public void Empty()
        {
            // Clears in one step with a single Reset notification.
            base.Clear();
        }
    }
}

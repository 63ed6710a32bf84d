/*
 * Keeps a typed list on top of CollectionBase that raises ItemAdded and ItemRemoved once each
 * insert or removal has finished, and gives its Project to items that implement IProject. Add sets
 * an item's Project before storing it, and setting Project on the collection pushes the new value
 * to every item already held.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;


namespace IXNEREN.Simuland4.Devices
{
    public class CollectionBaseEvent<T> : CollectionBase, IProject
    {
        

		[XmlIgnore]
        [Browsable(false)]
        private Project _project;
	    /// <summary>
        /// Custom Add method of <typeparamref name="T"/> type object.
        /// </summary>
        /// <param name="item"> of <typeparamref name="T"/> type</param>
        public void Add(T item)
        {
            // The Project is set before List.Add, so ItemAdded handlers already see it; items
            // placed through the indexer setter never get it.
            if (item is IProject)
            {              
                (item as IProject).Project = this.Project;
            }

            List.Add(item);
        }

        /// <summary>
        /// Custom Remove method of <typeparamref name="T"/> type object.
        /// </summary>
        /// <param name="item"> of <typeparamref name="T"/> type</param>
        public void Remove(T item)
        {
            // CollectionBase throws ArgumentException when the item is not in the list; a
            // successful removal raises ItemRemoved through OnRemoveComplete.
            List.Remove(item);
        }

        /// <summary>
        /// Removes only items whose runtime type is exactly T0, so subclasses of T0 stay. Walking
        /// from the end means RemoveAt shifts only items already checked, and each removal raises
        /// ItemRemoved.
        /// </summary>
        public void Remove<T0>()
        {
            // Remove items backwards
            for (int i = List.Count - 1; i >= 0; i--)
            {
                object item = List[i];

                if (item != null)
                {
                    if (typeof(T0) == item.GetType())
                    {
                        List.RemoveAt(i);
                    }
                }
            }
        }

        public T this[int index]
        {
            get
            {
                return ((T)(List[index]));
            }

            set
            {
                // Replacing an item runs CollectionBase's set hooks rather than the insert or
                // remove hooks, so neither event fires and no Project is assigned.
                List[index] = value;
            }
        }

        public event EventHandler<ItemEventArg<T>> ItemAdded;
        public event EventHandler<ItemEventArg<T>> ItemRemoved;

        protected override void OnRemoveComplete(int index, object value)
        {
            base.OnRemoveComplete(index, value);

            if (this.ItemRemoved != null)
                this.ItemRemoved(this, new ItemEventArg<T>((T)value, index));
        }      

        protected override void OnInsertComplete(int index, object value)
        {
            base.OnInsertComplete(index, value);

            if (this.ItemAdded != null)
                this.ItemAdded(this, new ItemEventArg<T>((T)value, index));
        }

        public int IndexOf(T q)
        {
            return(List.IndexOf(q));
        }
		#region IProject Members

		public Project Project
		{
			get
			{
				return _project;
			}
			set
			{
				_project = value;

                foreach (object item in this)
                {
                    if (item is IProject)
                    {
                        (item as IProject).Project = this.Project;
                    }
                }
			}
		}
		#endregion
	}	
}

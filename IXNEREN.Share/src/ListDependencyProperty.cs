/*
 * List of dependency properties whose indexer fills missing or null slots on demand, through a
 * callback the owner supplies.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace IXNEREN.Share
{
    public class ListDependencyProperty : List<DependencyProperty>
    {
        public delegate DependencyProperty CreateNewItemHandler(int index);

        public event CreateNewItemHandler CreateDefaultItemCallback;

        public ListDependencyProperty()
        {
        }

        protected DependencyProperty CreateDefaultItem(int index)
        {
            var handler = CreateDefaultItemCallback;
            if (handler != null)
                return handler(index);

            return null;
        }

        /// <summary>
        /// Hides List's indexer, so the lazy filling happens only when accessed through this type,
        /// not through List or IList references. A null or out-of-range slot asks the callback; if
        /// it returns null, or there is no handler, the slot stays as it was.
        /// </summary>
        public new DependencyProperty this[int index]
        {
            get
            {
                if (this.ElementAtOrDefault(index) == null)
                {
                    DependencyProperty item;
                    if ((item = CreateDefaultItem(index)) != null)
                    {
                        if (index < Count)
                        {
                            base[index] = item;
                        }
                        else
                        {
                            // Pads with nulls up to index before appending. With Count 2, reading
                            // [4] adds null at 2 and 3, then the new item at 4.
                            while (Count < index)
                                Add(null);
                            Add(item);
                        }
                    }
                }

                // Reading past the end when no item was created throws from ElementAt.
                return this.ElementAt(index);
            }
            // The setter replaces the slot at index, or appends past the end.
            set
            {
                // Appending ignores index: setting [5] on a list of two stores the value at
                // position 2.
                if (index < Count)
                    base[index] = value;
                else
                    Add(value);
            }
        }
    }
}

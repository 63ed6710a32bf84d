using System;
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// This class is usefull for events with some item being passed (TwoState,MultiStates,Level)
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ItemEventArg<T> : EventArgs
    {
        /// <summary>
        /// Index -1 marks an event that carries no index.
        /// </summary>
        public ItemEventArg(T item)
        {
            Item = item;
            Index = -1;
        }

        /// <summary>
        /// Use this overload when the sender holds several items and the receiver must know which
        /// one fired.
        /// </summary>
        public ItemEventArg(T item, int idx)
        {
            Item = item;
            Index = idx;
        }

        /// <summary>
        /// User property to save TwoState, MultiStates, Level or any other thing
        /// </summary>
        public T Item { get; set; }

        /// <summary>
        /// User property to identify a index - futile if event comes from singleton device
        /// </summary>
        public int Index { get; set; }

    }
}

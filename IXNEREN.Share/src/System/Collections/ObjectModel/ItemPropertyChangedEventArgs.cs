using System.ComponentModel;

namespace System.Collections.ObjectModel
{
    /// <summary>
    /// Property-change event data that also carries the item whose property changed.
    /// </summary>
    public class ItemPropertyChangedEventArgs : PropertyChangedEventArgs
    {
        public ItemPropertyChangedEventArgs(object item, string propertyName)
            : base(propertyName)
        {
            Item = item;
        }

        public object Item
        {
            get; protected set;
        }
    }
}

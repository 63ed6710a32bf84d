/*
 * The handler signature for item property-change notifications, declared in the
 * System.Collections.ObjectModel namespace.
 */
namespace System.Collections.ObjectModel
{
    public delegate void NotifyItemPropertyChangedEventHandler(object sender, ItemPropertyChangedEventArgs e);
}

/*
 * Tab items supply extra menu entries, each string key mapped to a routed-event handler.
 */
using System.Collections.Generic;
using System.Windows;

namespace IXNEREN.Share
{
    public interface ITabControlCustomItem
    {
        Dictionary<string, RoutedEventHandler> MenuItems { get; }
    }
}

// Stand-in for the Syncfusion WPF control library: the search of the visual tree that its controls share.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Syncfusion
{
    internal static class VisualTree
    {
        /// <summary>The elements of type T below parent, in tree order; the search does not go below one it finds.</summary>
        internal static IEnumerable<T> Descendants<T>(DependencyObject parent) where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                if (child is T found) yield return found;
                else foreach (var deeper in Descendants<T>(child)) yield return deeper;
            }
        }
    }
}

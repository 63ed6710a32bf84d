// Stand-in for the Syncfusion WPF control library: cell renderers, which prepare a column's editing element.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Syncfusion.UI.Xaml.Grid.Cells
{
    public interface IGridCellRenderer
    {
    }

    /// <summary>Prepares the combo box that edits a GridComboBoxColumn cell.</summary>
    public class GridCellComboBoxRenderer : IGridCellRenderer
    {
        public virtual void OnInitializeEditElement(DataColumnBase dataColumn, ComboBox uiElement, object dataContext)
        {
            uiElement.DataContext = dataContext;
        }

        protected virtual void OnEditElementLoaded(object sender, RoutedEventArgs e)
        {
            (sender as UIElement)?.Focus();
        }

        internal void EditElementLoaded(object sender, RoutedEventArgs e) => OnEditElementLoaded(sender, e);
    }

    /// <summary>The renderers of a grid by cell type name, such as "ComboBox".</summary>
    public class GridCellRendererCollection
    {
        private readonly Dictionary<string, IGridCellRenderer> _renderers = new Dictionary<string, IGridCellRenderer>();

        public void Add(string name, IGridCellRenderer renderer) => _renderers.Add(name, renderer);

        public bool Remove(string name) => _renderers.Remove(name);

        public bool ContainsKey(string name) => _renderers.ContainsKey(name);

        internal IGridCellRenderer Get(string name) => _renderers.TryGetValue(name, out var renderer) ? renderer : null;
    }
}

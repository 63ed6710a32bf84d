/*
 * Attached property that mirrors an SfDataGrid's selected items into a collection that binds
 * two-way by default. When the property changes on a grid, a handler is added to the grid's
 * SelectedItems collection. Each later selection change then writes that collection back into the
 * property.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using Syncfusion.UI.Xaml.Grid;

namespace IXNEREN.Controls
{
    public class SfDataGridHelper
    {
        public static readonly DependencyProperty SelectedItemsProperty =
            DependencyProperty.RegisterAttached(
                "SelectedItems",
                typeof(ObservableCollection<object>),
                typeof(SfDataGridHelper),
                new FrameworkPropertyMetadata(new ObservableCollection<object>(),
                    FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedItemsChanged));

        /// <summary>
        /// Throws NotSupportedException for any element that is not an SfDataGrid.
        /// </summary>
        public static void SetSelectedItems(DependencyObject element, object value)
        {
            if (element is SfDataGrid)
                element.SetValue(SelectedItemsProperty, value);
            else
                throw new NotSupportedException("This property can be used only with SfDataGrid");
        }

        public static object GetSelectedItems(DependencyObject element)
        {
            return element.GetValue(SelectedItemsProperty);
        }

        private static void OnSelectedItemsChanged(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            var sfDataGrid = d as SfDataGrid;
            if (sfDataGrid == null) return;

            // The value written back is the grid's own collection, or null when it is not an
            // ObservableCollection<object>.
            sfDataGrid.SelectedItems.CollectionChanged += (sender, e) =>
                SetSelectedItems(sfDataGrid, sfDataGrid.SelectedItems as ObservableCollection<object>);
        }
    }
}

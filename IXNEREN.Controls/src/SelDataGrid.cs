/*
 * Extends the grid to keep a row selected while the bound collection changes, and adjusts its key
 * handling. Collection changes store a pending index in nextSelectedIndex, and the next layout
 * pass applies it, so the selection is set after the grid has taken in the changed rows. Added
 * rows move the selection to the last row. Removals keep the old position, or step back one when
 * that position is now past the end.
 */
using IXNEREN.Share;
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Input;
using Syncfusion.UI.Xaml.Grid;

namespace IXNEREN.Controls
{
    public class SelDataGrid : SfDataGrid
    {
        /// <summary>
        /// Only set to null here; the Enter and end-of-edit handling depend on which kind of value
        /// model it holds.
        /// </summary>
        public VM_BaseVal CurrentCellVM { get; set; }

        public SelDataGrid()
        {
            this.ItemsSourceChanged += SelDataGrid_ItemsSourceChanged;
            this.SelectionChanged += SelDataGrid_SelectionChanged;
            this.LayoutUpdated += SelDataGrid_LayoutUpdated;
            this.CurrentCellEndEdit += SelDataGrid_CurrentCellEndEdit;
            CurrentCellVM = null;
        }

        public event KeyEventHandler KeyDownEnter;
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // Enter raises KeyDownEnter unless the current cell is a string value that accepts
            // Return in its text box; in that case the method returns before reaching the base
            // handler as well.
            if (e.Key == Key.Return)
            {
                VM_StringVal vm_StringVal = CurrentCellVM as VM_StringVal;
                if (vm_StringVal != null && vm_StringVal.AllowTextBoxReturn) return;

                KeyDownEnter?.Invoke(this, e);
            }
            // F2 and Tab never reach the base handler, so the grid's own handling of those keys is
            // skipped.
            if ((e.Key != Key.F2) && (e.Key != Key.Tab))
                base.OnPreviewKeyDown(e);
        }

        private void SelDataGrid_CurrentCellEndEdit(object sender, CurrentCellEndEditEventArgs e)
        {
            if (CurrentCellVM is VM_DoubleVal)
                (Keyboard.FocusedElement as UIElement)?.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
        }

        int itemsCount = 0;
        int lastSelectedIndex = -1;
        int nextSelectedIndex = -1;

        private void SelDataGrid_LayoutUpdated(object sender, EventArgs e)
        {
            if (itemsCount > 0)
            {
                if (nextSelectedIndex != -1 && nextSelectedIndex != SelectedIndex)
                {
                    SelectedIndex = nextSelectedIndex;
                    nextSelectedIndex = -1;
                }
            }
        }

        private void SelDataGrid_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            if (SelectedIndex != -1)
            {
                nextSelectedIndex = SelectedIndex;
                lastSelectedIndex = SelectedIndex;
            }
        }

        private void SelDataGrid_ItemsSourceChanged(object sender, GridItemsSourceChangedEventArgs e)
        {
            if (ItemsSource != null && ItemsSource is INotifyCollectionChanged)
            {
                (ItemsSource as INotifyCollectionChanged).CollectionChanged += SelDataGrid_CollectionChanged;
            }
        }

        private void SelDataGrid_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            itemsCount = (sender as ICollection).Count;

            // Example: when the collection grows to 5 items, the selection is cleared and index 4,
            // the new last row, is queued.
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                SelectedIndex = -1;
                nextSelectedIndex = itemsCount - 1;
            }

            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                if (itemsCount < 1)
                    return;

                if (SelectedIndex != -1)
                    lastSelectedIndex = SelectedIndex;

                // Example: with 4 rows left and index 4 last selected, index 3 is queued;
                // otherwise the same index is queued, which now holds the row after the removed
                // one.
                if (lastSelectedIndex == itemsCount)
                    nextSelectedIndex = lastSelectedIndex - 1;
                else
                    nextSelectedIndex = lastSelectedIndex;
            }
        }
    }
}

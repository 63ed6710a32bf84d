// Stand-in for the Syncfusion WPF control library: the events of the grid and what they carry.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Syncfusion.UI.Xaml.ScrollAxis;

namespace Syncfusion.UI.Xaml.Grid
{
    public class GridHandledEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }

    /// <summary>Added and removed rows (GridRowInfo) or cells (GridCellInfo).</summary>
    public class GridSelectionChangedEventArgs : EventArgs
    {
        public GridSelectionChangedEventArgs(IList<object> addedItems, IList<object> removedItems)
        {
            AddedItems = addedItems;
            RemovedItems = removedItems;
        }

        public IList<object> AddedItems { get; }
        public IList<object> RemovedItems { get; }
    }

    public delegate void GridSelectionChangedEventHandler(object sender, GridSelectionChangedEventArgs e);

    /// <summary>
    /// Carries nothing in this stub, unlike Syncfusion, whose arguments hold the old and new items
    /// source and view.
    /// </summary>
    public class GridItemsSourceChangedEventArgs : EventArgs
    {
    }

    public delegate void GridItemsSourceChangedEventHandler(object sender, GridItemsSourceChangedEventArgs e);

    public class CurrentCellEndEditEventArgs : EventArgs
    {
        public CurrentCellEndEditEventArgs(RowColumnIndex rowColumnIndex)
        {
            RowColumnIndex = rowColumnIndex;
        }

        public RowColumnIndex RowColumnIndex { get; }
    }

    public delegate void CurrentCellEndEditEventHandler(object sender, CurrentCellEndEditEventArgs e);

    public class CurrentCellActivatedEventArgs : EventArgs
    {
        public CurrentCellActivatedEventArgs(RowColumnIndex current)
        {
            CurrentRowColumnIndex = current;
        }

        public RowColumnIndex CurrentRowColumnIndex { get; }
    }

    public class CurrentCellActivatingEventArgs : CancelEventArgs
    {
        public CurrentCellActivatingEventArgs(RowColumnIndex current)
        {
            CurrentRowColumnIndex = current;
        }

        public RowColumnIndex CurrentRowColumnIndex { get; }
    }

    public delegate void CurrentCellActivatingEventHandler(object sender, CurrentCellActivatingEventArgs e);

    public class CurrentCellValueChangedEventArgs : EventArgs
    {
        public CurrentCellValueChangedEventArgs(RowColumnIndex rowColumnIndex)
        {
            RowColumnIndex = rowColumnIndex;
        }

        public RowColumnIndex RowColumnIndex { get; }
    }

    public delegate void CurrentCellValueChangedEventHandler(object sender, CurrentCellValueChangedEventArgs e);

    public class CurrentCellDropDownSelectionChangedEventArgs : EventArgs
    {
        public CurrentCellDropDownSelectionChangedEventArgs(RowColumnIndex rowColumnIndex, object selectedItem)
        {
            RowColumnIndex = rowColumnIndex;
            SelectedItem = selectedItem;
        }

        public RowColumnIndex RowColumnIndex { get; }
        public object SelectedItem { get; }
    }

    public delegate void CurrentCellDropDownSelectionChangedEventHandler(object sender, CurrentCellDropDownSelectionChangedEventArgs e);

    public class QueryRowHeightEventArgs : GridHandledEventArgs
    {
        public QueryRowHeightEventArgs(int rowIndex, double height)
        {
            RowIndex = rowIndex;
            Height = height;
        }

        public int RowIndex { get; }
        public double Height { get; set; }
    }

    public delegate void QueryRowHeightEventHandler(object sender, QueryRowHeightEventArgs e);

    public class GridCopyPasteEventArgs : GridHandledEventArgs
    {
        public GridCopyPasteEventArgs(object originalSender)
        {
            OriginalSender = originalSender;
        }

        public object OriginalSender { get; }
    }

    public delegate void GridCopyPasteEventHandler(object sender, GridCopyPasteEventArgs e);

    public class GridFilterEventArgs : EventArgs
    {
    }

    public delegate void GridFilterEventHandler(object sender, GridFilterEventArgs e);

    public class GridSortColumnsChangedEventArgs : EventArgs
    {
    }

    public delegate void GridSortColumnsChangedEventHandler(object sender, GridSortColumnsChangedEventArgs e);

    /// <summary>
    /// Carries nothing in this stub, unlike Syncfusion, whose arguments give the tapped record,
    /// column and RowColumnIndex.
    /// </summary>
    public class GridCellDoubleTappedEventArgs : EventArgs
    {
    }

    public delegate void GridCellDoubleTappedEventHandler(object sender, GridCellDoubleTappedEventArgs e);
}

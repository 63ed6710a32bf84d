// Stand-in for the Syncfusion WPF control library: a grid position, and the panel that holds a grid's rows.
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Syncfusion.UI.Xaml.Grid;

namespace Syncfusion.UI.Xaml.ScrollAxis
{
    /// <summary>Row 0 is the header row, so record i of the view is row i + 1; columns count from 0.</summary>
    public struct RowColumnIndex
    {
        public static readonly RowColumnIndex Empty = new RowColumnIndex(-1, -1);

        public RowColumnIndex(int rowIndex, int columnIndex)
        {
            RowIndex = rowIndex;
            ColumnIndex = columnIndex;
        }

        public int RowIndex { get; set; }
        public int ColumnIndex { get; set; }
        public bool IsEmpty => RowIndex < 0 || ColumnIndex < 0;
    }

    /// <summary>The items panel of an SfDataGrid: it lays out the rows and finds which cell a point is on.</summary>
    public class VisualContainer : DataGridRowsPresenter
    {
        public VisualContainer()
        {
            RowHeights = new RowHeightsCollection(this);
            Loaded += (s, e) => { if (Grid != null) Grid.VisualContainer = this; };
        }

        internal SfDataGrid Grid => ItemsControl.GetItemsOwner(this) as SfDataGrid;

        /// <summary>Row heights by grid row index; setting one sizes that row if it is realized.</summary>
        public RowHeightsCollection RowHeights { get; }

        /// <summary>The scroll viewer that scrolls the rows.</summary>
        public new ScrollViewer ScrollOwner
        {
            get
            {
                if (base.ScrollOwner != null) return base.ScrollOwner;
                DependencyObject d = this;
                while (d != null && !(d is ScrollViewer)) d = VisualTreeHelper.GetParent(d);
                return (ScrollViewer)d;
            }
        }

        public void InvalidateMeasureInfo()
        {
            InvalidateMeasure();
            Grid?.InvalidateMeasure();
        }

        protected override void OnVisualParentChanged(DependencyObject oldParent)
        {
            base.OnVisualParentChanged(oldParent);
            if (Grid != null) Grid.VisualContainer = this;
        }

        /// <summary>The row and column under a point relative to this panel, or Empty off the cells.</summary>
        public RowColumnIndex PointToCellRowColumnIndex(Point point, bool allowRowHeader)
        {
            var grid = Grid;
            if (grid == null || !(InputHitTest(point) is DependencyObject hit)) return RowColumnIndex.Empty;
            DataGridCell cell = null;
            for (DependencyObject d = hit; d != null && d != this; d = VisualTreeHelper.GetParent(d))
            {
                if (d is DataGridCell c) cell = c;
                if (d is DataGridRow row)
                    return new RowColumnIndex(grid.ResolveToRowIndex(row.Item), cell?.Column?.DisplayIndex ?? (allowRowHeader ? 0 : -1));
            }
            return RowColumnIndex.Empty;
        }

        public class RowHeightsCollection
        {
            private readonly VisualContainer _owner;

            internal RowHeightsCollection(VisualContainer owner)
            {
                _owner = owner;
            }

            public double this[int rowIndex]
            {
                get => _owner.Grid?.RowAt(rowIndex)?.ActualHeight ?? _owner.Grid?.RowHeight ?? double.NaN;
                set
                {
                    var row = _owner.Grid?.RowAt(rowIndex);
                    if (row != null) row.Height = value;
                }
            }
        }
    }
}

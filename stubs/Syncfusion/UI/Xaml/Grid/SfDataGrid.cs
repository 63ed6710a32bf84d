// Stand-in for the Syncfusion WPF control library: a data grid built on the WPF DataGrid.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Syncfusion.Data;
using Syncfusion.UI.Xaml.Grid.Cells;
using Syncfusion.UI.Xaml.ScrollAxis;

namespace Syncfusion.UI.Xaml.Grid
{
    public enum GridSelectionMode
    {
        None,
        Single,
        Multiple,
        Extended,
    }

    public enum FilterRowPosition
    {
        None,
        FixedTop,
    }

    public enum GridCopyOption
    {
        None,
        CopyData,
    }

    public enum NavigationMode
    {
        Row,
        Cell,
    }

    public class GridRowInfo
    {
        public GridRowInfo(int rowIndex, object rowData)
        {
            RowIndex = rowIndex;
            RowData = rowData;
        }

        public int RowIndex { get; }
        public object RowData { get; }
    }

    public class GridCellInfo
    {
        public GridCellInfo(GridColumn column, object rowData, bool isFilterRow = false)
        {
            Column = column;
            RowData = rowData;
            IsFilterRow = isFilterRow;
        }

        public GridColumn Column { get; }
        public object RowData { get; }
        public bool IsFilterRow { get; }
    }

    public class GroupColumnDescription
    {
        public string ColumnName { get; set; }

        /// <summary>Orders the groups by their keys; null keeps the order in which they come.</summary>
        public IComparer<object> Comparer { get; set; }
    }

    public class SortColumnDescription
    {
        public string ColumnName { get; set; }
        public ListSortDirection SortDirection { get; set; }
    }

    public class GridRowSizingOptions
    {
        /// <summary>MappingNames of the columns left out when a row's height is measured.</summary>
        public List<string> ExcludeColumns { get; set; } = new List<string>();
    }

    /// <summary>Measures how tall a row's content is.</summary>
    public class GridColumnSizer
    {
        private readonly SfDataGrid _grid;

        internal GridColumnSizer(SfDataGrid grid)
        {
            _grid = grid;
        }

        /// <summary>
        /// The height that shows the tallest text of the row's measured columns in full, each
        /// wrapped at its column's width; false when the row has no record or nothing was measured.
        /// </summary>
        public bool GetAutoRowHeight(int rowIndex, GridRowSizingOptions options, out double height)
        {
            height = 0;
            object record = _grid.RecordAt(rowIndex);
            if (record == null) return false;
            var typeface = new Typeface(_grid.FontFamily, _grid.FontStyle, _grid.FontWeight, _grid.FontStretch);
            bool measured = false;
            foreach (GridColumn column in _grid.Columns.Where(c => !c.IsHidden && !options.ExcludeColumns.Contains(c.MappingName)))
            {
                string text = _grid.View.GetPropertyAccessProvider().GetValue(record, column.MappingName)?.ToString() ?? "";
                var formatted = new FormattedText(text, CultureInfo.CurrentCulture, _grid.FlowDirection, typeface, _grid.FontSize, Brushes.Black);
                if (column.ActualWidth > 8) formatted.MaxTextWidth = column.ActualWidth - 8;
                height = Math.Max(height, formatted.Height + 8);
                measured = true;
            }
            return measured;
        }
    }

    public class CurrentCellManager
    {
        private readonly SfDataGrid _grid;

        internal CurrentCellManager(SfDataGrid grid)
        {
            _grid = grid;
        }

        public RowColumnIndex CurrentRowColumnIndex => _grid.CurrentRowColumnIndex;

        public bool BeginEdit() => _grid.BeginEdit();
    }

    public class GridSelectionController
    {
        private readonly SfDataGrid _grid;
        private List<GridRowInfo> _selectedRows;

        internal GridSelectionController(SfDataGrid grid)
        {
            _grid = grid;
            CurrentCellManager = new CurrentCellManager(grid);
        }

        public CurrentCellManager CurrentCellManager { get; }

        public List<GridCellInfo> SelectedCells => _grid.GetSelectedCells();

        /// <summary>The selected rows: one list, built again once the selection or the rows' order has changed.</summary>
        public List<GridRowInfo> SelectedRows => _selectedRows ?? (_selectedRows = _grid.SelectedItems.Select(i => new GridRowInfo(_grid.ResolveToRowIndex(i), i)).ToList());

        internal void ResetSelectedRows() => _selectedRows = null;
    }

    public class GridCopyPaste
    {
        private readonly SfDataGrid _grid;

        internal GridCopyPaste(SfDataGrid grid)
        {
            _grid = grid;
        }

        /// <summary>Lets GridCopyContent build the text; when no handler does, the grid copies its selection itself.</summary>
        public void Copy()
        {
            var args = new GridCopyPasteEventArgs(_grid);
            _grid.RaiseCopy(args);
            if (!args.Handled) ApplicationCommands.Copy.Execute(this, _grid);
        }
    }

    public class SfDataGrid : DataGrid, IDisposable
    {
        public static readonly DependencyProperty AllowEditingProperty = DependencyProperty.Register("AllowEditing", typeof(bool), typeof(SfDataGrid),
            new PropertyMetadata(false, (d, e) => { foreach (var c in ((SfDataGrid)d).Columns) c.ApplyEditing(); }));
        public static readonly DependencyProperty AllowSortingProperty = DependencyProperty.Register("AllowSorting", typeof(bool), typeof(SfDataGrid),
            new PropertyMetadata(true, (d, e) => ((SfDataGrid)d).CanUserSortColumns = (bool)e.NewValue));
        /// <summary>
        /// AllowFiltering and FilterRowPosition are only stored in this stub: no filter row or
        /// filter UI appears and FilterChanged is never raised. Syncfusion shows the filter UI and
        /// raises FilterChanged after each filter.
        /// </summary>
        public static readonly DependencyProperty AllowFilteringProperty = DependencyProperty.Register("AllowFiltering", typeof(bool), typeof(SfDataGrid));
        public static readonly DependencyProperty FilterRowPositionProperty = DependencyProperty.Register("FilterRowPosition", typeof(FilterRowPosition), typeof(SfDataGrid));
        /// <summary>
        /// Here any value but None copies the selection without headers. Syncfusion's option is a
        /// set of flags that also covers cutting, pasting and including headers.
        /// </summary>
        public static readonly DependencyProperty GridCopyOptionProperty = DependencyProperty.Register("GridCopyOption", typeof(GridCopyOption), typeof(SfDataGrid),
            new PropertyMetadata(GridCopyOption.CopyData, (d, e) => ((SfDataGrid)d).ClipboardCopyMode = (GridCopyOption)e.NewValue == GridCopyOption.None ? DataGridClipboardCopyMode.None : DataGridClipboardCopyMode.ExcludeHeader));
        /// <summary>
        /// Stored but ignored in this stub, and it starts at Row, the enum's first value.
        /// Syncfusion's grid starts at Cell.
        /// </summary>
        public static readonly DependencyProperty NavigationModeProperty = DependencyProperty.Register("NavigationMode", typeof(NavigationMode), typeof(SfDataGrid));
        /// <summary>
        /// Starts at Auto here, so the DataGrid sizes columns to their content. Syncfusion's grid
        /// starts its ColumnSizer at None.
        /// </summary>
        public static readonly DependencyProperty ColumnSizerProperty = DependencyProperty.Register("ColumnSizer", typeof(GridLengthUnitType), typeof(SfDataGrid),
            new PropertyMetadata(GridLengthUnitType.Auto, (d, e) => ((SfDataGrid)d).ColumnWidth = (GridLengthUnitType)e.NewValue == GridLengthUnitType.Star ? new DataGridLength(1, DataGridLengthUnitType.Star) : DataGridLength.Auto));
        public static readonly DependencyProperty HeaderRowHeightProperty = DependencyProperty.Register("HeaderRowHeight", typeof(double), typeof(SfDataGrid),
            new PropertyMetadata(24d, (d, e) => ((SfDataGrid)d).ColumnHeaderHeight = (double)e.NewValue));
        public new static readonly DependencyProperty SelectionModeProperty = DependencyProperty.Register("SelectionMode", typeof(GridSelectionMode), typeof(SfDataGrid),
            new PropertyMetadata(GridSelectionMode.Single, (d, e) => ((SfDataGrid)d).ApplySelectionMode()));
        public static readonly DependencyProperty RecordContextMenuProperty = DependencyProperty.Register("RecordContextMenu", typeof(ContextMenu), typeof(SfDataGrid));
        public static readonly DependencyProperty GroupCaptionContextMenuProperty = DependencyProperty.Register("GroupCaptionContextMenu", typeof(ContextMenu), typeof(SfDataGrid));

        private readonly Columns _columns = new Columns();
        private readonly ObservableCollection<object> _selectedItems = new ObservableCollection<object>();
        private bool _syncing;
        private RowColumnIndex _current = RowColumnIndex.Empty;

        public SfDataGrid()
        {
            ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(VisualContainer)));
            CanUserAddRows = false;
            CanUserDeleteRows = false;
            ColumnHeaderHeight = HeaderRowHeight;
            ApplySelectionMode();
            GridColumnSizer = new GridColumnSizer(this);
            SelectionController = new GridSelectionController(this);
            GridCopyPaste = new GridCopyPaste(this);
            View = new CollectionViewAdv(Items);
            _columns.CollectionChanged += OnColumnsChanged;
            base.Columns.CollectionChanged += OnBaseColumnsChanged;
            _selectedItems.CollectionChanged += OnSelectedItemsChanged;
            ((INotifyCollectionChanged)Items).CollectionChanged += (s, e) => SelectionController.ResetSelectedRows();
            GroupColumnDescriptions.CollectionChanged += (s, e) => ApplyGrouping();
            SortColumnDescriptions.CollectionChanged += (s, e) => ApplySorting();
            CommandManager.AddPreviewExecutedHandler(this, OnPreviewCommand);
        }

        public bool AllowEditing { get => (bool)GetValue(AllowEditingProperty); set => SetValue(AllowEditingProperty, value); }
        public bool AllowSorting { get => (bool)GetValue(AllowSortingProperty); set => SetValue(AllowSortingProperty, value); }
        public bool AllowFiltering { get => (bool)GetValue(AllowFilteringProperty); set => SetValue(AllowFilteringProperty, value); }
        public FilterRowPosition FilterRowPosition { get => (FilterRowPosition)GetValue(FilterRowPositionProperty); set => SetValue(FilterRowPositionProperty, value); }
        public GridCopyOption GridCopyOption { get => (GridCopyOption)GetValue(GridCopyOptionProperty); set => SetValue(GridCopyOptionProperty, value); }
        public NavigationMode NavigationMode { get => (NavigationMode)GetValue(NavigationModeProperty); set => SetValue(NavigationModeProperty, value); }
        public GridLengthUnitType ColumnSizer { get => (GridLengthUnitType)GetValue(ColumnSizerProperty); set => SetValue(ColumnSizerProperty, value); }
        public double HeaderRowHeight { get => (double)GetValue(HeaderRowHeightProperty); set => SetValue(HeaderRowHeightProperty, value); }
        public new GridSelectionMode SelectionMode { get => (GridSelectionMode)GetValue(SelectionModeProperty); set => SetValue(SelectionModeProperty, value); }
        /// <summary>The context menu of the record rows.</summary>
        public ContextMenu RecordContextMenu { get => (ContextMenu)GetValue(RecordContextMenuProperty); set => SetValue(RecordContextMenuProperty, value); }
        /// <summary>The context menu of the group captions.</summary>
        public ContextMenu GroupCaptionContextMenu { get => (ContextMenu)GetValue(GroupCaptionContextMenuProperty); set => SetValue(GroupCaptionContextMenuProperty, value); }

        public new Columns Columns => _columns;
        public new ObservableCollection<object> SelectedItems => _selectedItems;
        public ObservableCollection<GroupColumnDescription> GroupColumnDescriptions { get; } = new ObservableCollection<GroupColumnDescription>();
        public ObservableCollection<SortColumnDescription> SortColumnDescriptions { get; } = new ObservableCollection<SortColumnDescription>();
        public ObservableCollection<SortComparer> SortComparers { get; } = new ObservableCollection<SortComparer>();
        public GridCellRendererCollection CellRenderers { get; } = new GridCellRendererCollection();
        public StyleSelector CellStyleSelector { get; set; }
        public CollectionViewAdv View { get; }
        public GridColumnSizer GridColumnSizer { get; }
        public GridSelectionController SelectionController { get; }
        public GridCopyPaste GridCopyPaste { get; }
        public GridColumn CurrentColumn => CurrentCell.Column as GridColumn;
        public GridCellInfo CurrentCellInfo => CurrentCell.IsValid ? new GridCellInfo(CurrentCell.Column as GridColumn, CurrentCell.Item) : null;
        internal RowColumnIndex CurrentRowColumnIndex => _current;
        internal VisualContainer VisualContainer { get; set; }

        public new event GridSelectionChangedEventHandler SelectionChanged;
        public event GridItemsSourceChangedEventHandler ItemsSourceChanged;
        public event CurrentCellEndEditEventHandler CurrentCellEndEdit;
        public event CurrentCellActivatingEventHandler CurrentCellActivating;
        public event CurrentCellValueChangedEventHandler CurrentCellValueChanged;
        public event CurrentCellDropDownSelectionChangedEventHandler CurrentCellDropDownSelectionChanged;
        public event QueryRowHeightEventHandler QueryRowHeight;
        /// <summary>Raised when the selection is copied; a handler that sets Handled has put its own text on the clipboard.</summary>
        public event GridCopyPasteEventHandler GridCopyContent;
        /// <summary>The same as GridCopyContent, under its other name.</summary>
        public event GridCopyPasteEventHandler CopyGridContent;
        public event GridFilterEventHandler FilterChanged;
        public event GridSortColumnsChangedEventHandler SortColumnsChanged;
        public event GridCellDoubleTappedEventHandler CellDoubleTapped;

        /// <summary>The grid row index of a record: its place in the view plus one for the header row; -1 when not shown.</summary>
        internal int ResolveToRowIndex(object record)
        {
            // Only the header row is counted before records, and group captions are not counted
            // between them. Syncfusion's row index also counts the filter row, add-new row,
            // stacked headers and group caption rows. Column indexes in this stub are
            // DisplayIndex, with no row header or indent columns counted before them as Syncfusion
            // does.
            int index = record == null ? -1 : Items.IndexOf(record);
            return index < 0 ? -1 : index + 1;
        }

        internal object RecordAt(int rowIndex) => rowIndex >= 1 && rowIndex <= Items.Count ? Items[rowIndex - 1] : null;

        /// <summary>The row control of a grid row index, if the row is realized.</summary>
        internal DataGridRow RowAt(int rowIndex)
        {
            object record = RecordAt(rowIndex);
            return record == null ? null : ItemContainerGenerator.ContainerFromItem(record) as DataGridRow;
        }

        public List<GridCellInfo> GetSelectedCells()
        {
            if (base.SelectionUnit == DataGridSelectionUnit.FullRow)
                return _selectedItems.SelectMany(i => _columns.Where(c => !c.IsHidden).Select(c => new GridCellInfo(c, i))).ToList();
            return SelectedCells.Where(c => c.IsValid).Select(c => new GridCellInfo(c.Column as GridColumn, c.Item)).ToList();
        }

        public void ClearSelections(bool exceptCurrentRow)
        {
            object keep = exceptCurrentRow ? CurrentItem : null;
            if (base.SelectionUnit != DataGridSelectionUnit.FullRow) UnselectAllCells();
            if (base.SelectionUnit != DataGridSelectionUnit.Cell) UnselectAll();
            if (keep != null) SelectedItem = keep;
        }

        /// <summary>Selects the block of cells from the start record and column to the end ones.</summary>
        public void SelectCells(object startRowData, GridColumn startColumn, object endRowData, GridColumn endColumn, bool clearPrevious)
        {
            if (clearPrevious) ClearSelections(false);
            int firstRow = Math.Min(Items.IndexOf(startRowData), Items.IndexOf(endRowData)), lastRow = Math.Max(Items.IndexOf(startRowData), Items.IndexOf(endRowData));
            int firstColumn = Math.Min(startColumn.DisplayIndex, endColumn.DisplayIndex), lastColumn = Math.Max(startColumn.DisplayIndex, endColumn.DisplayIndex);
            if (firstRow < 0) return;
            var columns = base.Columns.Where(c => c.DisplayIndex >= firstColumn && c.DisplayIndex <= lastColumn).ToList();
            for (int r = firstRow; r <= lastRow; r++)
            {
                if (base.SelectionUnit == DataGridSelectionUnit.FullRow) SelectedItems.Add(Items[r]);
                else foreach (var column in columns) SelectedCells.Add(new DataGridCellInfo(Items[r], column));
            }
            CurrentCell = new DataGridCellInfo(Items[firstRow], columns.FirstOrDefault() ?? startColumn);
        }

        /// <summary>Selects the records shown from row startRowIndex to endRowIndex.</summary>
        public void SelectRows(int startRowIndex, int endRowIndex)
        {
            for (int r = startRowIndex; r <= endRowIndex; r++)
                if (RecordAt(r) is object record && !_selectedItems.Contains(record)) _selectedItems.Add(record);
        }

        public void MoveCurrentCell(RowColumnIndex rowColumnIndex)
        {
            object record = RecordAt(rowColumnIndex.RowIndex);
            var column = base.Columns.FirstOrDefault(c => c.DisplayIndex == rowColumnIndex.ColumnIndex);
            if (record == null || column == null) return;
            CurrentCell = new DataGridCellInfo(record, column);
            ScrollIntoView(record, column);
        }

        public void ScrollInView(RowColumnIndex rowColumnIndex)
        {
            object record = RecordAt(Math.Max(1, Math.Min(Items.Count, rowColumnIndex.RowIndex)));
            if (record != null) ScrollIntoView(record);
        }

        /// <summary>
        /// In this stub, only top-level groups whose containers exist after the layout pass are
        /// expanded or collapsed. Syncfusion's ExpandAllGroup and CollapseAllGroup reach nested
        /// groups at every level.
        /// </summary>
        public void ExpandAllGroup() => SetGroupsExpanded(null, true);

        public void CollapseAllGroup() => SetGroupsExpanded(null, false);

        public void ExpandGroup(Group group) => SetGroupsExpanded(group, true);

        /// <summary>Asks QueryRowHeight again for one row, if it is shown.</summary>
        public void InvalidateRowHeight(int rowIndex)
        {
            if (RowAt(rowIndex) is DataGridRow row) ApplyRowHeight(row);
        }

        public void Dispose()
        {
            CommandManager.RemovePreviewExecutedHandler(this, OnPreviewCommand);
            _selectedItems.Clear();
            ItemsSource = null;
        }

        internal void RaiseCopy(GridCopyPasteEventArgs args)
        {
            GridCopyContent?.Invoke(this, args);
            CopyGridContent?.Invoke(this, args);
        }

        internal void OnCellValueChanged(GridColumn column, object record)
        {
            CurrentCellValueChanged?.Invoke(this, new CurrentCellValueChangedEventArgs(new RowColumnIndex(ResolveToRowIndex(record), column.DisplayIndex)));
        }

        internal void OnDropDownSelectionChanged(GridColumn column, object record, ComboBox combo)
        {
            CurrentCellDropDownSelectionChanged?.Invoke(this, new CurrentCellDropDownSelectionChangedEventArgs(new RowColumnIndex(ResolveToRowIndex(record), column.DisplayIndex), combo.SelectedItem));
        }

        private void OnPreviewCommand(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Command != ApplicationCommands.Copy || e.Parameter == GridCopyPaste) return;
            var args = new GridCopyPasteEventArgs(this);
            RaiseCopy(args);
            e.Handled = args.Handled;
        }

        /// <summary>The grid deletes no rows itself: Delete (and F8) routes on to the command bindings of the controls around it.</summary>
        protected override void OnCanExecuteDelete(CanExecuteRoutedEventArgs e)
        {
        }

        private void ApplySelectionMode()
        {
            // In this stub None still lets one row be selected and Multiple acts like Extended. In
            // Syncfusion, None allows no selection and Multiple toggles each clicked row without
            // Ctrl.
            base.SelectionMode = SelectionMode == GridSelectionMode.Single || SelectionMode == GridSelectionMode.None ? DataGridSelectionMode.Single : DataGridSelectionMode.Extended;
        }

        private void OnColumnsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (_syncing) return;
            _syncing = true;
            try
            {
                // The DataGrid shows exactly the columns of Columns, in the same order.
                base.Columns.Clear();
                foreach (var column in _columns)
                {
                    base.Columns.Add(column);
                    column.ApplyEditing();
                }
            }
            finally
            {
                _syncing = false;
            }
        }

        private void OnBaseColumnsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Columns the DataGrid drops or gains by itself (generated ones, or columns given to
            // its own collection) leave or join Columns too.
            if (_syncing) return;
            _syncing = true;
            if (e.OldItems != null) foreach (var column in e.OldItems.OfType<GridColumn>()) _columns.Remove(column);
            if (e.NewItems != null)
                foreach (var column in e.NewItems.OfType<GridColumn>())
                {
                    _columns.Insert(Math.Min(_columns.Count, base.Columns.IndexOf(column)), column);
                    column.ApplyEditing();
                }
            _syncing = false;
        }

        protected override void OnAutoGeneratingColumn(DataGridAutoGeneratingColumnEventArgs e)
        {
            base.OnAutoGeneratingColumn(e);
            // A property that already has a column in Columns gets no second one.
            if (_columns.Any(c => c.MappingName == e.PropertyName)) { e.Cancel = true; return; }
            // Here only bool and bool? properties become check-box columns and all others text
            // columns. Syncfusion also generates numeric, date-time and other column types from
            // the property type.
            GridColumn column = e.PropertyType == typeof(bool) || e.PropertyType == typeof(bool?) ? (GridColumn)new GridCheckBoxColumn() : new GridTextColumn();
            column.MappingName = e.PropertyName;
            column.HeaderText = e.Column.Header?.ToString() ?? e.PropertyName;
            // The DataGrid then adds it to its columns, and from there it joins Columns.
            e.Column = column;
        }

        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            base.OnItemsSourceChanged(oldValue, newValue);
            ApplyGrouping();
            ApplySorting();
            ItemsSourceChanged?.Invoke(this, new GridItemsSourceChangedEventArgs());
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            if (e.OriginalSource != this) return;
            var added = e.AddedItems.Cast<object>().ToList();
            var removed = e.RemovedItems.Cast<object>().ToList();
            if (!_syncing)
            {
                _syncing = true;
                foreach (object item in removed) _selectedItems.Remove(item);
                foreach (object item in added) if (!_selectedItems.Contains(item)) _selectedItems.Add(item);
                _syncing = false;
            }
            SelectionChanged?.Invoke(this, new GridSelectionChangedEventArgs(
                added.Select(i => (object)new GridRowInfo(ResolveToRowIndex(i), i)).ToList(),
                removed.Select(i => (object)new GridRowInfo(ResolveToRowIndex(i), i)).ToList()));
        }

        protected override void OnSelectedCellsChanged(SelectedCellsChangedEventArgs e)
        {
            base.OnSelectedCellsChanged(e);
            if (base.SelectionUnit == DataGridSelectionUnit.FullRow) return;
            SelectionChanged?.Invoke(this, new GridSelectionChangedEventArgs(
                e.AddedCells.Select(c => (object)new GridCellInfo(c.Column as GridColumn, c.Item)).ToList(),
                e.RemovedCells.Select(c => (object)new GridCellInfo(c.Column as GridColumn, c.Item)).ToList()));
        }

        /// <summary>Changes made to SelectedItems select or unselect the rows in the DataGrid.</summary>
        private void OnSelectedItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            SelectionController.ResetSelectedRows();
            if (_syncing) return;
            _syncing = true;
            try
            {
                if (base.SelectionUnit == DataGridSelectionUnit.Cell)
                    return;
                if (base.SelectionMode == DataGridSelectionMode.Single)
                {
                    SelectedItem = _selectedItems.LastOrDefault();
                    return;
                }
                if (e.Action == NotifyCollectionChangedAction.Reset) base.SelectedItems.Clear();
                if (e.OldItems != null) foreach (object item in e.OldItems) base.SelectedItems.Remove(item);
                if (e.NewItems != null) foreach (object item in e.NewItems) if (!base.SelectedItems.Contains(item)) base.SelectedItems.Add(item);
            }
            finally
            {
                _syncing = false;
            }
        }

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            var current = CurrentCell.IsValid ? new RowColumnIndex(ResolveToRowIndex(CurrentCell.Item), CurrentCell.Column.DisplayIndex) : RowColumnIndex.Empty;
            // Raised after the current cell has already moved, so setting Cancel changes nothing
            // in this stub. Syncfusion raises it before the move and keeps the old cell when it is
            // cancelled.
            CurrentCellActivating?.Invoke(this, new CurrentCellActivatingEventArgs(current));
            _current = current;
        }

        protected override void OnCellEditEnding(DataGridCellEditEndingEventArgs e)
        {
            base.OnCellEditEnding(e);
            if (e.Cancel) return;
            // Raised once the edited value has been written to the record.
            var index = new RowColumnIndex(e.Row.GetIndex() + 1, e.Column.DisplayIndex);
            Dispatcher.BeginInvoke(new Action(() =>
            {
                if (e.EditAction == DataGridEditAction.Commit && e.Column is GridColumn column && !(column is GridCheckBoxColumn))
                    OnCellValueChanged(column, e.Row.Item);
                CurrentCellEndEdit?.Invoke(this, new CurrentCellEndEditEventArgs(index));
            }), DispatcherPriority.Background);
        }

        protected override void OnSorting(DataGridSortingEventArgs e)
        {
            var column = e.Column as GridColumn;
            // Header clicks here leave SortColumnDescriptions unchanged. SortComparers apply only
            // to header clicks, while ApplySorting sorts descriptions by plain property values.
            // Syncfusion keeps SortColumnDescriptions in step with the headers and uses
            // SortComparers for both.
            var comparer = SortComparers.FirstOrDefault(c => column != null && c.PropertyName == column.MappingName);
            if (comparer != null && CollectionViewSource.GetDefaultView(ItemsSource) is ListCollectionView view)
            {
                // A column with a comparer sorts whole records with it, reversed for descending.
                var direction = e.Column.SortDirection == ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending;
                foreach (var other in base.Columns) other.SortDirection = null;
                e.Column.SortDirection = direction;
                if (comparer.Comparer is ISortDirection sortDirection) sortDirection.SortDirection = direction;
                view.CustomSort = new DirectedComparer(comparer.Comparer, direction);
                e.Handled = true;
            }
            else
            {
                base.OnSorting(e);
            }
            SortColumnsChanged?.Invoke(this, new GridSortColumnsChangedEventArgs());
        }

        protected override void OnLoadingRow(DataGridRowEventArgs e)
        {
            base.OnLoadingRow(e);
            ApplyRowHeight(e.Row);
            if (RecordContextMenu != null) e.Row.ContextMenu = RecordContextMenu;
            if (CellStyleSelector != null) e.Row.Loaded += ApplyCellStyles;
        }

        /// <summary>Gives each cell of a row the style that CellStyleSelector picks for its record.</summary>
        private void ApplyCellStyles(object sender, RoutedEventArgs e)
        {
            var row = (DataGridRow)sender;
            row.Loaded -= ApplyCellStyles;
            foreach (var cell in VisualTree.Descendants<DataGridCell>(row))
                if (CellStyleSelector?.SelectStyle(row.Item, cell) is Style style) cell.Style = GridColumn.ToCellStyle(style);
        }

        protected override void OnPreviewMouseDoubleClick(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseDoubleClick(e);
            if (CellDoubleTapped == null || VisualContainer == null) return;
            var index = VisualContainer.PointToCellRowColumnIndex(e.GetPosition(VisualContainer), false);
            if (!index.IsEmpty)
                CellDoubleTapped(this, new GridCellDoubleTappedEventArgs());
        }

        private void ApplyRowHeight(DataGridRow row)
        {
            // Asked only for record rows as they load. Syncfusion also raises QueryRowHeight for
            // the header row and other non-record rows.
            var args = new QueryRowHeightEventArgs(row.GetIndex() + 1, RowHeight);
            QueryRowHeight?.Invoke(this, args);
            if (args.Handled) row.Height = args.Height;
            else row.ClearValue(HeightProperty);
        }

        private void ApplySorting()
        {
            if (SortColumnDescriptions.Count == 0 && Items.SortDescriptions.Count == 0) return;
            using (Items.DeferRefresh())
            {
                Items.SortDescriptions.Clear();
                foreach (var description in SortColumnDescriptions)
                    Items.SortDescriptions.Add(new SortDescription(description.ColumnName, description.SortDirection));
            }
            foreach (var column in _columns)
                column.SortDirection = SortColumnDescriptions.FirstOrDefault(d => d.ColumnName == column.MappingName)?.SortDirection;
        }

        /// <summary>Groups the records by the described columns; each group shows under an expander, collapsed at first.</summary>
        private void ApplyGrouping()
        {
            if (GroupColumnDescriptions.Count == 0 && Items.GroupDescriptions.Count == 0) return;
            Items.GroupDescriptions.Clear();
            foreach (var description in GroupColumnDescriptions)
                Items.GroupDescriptions.Add(new PropertyGroupDescription(description.ColumnName)
                {
                    CustomSort = description.Comparer == null ? null : new GroupKeyComparer(description.Comparer)
                });
            if (GroupStyle.Count > 0) return;
            var header = new FrameworkElementFactory(typeof(TextBlock));
            // Captions give only the group key and item count. Syncfusion's default caption also
            // names the grouped column.
            header.SetBinding(TextBlock.TextProperty, new MultiBinding { StringFormat = "{0} - {1} Items", Bindings = { new Binding("Name"), new Binding("ItemCount") } });
            var expander = new FrameworkElementFactory(typeof(Expander));
            expander.SetValue(Expander.HeaderTemplateProperty, new DataTemplate { VisualTree = header });
            expander.SetBinding(Expander.HeaderProperty, new Binding());
            expander.AppendChild(new FrameworkElementFactory(typeof(ItemsPresenter)));
            var style = new Style(typeof(GroupItem));
            style.Setters.Add(new Setter(TemplateProperty, new ControlTemplate(typeof(GroupItem)) { VisualTree = expander }));
            style.Setters.Add(new Setter(ContextMenuProperty, new Binding("GroupCaptionContextMenu") { Source = this }));
            GroupStyle.Add(new GroupStyle { ContainerStyle = style });
        }

        private void SetGroupsExpanded(Group only, bool expanded)
        {
            UpdateLayout();
            foreach (var group in Items.Groups?.OfType<CollectionViewGroup>() ?? Enumerable.Empty<CollectionViewGroup>())
            {
                if (only != null && !Equals(only.Key, group.Name)) continue;
                if (ItemContainerGenerator.ContainerFromItem(group) is GroupItem item && VisualTreeHelper.GetChildrenCount(item) > 0 && VisualTreeHelper.GetChild(item, 0) is Expander expander)
                    expander.IsExpanded = expanded;
            }
        }

        /// <summary>Compares two groups of the view by their keys.</summary>
        private class GroupKeyComparer : IComparer
        {
            private readonly IComparer<object> _comparer;

            public GroupKeyComparer(IComparer<object> comparer) => _comparer = comparer;

            public int Compare(object x, object y) => _comparer.Compare((x as CollectionViewGroup)?.Name, (y as CollectionViewGroup)?.Name);
        }

        private class DirectedComparer : IComparer
        {
            private readonly IComparer<object> _comparer;
            private readonly int _sign;

            public DirectedComparer(IComparer<object> comparer, ListSortDirection direction)
            {
                _comparer = comparer;
                _sign = direction == ListSortDirection.Descending ? -1 : 1;
            }

            public int Compare(object x, object y) => _sign * _comparer.Compare(x, y);
        }
    }
}

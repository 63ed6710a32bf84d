// Stand-in for the Syncfusion WPF control library: helpers that reach into a grid's rows.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Syncfusion.UI.Xaml.ScrollAxis;

namespace Syncfusion.UI.Xaml.Grid.Helpers
{
    public class DataRowBase
    {
        internal DataRowBase(int rowIndex, object rowData)
        {
            RowIndex = rowIndex;
            RowData = rowData;
        }

        public int RowIndex { get; }
        public object RowData { get; }
    }

    /// <summary>The rows of a grid that are currently realized on screen.</summary>
    public class RowGenerator
    {
        private readonly SfDataGrid _grid;

        internal RowGenerator(SfDataGrid grid)
        {
            _grid = grid;
        }

        /// <summary>
        /// Only realized record rows appear here, unlike Syncfusion, whose row generator also holds
        /// the header row and other non-record rows.
        /// </summary>
        public List<DataRowBase> Items => VisualTree.Descendants<DataGridRow>(_grid).Select(row => new DataRowBase(_grid.ResolveToRowIndex(row.Item), row.Item)).ToList();
    }

    public static class GridHelper
    {
        public static VisualContainer GetVisualContainer(this SfDataGrid grid) => grid.VisualContainer;

        public static RowGenerator GetRowGenerator(this SfDataGrid grid) => new RowGenerator(grid);
    }

    public static class GridIndexResolver
    {
        public static int ResolveToRowIndex(SfDataGrid grid, object record) => grid.ResolveToRowIndex(record);
    }

    public static class SelectionHelper
    {
        public static int GetRecordsCount(SfDataGrid grid) => grid.Items.Count;
    }
}

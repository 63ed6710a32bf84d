// Stand-in for the Syncfusion WPF control library: the cell of the filter row that holds a column's filter box.
namespace Syncfusion.UI.Xaml.Grid.RowFilter
{
    public class GridFilterRowCell : GridCell
    {
    }
}

using Syncfusion.UI.Xaml.Grid.Cells;

namespace IXNEREN.Controls
{
    /// <summary>
    /// The firmware list's renderer for group caption rows, registered under "CaptionSummary".
    /// </summary>
    public class FirmwareList_GridCaptionSummaryCellRenderer : IGridCellRenderer
    {
    }
}

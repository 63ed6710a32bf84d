namespace IXNEREN.Controls
{
    /// <summary>
    /// Kinds of problem the firmware list finds in the firmware folder.
    /// </summary>
    public enum FirmwareListError
    {
        /// <summary>A known firmware whose file is not on disk.</summary>
        FileMissing,
        /// <summary>A file in the firmware folder that no known firmware names.</summary>
        FileExcess,
    }

    /// <summary>
    /// What moved the firmware list's selection: one of the error buttons, or anything else.
    /// </summary>
    public enum SelectionChangedBy
    {
        NoChange,
        PreviousErr,
        NextErr,
    }

    /// <summary>
    /// One problem of the firmware list and the DataTable row that shows it.
    /// </summary>
    public class FirmwareError
    {
        public FirmwareError(FirmwareListError errorType, int dataTableRowIndex)
        {
            ErrorType = errorType;
            DataTable_RowIndex = dataTableRowIndex;
        }

        public FirmwareListError ErrorType { get; }

        public int DataTable_RowIndex { get; }
    }
}

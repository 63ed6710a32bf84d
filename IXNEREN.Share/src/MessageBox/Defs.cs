namespace IXNEREN.Share.MessageBox
{
    /// <summary>
    /// Message box result
    /// </summary>
    public enum MessageBoxResult
    {
        /// <summary>
        /// Numbers follow the Win32 message box results for OK, Cancel, Yes and No; the ToAll
        /// values come after them.
        /// </summary>
        None,

        OK,
        Cancel,
        Yes = 6,
        No,
        YesToAll = 16,
        NoToAll,
    }

    /// <summary>
    /// Message box buttons available
    /// </summary>
    public enum MessageBoxButton
    {
        OK,
        OKCancel,
        YesNoCancel = 3,
        YesNo,
        /// <summary>
        /// Numbered apart from the standard button sets so it cannot clash with them.
        /// </summary>
        YesYesToAllNoNoToAllCancel = 10,
        /// <summary>
        /// A single Close button.
        /// </summary>
        Close = 11,
    }
}

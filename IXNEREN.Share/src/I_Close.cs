namespace IXNEREN.Share
{
    /// <summary>
    /// A view in a closable tab that may hold unsaved changes; the tab host asks it before closing.
    /// </summary>
    public interface I_Close
    {
        bool IsSaveable { get; }
        bool IsModified { get; }
        bool CanClose { get; }

        /// <summary>
        /// Closes the view, saving first when save is true; false means the view stays open.
        /// </summary>
        bool Close(bool save);

        /// <summary>
        /// Closes the view without saving.
        /// </summary>
        bool CloseForced();
    }
}

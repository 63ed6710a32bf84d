namespace IXNEREN.Simuland4.Forms
{
    /// <summary>
    /// A job shown in the progress window: the window starts it when it opens and cancels it on
    /// Cancel.
    /// </summary>
    public interface I_ProgressBar
    {
        void LoadProgress();
        void CancelProgress();
    }
}

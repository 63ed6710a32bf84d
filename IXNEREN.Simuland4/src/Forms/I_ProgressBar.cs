using System;

namespace IXNEREN.Simuland4.Forms
{
    /// <summary>
    /// A job shown in the progress window: the window starts it when it opens, cancels it on
    /// Cancel, passes it OK, and closes when the job raises CloseDialog.
    /// </summary>
    public interface I_ProgressBar
    {
        void LoadProgress();
        void CancelProgress();
        void OkPressed();
        event EventHandler CloseDialog;
    }
}

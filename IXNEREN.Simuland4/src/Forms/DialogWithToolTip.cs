using Syncfusion.Windows.Shared;

namespace IXNEREN.Simuland4.Forms
{
    /// <summary>
    /// Base window of the small edit dialogs (Form_EditWnd) that the main window opens modally.
    /// </summary>
    public class DialogWithToolTip : ChromelessWindow
    {
    }
}

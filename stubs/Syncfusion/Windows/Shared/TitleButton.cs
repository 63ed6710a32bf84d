// Stand-in for the Syncfusion WPF control library: a button of a window's title bar.
using System.Windows.Controls;

namespace Syncfusion.Windows.Shared
{
    public class TitleButton : Button
    {
    }
}

// Stand-in for the Syncfusion WPF control library: a plain WPF window.
using System.Windows;

namespace Syncfusion.Windows.Shared
{
    public class ChromelessWindow : Window
    {
    }
}

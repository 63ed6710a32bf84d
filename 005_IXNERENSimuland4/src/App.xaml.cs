using System.Windows;

namespace IXNEREN.Simuland4
{
    public partial class App : Application
    {
    }
}

using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Navigation;

namespace IXNEREN.Simuland4.Forms
{
    /// <summary>
    /// Backs the About window: the program version and the maker's web page, opened in the
    /// default browser.
    /// </summary>
    public class VM_About
    {
        public string Version => Assembly.GetExecutingAssembly().GetName().Version.ToString();

        public Uri WebUri { get; } = new Uri("https://www.vendor.example/simuland/");

        public void HandleWebNavRequest(RequestNavigateEventArgs e)
        {
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri) { UseShellExecute = true });
            e.Handled = true;
        }
    }
}

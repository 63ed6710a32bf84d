/*
 * Holds the pieces of the main window title and rebuilds the whole string on every read of Title,
 * so nothing is cached between changes. Each setter stores its value and then calls
 * DoPropertyChanged, which raises a notification for that property and a second one for Title, so
 * a binding to Title alone refreshes whenever any part changes.
 */
using IXNEREN.Share;
using System.ComponentModel;
using System.Reflection;
using System.Text;

namespace IXNEREN.Simuland4
{
    /// <summary>
    /// The main window's title, built from the program version, the beta mark, the start arguments
    /// shown in titles, the logged-in user and the open project, e.g.
    /// "SIMULand.v4 4.2.0.0 RC --pUpgrade - admin - Project 1". Every change raises Title too.
    /// </summary>
    public class ApplicationTitle : INotifyPropertyChanged
    {
        /// <summary>
        /// Fields start empty rather than null, so Title leaves out the user and project parts
        /// until they are set.
        /// </summary>
        private string _username = string.Empty;
        private string _projectName = string.Empty;
        private bool _isBeta;
        private string _betaString = string.Empty;

        public string Username
        {
            get { return _username; }
            set { _username = value; DoPropertyChanged(nameof(Username)); }
        }

        public string ProjectName
        {
            get { return _projectName; }
            set { _projectName = value; DoPropertyChanged(nameof(ProjectName)); }
        }

        public bool IsBeta
        {
            get { return _isBeta; }
            set { _isBeta = value; DoPropertyChanged(nameof(IsBeta)); }
        }

        public string BetaString
        {
            get { return _betaString; }
            set { _betaString = value; DoPropertyChanged(nameof(BetaString)); }
        }

        public string Title
        {
            get
            {
                var sb = new StringBuilder("SIMULand.v4 ");
                sb.Append(Assembly.GetExecutingAssembly().GetName().Version);
                // BetaString is appended only while IsBeta is true; setting BetaString alone
                // leaves the title unchanged.
                if (IsBeta)
                    sb.Append(' ').Append(BetaString);
                // No separator is added before the arguments text, so any spacing must come from
                // GetCurrentlySetArgsAsText itself.
                sb.Append(ApplicationArgs.Instance.GetCurrentlySetArgsAsText());
                if (!string.IsNullOrEmpty(Username))
                    sb.Append(" - ").Append(Username);
                if (!string.IsNullOrEmpty(ProjectName))
                    sb.Append(" - ").Append(ProjectName);
                return sb.ToString();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void DoPropertyChanged(string pn)
        {
            // Both notifications are raised even when the new value equals the old one, since the
            // setters never compare before calling this.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(pn));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Title)));
        }
    }
}

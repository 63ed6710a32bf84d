using IXNEREN.Projects;
using IXNEREN.Share;

namespace IXNEREN.Controls
{
    /// <summary>
    /// View model of the project list: the projects of the logged-in user, the selection, and the
    /// request to open the selected project.
    /// </summary>
    public class VM_ProjectList : C_NotifyPropertyChanged
    {
        private Cfg_ProjectList _Projects;
        private string _Username;
        private bool _IsProjectOpened;
        private Cfg_ProjectSmall _SelectedProject;
        private Cfg_ProjectSmall[] _SelectedProjects = new Cfg_ProjectSmall[0];

        public Cfg_ProjectList Projects
        {
            get { return _Projects; }
            set { _Projects = value; DoPropertyChanged("Projects"); }
        }

        /// <summary>
        /// The user whose projects are listed; setting it makes the project list load that user's
        /// projects (once Projects is set).
        /// </summary>
        public string Username
        {
            get { return _Username; }
            set
            {
                _Username = value;
                if (Projects != null)
                    Projects.Username = value;
                DoPropertyChanged("Username");
            }
        }

        /// <summary>
        /// Set to true when the selected project is to be opened; every set is announced, so the
        /// owner opens the project again on each request.
        /// </summary>
        public bool IsProjectOpened
        {
            get { return _IsProjectOpened; }
            set { _IsProjectOpened = value; DoPropertyChanged("IsProjectOpened"); }
        }

        /// <summary>
        /// The one selected project, or null when none or several are selected.
        /// </summary>
        public Cfg_ProjectSmall SelectedProject
        {
            get { return _SelectedProject; }
            set { _SelectedProject = value; DoPropertyChanged("SelectedProject"); }
        }

        public Cfg_ProjectSmall[] SelectedProjects
        {
            get { return _SelectedProjects; }
            set { _SelectedProjects = value; DoPropertyChanged("SelectedProjects"); }
        }
    }
}

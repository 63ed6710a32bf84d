/*
 * View models for the import/export window. VM_ImportExport wraps each project from the list's
 * PublicList in a VM_ProjectItem. Each item copies the project's name and description and checks a
 * typed password against the stored hash. It also reports whether the project is already in the
 * current workspace and passes import requests to App_Global.Projects. IsInserted refreshes
 * through the workspace collection's change event, and IsPasswordCorrect refreshes whenever
 * Password is set.
 */
using IXNEREN.Projects;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Text;
using System.Windows;

namespace IXNEREN.Simuland4
{
    public class VM_ProjectItem : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        Cfg_ProjectSmall project;
        ObservableCollection<Cfg_ProjectSmall> currentWorkspaceProjectsList;

        /// <summary>
        /// Both arguments must be non-null: project is read at once, and a null workspace list
        /// throws ArgumentNullException.
        /// </summary>
        public VM_ProjectItem(Cfg_ProjectSmall project, ObservableCollection<Cfg_ProjectSmall> currentWorkspaceProjectsList)
        {
            this.project = project;
            ProjectName = project.ProjectName;
            ProjectDescription = project.Description;
            if (currentWorkspaceProjectsList == null) throw new ArgumentNullException(nameof(currentWorkspaceProjectsList));
            this.currentWorkspaceProjectsList = currentWorkspaceProjectsList;
            // Every add, remove or reset of the workspace list raises IsInserted, whether or not
            // this project was affected, so bound views re-read Contains.
            this.currentWorkspaceProjectsList.CollectionChanged += (a, b) =>
            {
                DoPropertyChanged("IsInserted");
            };
        }

        string _ProjectName = string.Empty;
        public string ProjectName
        {
            get { return _ProjectName; }
            set { _ProjectName = value; DoPropertyChanged("ProjectName");  }
        }

        string _ProjectDescription = string.Empty;
        public string ProjectDescription
        {
            get { return _ProjectDescription; }
            set { _ProjectDescription = value; DoPropertyChanged("ProjectDescription"); }
        }

        string _Password;
        public string Password
        {
            get { return _Password; }
            // IsPasswordCorrect is computed from Password, so it is announced together with it.
            set { _Password = value; DoPropertyChanged("Password"); DoPropertyChanged("IsPasswordCorrect"); }
        }
        public bool IsPasswordCorrect
        {
            get
            {
                if (!string.IsNullOrEmpty(Password))
                {
                    // The password's UTF-8 bytes are hashed with SHA-256 and Base64-encoded,
                    // giving a 44-character string that must match PassHash exactly, case
                    // included.
                    var a = Convert.ToBase64String(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(Password)));
                    if (string.Equals(a, project.PassHash))
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
        }

        public bool IsPasswordProtected
        {
            get
            {
                // A null or empty PassHash marks the project as unprotected.
                if (string.IsNullOrEmpty(project.PassHash))
                    return false;
                else
                    return true;
            }
        }

        public bool IsInserted
        {
            // Membership follows Cfg_ProjectSmall's equality as used by Collection.Contains.
            get { return currentWorkspaceProjectsList.Contains(project); }
        }

        public void ImportClick(object sender, RoutedEventArgs e)
        {
            // Imports the wrapped project without checking IsPasswordCorrect or IsInserted; any
            // such gating has to happen in the view.
            App_Global.Projects.ImportProject(project);            
        }

        public void ExportClick(object sender, RoutedEventArgs e)
        {

        }

        void DoPropertyChanged(string pn)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(pn));
        }
    }

    public class VM_ImportExport : INotifyPropertyChanged
    {
        Cfg_ProjectList projectList;

        ObservableCollection<VM_ProjectItem> _Projects = new ObservableCollection<VM_ProjectItem>();
        /// <summary>
        /// The item list is built once, here; later changes to projectList are not reflected.
        /// </summary>
        public VM_ImportExport(Cfg_ProjectList projectList, ObservableCollection<Cfg_ProjectSmall> currentWorkspaceProjectsList)
        {
            this.projectList = projectList;
            Populate(projectList, currentWorkspaceProjectsList);
        }

        /// <summary>
        /// Items are added in PublicList order, all sharing the same workspace collection for their
        /// IsInserted checks.
        /// </summary>
        void Populate(Cfg_ProjectList projectList, ObservableCollection<Cfg_ProjectSmall> currentWorkspaceProjectsList)
        {
            foreach (var i in projectList.PublicList)
            {
                Projects.Add(new VM_ProjectItem(i, currentWorkspaceProjectsList));
            }
        }

        public ObservableCollection<VM_ProjectItem> Projects
        {
            get { return _Projects; }
            // Replacing the whole collection raises Projects so bindings switch to the new
            // instance; adding to the existing one relies on its own collection events.
            set { _Projects = value; DoPropertyChanged("Projects"); }
        }

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        private void DoPropertyChanged(string pn)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(pn));
        }
        #endregion
    }
}

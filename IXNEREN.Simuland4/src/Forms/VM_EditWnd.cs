/*
 * Backs a dialog that edits the name and description of one project chosen from a list. The
 * constructor records the starting name and description so the caller can compare or restore them,
 * and the editable properties read and write straight through to the selected project. Captions
 * come from the translation texts.
 */
using IXNEREN.Controls;
using IXNEREN.Projects;
using IXNEREN.Share;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Translates;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;


namespace IXNEREN.Simuland4.Forms
{
    public class VM_EditWnd : INotifyPropertyChanged
    {
        /// <summary>
        /// selectedProject is dereferenced here, so it must not be null even though the getters
        /// below check for null.
        /// </summary>
        public VM_EditWnd(string title, IEnumerable<Cfg_ProjectSmall> projectList, Cfg_ProjectSmall selectedProject)
        {
            Title = title;
            ProjectList = projectList;
            SelectedProject = selectedProject;
            ProjectNameOld = selectedProject.ProjectName;
            ProjectDescriptionOld = SelectedProject.Description;
        }

        public Cfg_ProjectSmall SelectedProject { get; private set; }
        public IEnumerable<Cfg_ProjectSmall> ProjectList { get; private set; }
        /// <summary>
        /// Except uses the default equality of Cfg_ProjectSmall and also drops duplicates; e.g. [A,
        /// B, B, C] with B selected yields [A, C]. The result is recomputed on each read.
        /// </summary>
        public IEnumerable<Cfg_ProjectSmall> ProjectListButNotSelect { get { return ProjectList.Except<Cfg_ProjectSmall>(new Cfg_ProjectSmall[] { SelectedProject }); } }
        public string Title { get; set; }
        public string ProjectNameOld { get; private set; }
        public string ProjectName
        {
            get
            {
                if (SelectedProject != null)
                {
                    return SelectedProject.ProjectName;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                // Null or empty names are ignored, and so is any name while App_Global.Projects is
                // null, leaving the project's name unchanged.
                if (value != null && value != "" && App_Global.Projects != null)
                {
                    SelectedProject.ProjectName = value;
                }
            }
        }
        public string ProjectDescriptionOld { get; private set; }
        public string ProjectDescription
        {
            get
            {
                if (SelectedProject != null)
                {
                    return SelectedProject.Description;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                // Unlike the name, any value is stored, including null or empty.
                SelectedProject.Description = value;
            }
        }
        public string Label_ProjectName
        {
            get
            {
                return TM_Text.Label_ProjectName;
            }
        }
        public string Label_ProjectDescription
        {
            get
            {
                return TM_Text.Description;
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        private void DoPropertyChanged(String pn)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(pn));
        }
    }

}

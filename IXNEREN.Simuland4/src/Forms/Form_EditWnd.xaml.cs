using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using IXNEREN.Projects;
using IXNEREN.Translates;

namespace IXNEREN.Simuland4.Forms
{
    /// <summary>
    /// Edits the name and description of a project in place. The edit is kept only when the
    /// dialog closes with OK (SuccessfullyCanceled); any other close restores the old values.
    /// </summary>
    public partial class Form_EditWnd : DialogWithToolTip
    {
        private readonly VM_EditWnd _vm;

        public Form_EditWnd(string title, IEnumerable<Cfg_ProjectSmall> projectList, Cfg_ProjectSmall selectedProject)
        {
            InitializeComponent();
            _vm = new VM_EditWnd(title, projectList, selectedProject);
            DataContext = _vm;
        }

        public bool SuccessfullyCanceled { get; private set; }

        /// <summary>
        /// A name that is empty or already used by another project keeps the dialog open; the
        /// clash is shown as a tool tip on the name.
        /// </summary>
        private void ui_Ok_Click(object sender, RoutedEventArgs e)
        {
            string name = x_ProjectName.Text;
            if (string.IsNullOrEmpty(name))
                return;

            if (_vm.ProjectListButNotSelect.Any(p => string.Equals(p.ProjectName, name)))
            {
                var tip = new ToolTip { Content = string.Format(TM_Text.ProjectAlreadyExists_F1, name), PlacementTarget = x_ProjectName };
                x_ProjectName.ToolTip = tip;
                tip.IsOpen = true;
                return;
            }

            SuccessfullyCanceled = true;
            Close();
        }

        private void ui_Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void DialogWithToolTip_Closed(object sender, EventArgs e)
        {
            if (SuccessfullyCanceled)
                return;

            _vm.ProjectName = _vm.ProjectNameOld;
            _vm.ProjectDescription = _vm.ProjectDescriptionOld;
        }
    }
}

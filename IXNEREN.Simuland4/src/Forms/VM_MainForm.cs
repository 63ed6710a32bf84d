/*
 * View model for the main window. It mixes plain properties that raise PropertyChanged with two
 * dependency properties, Title and LoggingWindowVisibility. The constructor binds Title to the
 * global title object, so the window title follows it. The class also listens to its own
 * PropertyChanged and copies IsPingEnabled into the current project. The permission flags read
 * App_Global.CurrentLogin on every get, so they reflect whatever login is current at that moment.
 */
namespace IXNEREN.Simuland4.Forms
{
    using IXNEREN.Simuland4.Cmds;
    using IXNEREN.Translates;
    using Syncfusion.Windows.Tools.Controls;
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Input;

    
    public class VM_MainForm : DependencyObject, INotifyPropertyChanged
    {

        /// <summary>
        /// These backing fields are public, so code that writes them directly skips the change
        /// notification and bound views keep showing the old value. _Vis_Projects has no
        /// initializer, so it starts as default(Visibility), which is Visible.
        /// </summary>
        public RibbonTab _SelectedTab;
        public bool _IsProjectSelected = false;
        private bool _IsProjectsSelected = false;
        public bool _IsProjectOpen = false;
        public bool _IsDeviceSelected = false;
        public Visibility _Vis_Projects;
        public Visibility _Vis_Project = Visibility.Collapsed;
        public Visibility _Vis_Login = Visibility.Collapsed;

        /// <summary>
        /// Registered without metadata, so until it is set this property reads as
        /// default(Visibility), which is Visible.
        /// </summary>
        public static readonly DependencyProperty LoggingWindowVisibilityProperty = System.Windows.DependencyProperty
    .Register("LoggingWindowVisibility", typeof(Visibility), typeof(VM_MainForm)    );

        /// <summary>
        /// The default given in the metadata is only seen until the constructor's binding supplies
        /// a value from App_Global.
        /// </summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty
            .Register("Title", typeof(string), typeof(VM_MainForm), new UIPropertyMetadata("SIMULand.v4"));

        private System.Windows.Input.ICommand _Hesla;

        public VM_MainForm()
        {
            // The command is given this view model, so it can read and change the properties
            // below.
            _Hesla = new CMD_Open(this);
            // Every setter that calls DoPropertyChanged also runs this handler, which reacts only
            // to IsPingEnabled.
            this.PropertyChanged += VM_MainForm_PropertyChanged;
            // Binds to the Title property of the object held in App_Global.Title. Because Title is
            // a dependency property here, changes on that object flow into this view model through
            // the binding.
            BindingOperations.SetBinding(this, VM_MainForm.TitleProperty, new Binding("Title") { Source = App_Global.Title });
        }

        private void VM_MainForm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A change made while no project is open stays only in this view model; a project
            // opened later does not get the value from this handler.
            if (e.PropertyName.Equals("IsPingEnabled"))
                if (App_Global.CurrentProject != null)
                    App_Global.CurrentProject.IsPingEnabled = this.IsPingEnabled;
        }

        public RibbonTab SelectedTab
        {
            get { return _SelectedTab; }
            set { _SelectedTab = value; DoPropertyChanged("SelectedTab"); }
        }

        public bool IsProjectSelected
        {
            get { return _IsProjectSelected; }
            set { _IsProjectSelected = value; DoPropertyChanged("IsProjectSelected"); }
        }

        public bool IsProjectsSelected
        {
            get { return _IsProjectsSelected; }
            set { _IsProjectsSelected = value; DoPropertyChanged("IsProjectsSelected"); }
        }

        public bool IsProjectOpen
        {
            get { return _IsProjectOpen; }
            set { _IsProjectOpen = value; DoPropertyChanged("IsProjectOpen"); }
        }

        public bool IsDeviceSelected
        {
            get { return _IsDeviceSelected; }
            set { _IsDeviceSelected = value; DoPropertyChanged("IsDeviceSelected"); }
        }

        public Visibility Vis_Projects
        {
            get { return _Vis_Projects; }
            set { _Vis_Projects = value; DoPropertyChanged("Vis_Projects"); }
        }

        public Visibility Vis_Project
        {
            get { return _Vis_Project; }
            set { _Vis_Project = value; DoPropertyChanged("Vis_Project"); }
        }

        public Visibility Vis_Login
        {
            get { return _Vis_Login; }
            set { _Vis_Login = value; DoPropertyChanged("Vis_Login"); }
        }

        public ICommand Hesla { get { return _Hesla; } }

        private bool _IsPingEnabled = true;

        public bool IsPingEnabled
        {
            get { return _IsPingEnabled; }
            set { _IsPingEnabled = value; DoPropertyChanged("IsPingEnabled"); }
        }

        private Topology.TopologyOnline _online;

        public Topology.TopologyOnline Online
        {
            get { return _online; }
            set { _online = value; DoPropertyChanged("Online"); }
        }

        public Visibility LoggingWindowVisibility
        {
            get { return (Visibility)GetValue(LoggingWindowVisibilityProperty); }
            set { SetValue(LoggingWindowVisibilityProperty, value); }
        }

        private UserPermission _userPermission;

        /// <summary>
        /// The getter creates an empty UserPermission on first read, so it never returns null. The
        /// setter also raises HasAdministrationPrivileges so views re-read that flag, even though
        /// that getter reads App_Global.CurrentLogin rather than this field.
        /// </summary>
        public UserPermission UserPermission
        {
            get
            {
                if (_userPermission == null)
                    _userPermission = new UserPermission();

                return _userPermission;
            }
            set
            {
                _userPermission = value;
                DoPropertyChanged("UserPermission");
                DoPropertyChanged("HasAdministrationPrivileges");
            }
        }


        /// <summary>
        /// True only when a login and its Permission exist and the level is Level2 or higher; a
        /// missing login or missing permission gives false. The value is recomputed on every read.
        /// </summary>
        public bool HasUserPrivileges
        {
            get
            {
                if (App_Global.CurrentLogin == null)
                    return false;
                else if (App_Global.CurrentLogin.Permission == null)
                    return false;
                else if (App_Global.CurrentLogin.Permission.Level >= PermissionsLevels.Level2)
                    return true;
                else
                    return false;
            }
        }


        /// <summary>
        /// Same checks as HasUserPrivileges, but the level must be Level3 or higher.
        /// </summary>
        public bool HasAdministrationPrivileges
        {
            get
            {
                if (App_Global.CurrentLogin == null)
                    return false;
                else if (App_Global.CurrentLogin.Permission == null)
                    return false;
                else if (App_Global.CurrentLogin.Permission.Level >= PermissionsLevels.Level3)
                    return true;
                else
                    return false;
            }
        }

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The null-conditional call reads the handler once, so having no subscribers is simply a
        /// no-op.
        /// </summary>
        private void DoPropertyChanged(string pn) { PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(pn)); }

        bool _IsVpnEnabled;
        public bool IsVpnEnabled
        {
            get { return _IsVpnEnabled; }
            set { _IsVpnEnabled = value; DoPropertyChanged("IsVpnEnabled"); }
        }

        bool _IsVpnMaster = true;
        public bool IsVpnMaster
        {
            get { return _IsVpnMaster; }
            // Also raises VpnMasterSlave because that text is derived from this flag and has no
            // setter of its own.
            set { _IsVpnMaster = value; DoPropertyChanged("IsVpnMaster"); DoPropertyChanged("VpnMasterSlave"); }
        }

        /// <summary>
        /// For example, IsVpnMaster true gives "MASTER" and false gives "SLAVE".
        /// </summary>
        public String VpnMasterSlave
        {
            get
            {
                if (IsVpnMaster)
                    return "MASTER";
                else
                    return "SLAVE";
            }
        }

        /// <summary>
        /// Returns Collapsed on every read, whatever IsVpnEnabled or IsVpnMaster hold.
        /// </summary>
        public Visibility VpnVis
        {
            get
            {
                return Visibility.Collapsed;
            }
        }
    }
}

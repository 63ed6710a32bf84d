/*
 * Edits a device's delayed-reboot settings in a dialog that binds to itself. The delay in seconds
 * is clamped to 10..2678400, and a flag controls starting a reboot before each write. The Start
 * and Stop buttons send commands to the device at once, then run a pending-reboot check. Confirm
 * writes the delay and flag onto `_vm.Dev` and refreshes the view model. Cancel and Escape close
 * the dialog without writing anything.
 */
using IXNEREN.Projects;
using IXNEREN.Share;
using Syncfusion.Windows.Shared;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace IXNEREN.Controls
{
    public partial class Form_DeviceSetDelayReboot : ChromelessWindow, INotifyPropertyChanged
    {
        readonly VM_DeviceConfig _vm;
        private int? _rebootDelay = null;
        private bool _startRebootBeforeEachWrite;

        public string StatusMessage
        {
            get => _statusMessage;
            set
            {
                _statusMessage = value;
                DoPropertyChanged("StatusMessage");
            }
        }

        /// <summary>
        /// Null is kept as null, and any other value is clamped into 10..2678400. For example, 5
        /// becomes 10, 3000000 becomes 2678400, and 600 stays 600. PropertyChanged is raised in
        /// every case.
        /// </summary>
        public int? RebootDelay
        {
            get => _rebootDelay;
            set
            {
                if (!value.HasValue)
                {
                    _rebootDelay = null;
                    DoPropertyChanged("RebootDelay");
                    return;
                }

                if ((value >= 10) && (value <= 2678400))
                {
                    _rebootDelay = value;
                    DoPropertyChanged("RebootDelay");
                }
                else if (value < 10)
                {
                    _rebootDelay = 10;
                    DoPropertyChanged("RebootDelay");
                }
                else if (value > 2678400)
                {
                    _rebootDelay = 2678400;
                    DoPropertyChanged("RebootDelay");
                }
            }
        } 

        public bool StartRebootBeforeEachWrite
        {
            get => _startRebootBeforeEachWrite;
            set
            {
                _startRebootBeforeEachWrite = value;
                DoPropertyChanged("StartRebootBeforeEachWrite");
            }
        }

        public Form_DeviceSetDelayReboot(VM_DeviceConfig vm)
        {
            InitializeComponent();
            DataContext = this;


            _vm = vm;
            // A null device value starts the dialog at 10. A non-null value passes through the
            // setter, so an out-of-range stored value shows up already clamped.
            RebootDelay = _vm.DoRebootAfterSecs == null ? 10 : _vm.DoRebootAfterSecs;
            StartRebootBeforeEachWrite = _vm.StartRebootBeforeEachWrite;
            // Escape is routed to the same path as Cancel.
            KeyDown += Window_KeyDown_Handler;

            Activate();
        }

        private string _statusMessage = "Status:";

        void StartDelayedReboot_BtnClick(object sender, RoutedEventArgs e)
        {

            // The second argument is false only for a Cfg_DeviceIxnerenUsb device, compared by
            // exact runtime type, so a subclass counts as non-USB here.
            if (_vm.Dev.SetDelayedReboot(RebootDelay, _vm.Dev.GetType() != typeof(Cfg_DeviceIxnerenUsb)))
            {
                // The pending-reboot check is chosen by `_vm.IsUsb`, which is separate from the
                // exact-type test used for the argument above.
                if (_vm.IsUsb) Task_DelayedReboot.CheckPendingRebootUSB(_vm.Dev);
                else Task_DelayedReboot.CheckPendingRebootLong(_vm.Dev, true);


                // The message echoes the delay that was just sent.
                StatusMessage = $"Status: OK STARTED -> set {RebootDelay}";
            }
            else
            {
                StatusMessage = $"Status: FAILED";
            }

        }

        void StopDelayedReboot_BtnClick(object sender, RoutedEventArgs e)
        {

            // Uses the same exact-type rule for the second argument as the start command.
            if (_vm.Dev.StopDelayedReboot(_vm.Dev.GetType() != typeof(Cfg_DeviceIxnerenUsb)))
            {
                if (_vm.IsUsb) Task_DelayedReboot.CheckPendingRebootUSB(_vm.Dev);
                else Task_DelayedReboot.CheckPendingRebootLong(_vm.Dev, true);


                StatusMessage = $"Status: OK STOPPED -> set 0";
            }
            else
            {
                StatusMessage = $"Status: FAILED";
            }
        }

        private void ConfirmButton_Click(object sender, RoutedEventArgs e)
        {
            // Values go to the device object, not the view model, so `RefreshVMProp` is needed for
            // bound views to read them again.
            _vm.Dev.DoRebootAfterSecs = RebootDelay;
            _vm.Dev.StartRebootBeforeEachWrite = StartRebootBeforeEachWrite;
            _vm.RefreshVMProp("DoRebootAfterSecs");
            _vm.RefreshVMProp("StartRebootBeforeEachWrite");


            Close();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void DoPropertyChanged(string pn)
        {
            PropertyChanged?.Invoke(this,
                new PropertyChangedEventArgs(pn));
        }

        private void Window_KeyDown_Handler(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Escape:
                    // Null sender and args are fine because `CancelButton_Click` uses neither.
                    CancelButton_Click(null, null);
                    break;
            }
        }

        /// <summary>
        /// Runs once the window handle exists, which the system-menu changes need. It removes the
        /// icon, drops the resize menu entry, disables the close command and hides the template's
        /// close button. This leaves Confirm, Cancel and Escape as the visible ways to close.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            Share.MessageBox.WindowHelper.RemoveIcon(this);

            var w = new Share.MessageBox.SystemMenuHelper(this);
            w.RemoveResizeMenu = true;
            w.DisableCloseButton = true;

            var y = GetTemplateChild("CloseButton") as Syncfusion.Windows.Shared.TitleButton;
            // `GetTemplateChild` returns null when the applied template has no part named
            // `CloseButton`, so the hide step is skipped.
            if (y != null)
            {
                y.Visibility = Visibility.Collapsed;
            }
        } 
    }
}

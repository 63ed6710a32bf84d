using System;
using System.Linq;
using System.Threading;
using System.Windows;

using Syncfusion.Windows.Shared;

using IXNEREN.Projects;
using IXNEREN.Share;
using IXNEREN.Translates;

namespace IXNEREN.Simuland4.Forms {

    /// <summary>
    /// Reads the configuration (and, for Ixneren devices, the status) of each listed device. An
    /// item whose reading succeeded holds it in Dc, and in Ds the status where it could be read; a
    /// failed item keeps Dc null.
    /// </summary>
    public partial class Form_Download : ChromelessWindow {

        private Thread thm;

        /// <summary>
        /// When set, the window confirms and closes by itself once every item has been read.
        /// </summary>
        public bool CloseAfterDownload { get; set; }

        public Form_Download() {
            InitializeComponent();

            x_VM.IsOkEnabled = false;
            x_VM.IsRetryEnabled = false;
        }

        public Form_Download(string title) : this() {
            Title = title;
        }

        private void ChromelessWindow_Loaded(object sender, RoutedEventArgs e) {
            ui_Retry_Click(null, null);
        }

        private void ui_Ok_Click(object sender, RoutedEventArgs e) {
            x_VM.IsClosed = true;
            Close();
        }

        private void ui_Cancel_Click(object sender, RoutedEventArgs e) {
            KillThread();
            Close();
        }

        /// <summary>
        /// Reads again every item that has no configuration yet, so a retry leaves the items that
        /// already succeeded as they are.
        /// </summary>
        private void ui_Retry_Click(object sender, RoutedEventArgs e) {
            KillThread();

            if (x_VM.MyList.Count() > 0) {
                x_VM.IsRetryEnabled = false;
                x_VM.IsOkEnabled = false;

                thm = new Thread(ReadDevices);
                C_ShareGlobal.SetThreadLanguage(thm);
                thm.Start();
            }
            else {
                // Nothing to read: the dialog can be confirmed at once, and closes itself when set
                // to.
                x_VM.IsOkEnabled = true;
                if (CloseAfterDownload) {
                    Dispatcher.BeginInvoke(new Action(() => ui_Ok_Click(null, null)));
                }
            }
        }

        private void ReadDevices(object obj) {
            VM_Download_Item[] toRead = x_VM.MyList.Where(w => w.Dc == null).ToArray();
            foreach (VM_Download_Item di in toRead) {
                di.Msg = TM_Progress.Waiting;
            }

            foreach (VM_Download_Item di in toRead) {
                try {
                    DoDev(di);
                    di.AnyError = false;
                    di.Msg = TM_Progress.Ok;
                }
                catch (Exception e) {
                    di.Dc = null;
                    di.Ds = null;
                    di.AnyError = true;
                    di.Msg = (e is Exc_NotEquals_Base) ? TM_Text.Mismatch : TM_Progress.Error;
                }
            }

            x_VM.IsRetryEnabled = x_VM.MyList.Any(w => w.AnyError);
            x_VM.IsOkEnabled = true;

            if (CloseAfterDownload) {
                Dispatcher.Invoke(new Action(() => ui_Ok_Click(null, null)));
            }
        }

        /// <summary>
        /// The configuration is read into a configurator of its own, so the project's files are
        /// not touched here. An Ixneren device that answers with other firmware than the project
        /// holds is read as that firmware, and the device found is kept in NewDev.
        /// </summary>
        private void DoDev(VM_Download_Item di) {
            Cfg_Device dev = di.Dev;
            Dev_ConfigAny dc;

            di.Msg = TM_Progress.Connecting;
            try {
                dc = Connect(dev);
            }
            catch (Exc_NotEquals_Firmware ex) when (dev is Cfg_DeviceIxneren) {
                Cfg_DeviceIxneren asked = (Cfg_DeviceIxneren)dev;
                Cfg_DeviceIxneren found = asked.CloneMe();
                // CloneMe copies product, description and version only; the device is reached
                // and logged into as the project's entry is.
                found.Ip = asked.Ip;
                found.IpConn = asked.IpConn;
                found.Serial = asked.Serial;
                found.Auth = asked.Auth;
                found.Protocol = asked.Protocol;
                found.ProtocolConn = asked.ProtocolConn;
                found.IxnerenVersion = ex.VersionFound;
                found.FwVerDeviceString = ex.ValueFound;
                dc = Connect(found);
                di.NewDev = found;
                dev = found;
            }

            try {
                di.Msg = TM_Progress.Downloading;
                dc.Download();
            }
            finally {
                dc.Disconnect();
            }

            di.Dc = dc;
            // The configuration read is kept when the status cannot be read; the item then has no
            // status (Ds null).
            if (!(dev is Cfg_DeviceMios)) {
                di.Msg = TM_Progress.Reading;
                try {
                    di.Ds = Dev_StatusAny.NewDevice(dev);
                }
                catch (Exception) {
                    di.Ds = null;
                }
            }
        }

        /// <summary>
        /// A connection that fails its checks after login is closed again before the failure is
        /// passed on.
        /// </summary>
        private static Dev_ConfigAny Connect(Cfg_Device dev) {
            Dev_ConfigAny dc = Dev_ConfigAny.NewDeviceNonProject(dev);
            try {
                dc.Connect(false);
            }
            catch {
                try { dc.Disconnect(); } catch { }
                throw;
            }
            return dc;
        }

        private void KillThread() {
            if (thm != null) {
                thm.Abort();
            }
        }

        private void ChromelessWindow_Closed(object sender, EventArgs e) {
            KillThread();
        }
    }
}

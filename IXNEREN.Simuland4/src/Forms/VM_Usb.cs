/*
 * Tracks the serial ports of connected USB devices and the state of a USB device page.
 * CheckComport queries WMI Win32_PnPEntity, keeps entries whose DeviceID contains either of two
 * USB identifiers, and extracts a COM port name from each Caption. When the set of ports differs
 * from PortNames, it replaces PortNames and keeps or resets SelectedPortName. A DispatcherTimer
 * built in the constructor calls the supplied action every 10 seconds while it runs, and
 * CheckComport starts it when a port with the second identifier is found.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Windows.Threading;
using IXNEREN.Share;
using DeviceGenerator;

namespace IXNEREN.Simuland4.Forms
{
    public class VM_Usb : C_NotifyPropertyChanged
    {
        private readonly DispatcherTimer _usbTimer;

        public VM_Usb(Action usbTimerTickHandler)
        {
            IsClosed = false;
            // PortNames starts as an empty array so CheckComport can read its Length before any
            // scan. IsNotBusy starts false.
            PortNames = new String[0];
            IsNotBusy = false;

            // The timer is bound to the dispatcher of the thread that constructs this object, so
            // its ticks run on that thread.
            _usbTimer = new DispatcherTimer
            (
                interval: TimeSpan.FromSeconds(10),
                priority: DispatcherPriority.Normal,
                callback: (_, __) => usbTimerTickHandler(),
                dispatcher: Dispatcher.CurrentDispatcher
            );
        }

        public DispatcherTimer UsbTimer
        {
            get => _usbTimer;
        }

        private bool _IsClosed;
        public bool IsClosed { get { return _IsClosed; } set { _IsClosed = value; DoPropertyChanged("IsClosed"); } }

        private int _TabIndex;
        public int TabIndex { get { return _TabIndex; } set { _TabIndex = value; DoPropertyChanged("TabIndex"); } }

        private string[] _PortNames;
        public string[] PortNames { get { return _PortNames; } set { _PortNames = value; DoPropertyChanged("PortNames"); } }

        private string _SelectedPortName;
        public string SelectedPortName { get { return _SelectedPortName; } set { _SelectedPortName = value; DoPropertyChanged("SelectedPortName"); } }

        public void CheckComport()
        {
            var usbDevices = new List<string>();
            try
            {
                var searcher = new ManagementObjectSearcher(
                   @"root\CIMV2", "SELECT * FROM Win32_PnPEntity");
                // Any exception thrown while enumerating or parsing is swallowed by the empty
                // catch below. Ports collected up to that point are still processed afterwards.
                foreach (ManagementObject device in searcher.Get())
                {
                    var deviceId = device["DeviceID"].ToString();
                    if (deviceId.Contains("USB\\VID_03EB&PID_2307"))
                    {
                        var deviceName = device["Caption"].ToString();
                        var nPort = deviceName.IndexOf("COM");
                        // nPort > 0 requires "COM" after the first character. For a caption like
                        // "Serial Device (COM5)", the substring "COM5)" loses trailing non-digits
                        // until it ends in a digit, giving "COM5".
                        if (nPort > 0)
                        {
                            var s = new System.Text.StringBuilder(deviceName.Substring(nPort));
                            while (!System.Char.IsDigit(s[s.Length - 1]))
                                s.Remove(s.Length - 1, 1);

                            var portName = s.ToString();
                            usbDevices.Add(portName);
                        }
                    }
                    if (deviceId.Contains("USB\\VID_0525&PID_A4A7"))
                    {
                        var deviceName = device["Caption"].ToString();
                        var nPort = deviceName.IndexOf("COM");
                        if (nPort > 0)
                        {
                            var s = new System.Text.StringBuilder(deviceName.Substring(nPort));
                            while (!System.Char.IsDigit(s[s.Length - 1]))
                                s.Remove(s.Length - 1, 1);

                            var portName = s.ToString();
                            usbDevices.Add(portName);
                            // Only ports with this second identifier start the timer; the first
                            // identifier adds ports without touching it. Nothing here stops a
                            // running timer.
                            if (!_usbTimer.IsEnabled)
                            {
                                _usbTimer.Start();
                            }
                        }
                    }
                }
            }
            catch
            {
                //in case of access problem
            }

            //remove previously registered devices that are no longer connected
            if (usbDevices.Count == 0)
            {
                // When no matching port is found, the selection and the list are cleared, and
                // PropertyChanged fires for both even if they were already empty.
                SelectedPortName = null;
                PortNames = new string[0];
                return;
            }

            // The old names are copied so the comparison below works on a separate list.
            string[] oldPortNames = new string[PortNames.Length];
            PortNames.CopyTo(oldPortNames, 0);

            var oldPortList = new List<String>(oldPortNames);
            //nastaveni priznaku shody, ze nejake porty byly pridane nebo ubrane
            var refreshPorts = false;

            // refreshPorts becomes true if any old port is gone or any found port is new. Old
            // {COM3, COM5} with found {COM5, COM7} sets it, while found {COM5, COM3} leaves it
            // false because order is ignored.
            foreach (var port in oldPortNames)
            {
                if (!usbDevices.Contains(port))
                {
                    refreshPorts = true;
                    oldPortList.Remove(port);
                }
            }

            foreach (string port in usbDevices.ToArray())
            {
                if (!oldPortList.Contains(port))
                {
                    refreshPorts = true;
                    oldPortList.Add(port);
                }
            }

            //pokud se nikdo neukazal, nemenime view
            if (!refreshPorts)
            {
                // An unchanged set of ports leaves PortNames and SelectedPortName untouched, so no
                // PropertyChanged is raised.
                return;
            }

            oldPortList.Sort();

            // PortNames takes the found ports in WMI enumeration order.
            PortNames = usbDevices.ToArray();

            // The selection survives if its port is still present; otherwise it moves to the first
            // listed port. PortNames cannot be empty here, because usbDevices had at least one
            // entry.
            if ((SelectedPortName == null) || (!usbDevices.Contains(SelectedPortName)))
            {
                SelectedPortName = (PortNames.Length == 0) ? null : PortNames[0];
            }
        }

        /// <summary>
        /// From here on, each property is bindable state with no logic of its own, and nothing in
        /// this class assigns them.
        /// </summary>
        private ProductIxneren _IxnerenProduct;
        public ProductIxneren IxnerenProduct
        {
            get { return _IxnerenProduct; }
            set { _IxnerenProduct = value; DoPropertyChanged("IxnerenProduct"); }
        }


        private int _IxnerenVersion;
        public int IxnerenVersion { get { return _IxnerenVersion; } set { _IxnerenVersion = value; DoPropertyChanged("IxnerenVersion"); } }

        private String _Product;
        public String Product { get { return _Product; } set { _Product = value; DoPropertyChanged("Product"); } }

        private String _Serial;
        public String Serial { get { return _Serial; } set { _Serial = value; DoPropertyChanged("Serial"); } }

        private String _Description;
        public String Description { get { return _Description; } set { _Description = value; DoPropertyChanged("Description"); } }

        private bool _UsbResetEnabled;
        public bool UsbResetEnabled { get { return _UsbResetEnabled; } set { _UsbResetEnabled = value; DoPropertyChanged("UsbResetEnabled"); } }

        private bool _ConfigEnabled;
        public bool ConfigEnabled { get { return _ConfigEnabled; } set { _ConfigEnabled = value; DoPropertyChanged("ConfigEnabled"); } }

        private bool _StatusEnabled;
        public bool StatusEnabled { get { return _StatusEnabled; } set { _StatusEnabled = value; DoPropertyChanged("StatusEnabled"); } }

        private bool _syslogEnabled;
        public bool SyslogEnabled { get { return _syslogEnabled; } set { _syslogEnabled = value; DoPropertyChanged("SyslogEnabled"); } }

        private bool _CloseEnabled;
        public bool CloseEnabled { get { return _CloseEnabled; } set { _CloseEnabled = value; DoPropertyChanged("CloseEnabled"); } }
        private bool _TabEnabled = true;
        public bool TabEnabled { get { return _TabEnabled; } set { _TabEnabled = value; DoPropertyChanged("TabEnabled"); } }




        private String _MyProgress;
        public String MyProgress
        {
            get { return _MyProgress; }
            set { _MyProgress = value; DoPropertyChanged("MyProgress"); }
        }

        private bool _IsNotBusy;
        public bool IsNotBusy { get { return _IsNotBusy; } set { _IsNotBusy = value; DoPropertyChanged("IsNotBusy"); } }

        private bool _enabledCleanSyslog;
        public bool EnabledCleanSyslog { get { return _enabledCleanSyslog; } set { _enabledCleanSyslog = value; DoPropertyChanged("EnabledCleanSyslog"); } }
        private bool _enabledCleanUptime;
        public bool EnabledCleanUptime { get { return _enabledCleanUptime; } set { _enabledCleanUptime = value; DoPropertyChanged("EnabledCleanUptime"); } }
        private bool _hasUserPrivileges;
        public bool HasUserPrivileges { get => _hasUserPrivileges; set { _hasUserPrivileges = value; DoPropertyChanged("HasUserPrivileges"); } }

    }
}

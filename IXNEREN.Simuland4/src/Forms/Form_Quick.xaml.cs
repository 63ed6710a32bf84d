/*
 * Shows the loaded Ixneren devices of the current project as one grid row each and lets the user
 * view and bulk-edit one group of settings at a time: IP, mask, gateway and DNS, per-port PoE, ATU
 * egress mode, learning disable, or MACB watchdog. Devices load on a worker thread. CreatePorts
 * and CreateNonPort then build each row's cells, and FixTable rebuilds the mode columns on every
 * mode change. Read and Write run on worker threads that call Connect on each device config. OK
 * copies every row into the project configs and saves them. Grid column CommonColumnCount + i,
 * PortNames[i] and each row's i-th port cell all refer to the same port.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Net;
using System.Data;
using System.Net.NetworkInformation;
using IXNEREN.Devices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Threading;
using IXNEREN.Projects;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Devices.Resources;
using IXNEREN.Share;
using IXNEREN.Translates;
using Syncfusion.UI.Xaml.Grid;
using Syncfusion.UI.Xaml.ScrollAxis;
using Syncfusion.Windows.Shared;


namespace IXNEREN.Simuland4.Forms {
    /// <summary>
    /// Логика взаимодействия для Form_Quick.xaml
    /// </summary>
    public partial class Form_Quick : ChromelessWindow {

        private class IPComparer : IComparer<IPAddress> {
            public int Compare(IPAddress a, IPAddress b) {
                byte[] aBytes = a.GetAddressBytes();
                byte[] bBytes = b.GetAddressBytes();

                for (int i = 0; i < aBytes.Length; i++) {
                    if (aBytes[i] < bBytes[i]) return -1;
                    if (aBytes[i] > bBytes[i]) return 1;
                }

                return 0;
            }
        }

        /// <summary>
        /// Looked up once by UpdateScrollIndicatorVisibility. It stays null until the grid's visual
        /// tree contains a ScrollViewer, and each later call tries the lookup again.
        /// </summary>
        private ScrollViewer _cachedScrollViewer;
        /// <summary>
        /// Loaded can fire more than once for a window. This flag keeps devices from being loaded
        /// and added to MyList twice.
        /// </summary>
        private bool wasLoaded = false;

        /// <summary>
        /// FixTable keeps grid columns below this index and rebuilds the ones from it on for each
        /// mode. Grid column index minus this value gives the port index, so column 6 means
        /// PortNames[2] and PortsPoe[2].
        /// </summary>
        protected readonly int CommonColumnCount = 4;

        /// <summary>
        /// Union of port names over all rows, filled by CreatePorts. Index i here matches index i
        /// of every row's PortsPoe, PortsAtu and PortsLearning, and the header of the i-th mode
        /// column.
        /// </summary>
        private List<string> PortNames = new List<string>();

        /// <summary>
        /// Position of the cell being activated, recorded before selection changes. The row index
        /// is one more than the item's index in MyList, as SelectionChanged relies on; for example,
        /// item 0 sits on row 1.
        /// </summary>
        private int lastColumn = -1;
        private int lastRow = -1;
        /// <summary>
        /// Rows that were selected before the latest click. The cell-edit handlers copy an edited
        /// value to all of these rows when there are two or more.
        /// </summary>
        private VM_Quick_Item[] lastSelected = Array.Empty<VM_Quick_Item>();
        /// <summary>
        /// Set while SelectionChanged restores the old selection itself. It makes the handler
        /// ignore the selection events its own SelectRows calls raise.
        /// </summary>
        private bool blockme = false;

        public Form_Quick() {
            InitializeComponent();
            x_VM.IsOpEnabled = true;
            x_VM.PropertyChanged += x_VM_PropertyChanged;
            FixMenu();
        }

        private void ChromelessWindow_Loaded(object sender, RoutedEventArgs e) {
            if(wasLoaded)
                return;
            wasLoaded = true;

            // Device configs are built off the UI thread. Each finished row is marshalled back
            // through Dispatcher.Invoke inside LoadDevices.
            ParameterizedThreadStart s = new ParameterizedThreadStart(LoadDevices);
            Thread loadThread = new Thread(s);
            loadThread.Start();

            // После полной загрузки UI обновляем видимость индикатора
            Dispatcher.BeginInvoke(() => {
                UpdateScrollIndicatorVisibility();
            }, System.Windows.Threading.DispatcherPriority.Loaded);

        }

        /// <summary>
        /// Runs on the load thread. It builds one VM_Quick_Item per loaded device in IP order. Each
        /// item gets a model, a config object and the IP fields read from that config. Once all
        /// rows are in, port and non-port cells and the columns are built on the UI thread.
        /// </summary>
        private void LoadDevices(Object obj) {
            
            // The comparer makes rows appear in numeric address order, which is also the order the
            // IP dialog later walks when it hands out consecutive addresses.
            IOrderedEnumerable<Cfg_DeviceIxneren> devs = App_Global.CurrentProject.Devices2.OfType<Cfg_DeviceIxneren>().OrderBy(o => o.Ip, new IPComparer());

            foreach (Cfg_DeviceIxneren cfg in devs) {
                // Devices not marked as loaded get no row at all, so no later step touches them.
                if(!cfg.IsLoaded)
                    continue;
                VM_Quick_Item q = new VM_Quick_Item();
                try {
                    q.Dev = cfg;
                    q.Model = ModelDevice.GetModel(q.Dev.IxnerenProduct, q.Dev.IxnerenVersion);
                    // The cast throws if NewDevice returns another config type. That failure, like
                    // one from GetModel or ReadIpFromConfig, lands in the catch below.
                    q.Config = (Dev_ConfigIxneren)Dev_ConfigAny.NewDevice(cfg);
                    ReadIpFromConfig(q);
                }
                catch {
                    continue;
                }
                // MyList is bound to the grid, so items are added on the UI thread. Invoke waits
                // until each add is done.
                Dispatcher.Invoke(() => { x_VM.MyList.Add(q); });
            }

            // All rows must be in MyList before CreatePorts collects port names. FixTable must
            // come after CreatePorts because it makes one column per entry of PortNames.
            Dispatcher.Invoke(() => {
                CreatePorts();
                CreateNonPort();
                FixTable();
            });

        }

        /// <summary>
        /// Only a change of ModeSelected swaps the context menu and rebuilds the columns; other
        /// view-model property changes are ignored.
        /// </summary>
        private void x_VM_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e) {
            if(!e.PropertyName.Equals(nameof(x_VM.ModeSelected)))
                return;
            FixMenu();
            FixTable();
        }

        /// <summary>
        /// The "contMenu" resource is attached only in Ip mode. Its item goes through
        /// MenuItem_Click to the same dialog as a double-click, which does nothing in other modes.
        /// </summary>
        private void FixMenu() {
            
            if(x_VM.ModeSelected.Key == QuickTableMode.Ip) {
                x_DataGrid.ContextMenu = (ContextMenu)FindResource("contMenu");
            } else {
                x_DataGrid.ContextMenu = null;
            }
        }

        /// <summary>
        /// Single requires exactly one IpIxnerenConfig in Configs and in ConfigsDef, and throws
        /// otherwise. LoadDevices then drops the device. The DNS config is optional: with none,
        /// NewDns is "".
        /// </summary>
        private void ReadIpFromConfig(VM_Quick_Item q) {
            IpIxnerenConfig c = q.Config.Configs.OfType<IpIxnerenConfig>().Single();
            DnsIxnerenConfig c2 = q.Config.Configs.OfType<DnsIxnerenConfig>().SingleOrDefault();

            IpIxnerenConfig def = q.Config.ConfigsDef.OfType<IpIxnerenConfig>().Single();
            DnsIxnerenConfig def2 = q.Config.ConfigsDef.OfType<DnsIxnerenConfig>().SingleOrDefault();

            q.NewIp = def.Ip.ToString();
            q.NewMask = def.Mask.ToString();
            q.NewGw = def.Gw.ToString();

            q.NewIp = c.Ip.ToString();
            q.NewMask = c.Mask.ToString();
            q.NewGw = c.Gw.ToString();
            q.NewDns = def2 != null ? def2.Dns1.ToString() : "";
            q.NewDns = c2 != null ? c2.Dns1.ToString() : "";
            // False blacks out and disables the DNS cell in Ip mode. The double-click dialog then
            // leaves NewDns alone for this row.
            q.IsDnsAvailable = c2 != null;
        }

        /// <summary>
        /// Copies the row's IP text fields back into the project config entries in Configs;
        /// ConfigsDef is not touched. ui_Ok_Click calls it for every row whatever the mode, so IP
        /// text always goes back through IpAddr.Parse and IpMask.Parse. DNS is written only when
        /// the device has a DNS config.
        /// </summary>
        private void WriteIpToConfig(VM_Quick_Item q) {
            IpIxnerenConfig c = q.Config.Configs.OfType<IpIxnerenConfig>().Single();
            DnsIxnerenConfig c2 = q.Config.Configs.OfType<DnsIxnerenConfig>().SingleOrDefault();

            c.Ip = IpAddr.Parse(q.NewIp);
            c.Mask = IpMask.Parse(q.NewMask);
            c.Gw = IpAddr.Parse(q.NewGw);
            if(c2 != null)
                c2.Dns1 = IpAddr.Parse(q.NewDns);
        }

        /// <summary>
        /// For each name in PortNames, the row's PoE cell at the same index is written into every
        /// port of the device with that name. Unavailable cells are skipped, so a port the device
        /// lacks, or one without PoeControl, is left as it is.
        /// </summary>
        private void WritePoeToConfig(VM_Quick_Item q) {
            for(int i = 0; i < PortNames.Count(); i++) {
                Cfg_PortPoeQuick p = q.PortsPoe[i];
                if(!p.IsAvailable)
                    continue;
                for(int j = 0; j < q.Config.Ports.Count; j++) {
                    if(!q.Config.Ports[j].PortName.Equals(PortNames[i]))
                        continue;
                    q.Config.Ports[j].PoeControl.Enabled = p.PoeEnabled;
                }
            }
        }

        /// <summary>
        /// Writes the watchdog cell into the first Configs entry that is a DiagnosticHiddenConfig,
        /// and only when the cell is available. Any exception, such as a device with no such entry,
        /// is caught and ignored, so OK goes on with the next step for this device.
        /// </summary>
        private void WriteMacbWatchdogToConfig(VM_Quick_Item q) {
            try {
                Cfg_MacbWatchdogQuick p = q.MacbWatchdog;
                if(!p.IsAvailable)
                    return;
                (q.Config.Configs.First(x => typeof(DiagnosticHiddenConfig).IsAssignableFrom(x.GetType())) as DiagnosticHiddenConfig).MacbWatchdogEnabled = p.Val;
            }
            catch(Exception exc) {
            }
        }

        /// <summary>
        /// Same matching by port name as WritePoeToConfig. The ATU settings sit on port config types
        /// of their own, so they are written through the property name, as WriteToDc does.
        /// </summary>
        private void WriteAtuToConfig(VM_Quick_Item q) {
            for(int i = 0; i < PortNames.Count(); i++) {
                Cfg_PortAtuQuick p = q.PortsAtu[i];
                if(!p.IsAvailable)
                    continue;
                for(int j = 0; j < q.Config.Ports.Count; j++) {
                    if(!q.Config.Ports[j].PortName.Equals(PortNames[i]))
                        continue;
                    q.Config.Ports[j].Atu.GetType().GetProperty("EgressMode").SetValue(q.Config.Ports[j].Atu, p.AtuEgressMode, null);
                }
            }
        }

        /// <summary>
        /// Same port-name matching as WritePoeToConfig. A ticked cell writes true into the
        /// LearnDisable property of the port's Atu object, set by reflection because it is only
        /// known by name here.
        /// </summary>
        private void WriteLearningToConfig(VM_Quick_Item q) {
            for(int i = 0; i < PortNames.Count(); i++) {
                Cfg_PortBoolQuick p = q.PortsLearning[i];
                if(!p.IsAvailable)
                    continue;
                for(int j = 0; j < q.Config.Ports.Count; j++) {
                    if(!q.Config.Ports[j].PortName.Equals(PortNames[i]))
                        continue;
                    q.Config.Ports[j].Atu.GetType().GetProperty("LearnDisable").SetValue(q.Config.Ports[j].Atu, p.Val, null);
                }
            }
        }

        /// <summary>
        /// PortNames becomes every port name of the listed devices, in the order first met, and
        /// each row gets one PoE, ATU and learning cell per name. A cell is available where the
        /// device has that port with the setting; its default comes from the downloaded config
        /// and its value from the project config, so a cell that differs starts as changed.
        /// </summary>
        private void CreatePorts() {
            // All names are collected before any cells are made, so every row gets the same number
            // of cells in the same order. For example, devices with ports {P1,P2} and {P2,P3} give
            // P1,P2,P3, and the first device's P3 cells are unavailable.
            PortNames.Clear();
            foreach(VM_Quick_Item q in x_VM.MyList) {
                foreach(PortAllGroup port in q.Config.Ports) {
                    if(!PortNames.Contains(port.PortName))
                        PortNames.Add(port.PortName);
                }
            }

            foreach(VM_Quick_Item q in x_VM.MyList) {
                foreach(string name in PortNames) {
                    // FirstOrDefault yields null for a port the device lacks. The null-conditional
                    // checks below then make every cell for that name unavailable.
                    PortAllGroup port = q.Config.Ports.FirstOrDefault(w => w.PortName.Equals(name));
                    PortAllGroup portDef = q.Config.PortsDef.FirstOrDefault(w => w.PortName.Equals(name));

                    Cfg_PortPoeQuick poe = new Cfg_PortPoeQuick();
                    poe.IsAvailable = port?.PoeControl != null && portDef?.PoeControl != null;
                    if(poe.IsAvailable) {
                        poe.PoeEnabled = portDef.PoeControl.Enabled;
                        poe.SetDefault();
                        poe.PoeEnabled = port.PoeControl.Enabled;
                    }
                    q.PortsPoe.Add(poe);

                    Cfg_PortAtuQuick atu = new Cfg_PortAtuQuick();
                    // ReadPortSetting returns null for a missing Atu or a missing property. The
                    // type test then fails, and so does any value of another enum type, so such a
                    // cell is unavailable.
                    object egress = ReadPortSetting(port?.Atu, "EgressMode");
                    object egressDef = ReadPortSetting(portDef?.Atu, "EgressMode");
                    atu.IsAvailable = egress is PortAtu6097EgressMode && egressDef is PortAtu6097EgressMode;
                    if(atu.IsAvailable) {
                        atu.AtuEgressMode = (PortAtu6097EgressMode)egressDef;
                        atu.SetDefault();
                        atu.AtuEgressMode = (PortAtu6097EgressMode)egress;
                    }
                    q.PortsAtu.Add(atu);

                    Cfg_PortBoolQuick learning = new Cfg_PortBoolQuick();
                    object learn = ReadPortSetting(port?.Atu, "LearnDisable");
                    object learnDef = ReadPortSetting(portDef?.Atu, "LearnDisable");
                    // Learning needs a bool LearnDisable on both the project and the downloaded
                    // Atu object. A missing value on either side leaves the cell unavailable.
                    learning.IsAvailable = learn is bool && learnDef is bool;
                    if(learning.IsAvailable) {
                        learning.Val = (bool)learnDef;
                        learning.SetDefault();
                        learning.Val = (bool)learn;
                    }
                    q.PortsLearning.Add(learning);
                }
            }
        }

        /// <summary>
        /// Reads a property by name from whichever runtime type the config has. It returns null
        /// instead of throwing when the config is null or has no such property.
        /// </summary>
        private static object ReadPortSetting(BaseConfig config, string property) {
            return config?.GetType().GetProperty(property)?.GetValue(config, null);
        }

        /// <summary>
        /// Sets up the watchdog cell for switch devices only. Val is cleared and made the default
        /// first, so a switch that does not support it still has a consistent baseline. A supported
        /// one then takes its default from ConfigsDef and its value from Configs.
        /// </summary>
        private void CreateNonPort() {
            foreach(VM_Quick_Item q in x_VM.MyList) {

                try {
                    if(q.Dev is Cfg_DeviceIxnerenSwitch) {
                        Cfg_DeviceIxnerenSwitch d = (Cfg_DeviceIxnerenSwitch)q.Dev;
                        q.MacbWatchdog.IsAvailable = d.IsMacbWatchdogSupported;
                        q.MacbWatchdog.Val = false;
                        q.MacbWatchdog.SetDefault();
                        if(q.MacbWatchdog.IsAvailable) {
                            // First throws when no entry is a DiagnosticHiddenConfig. The catch
                            // below then marks the cell unavailable instead of letting one device
                            // stop the loop.
                            q.MacbWatchdog.ValDefault = (q.Config.ConfigsDef.First(x => typeof(DiagnosticHiddenConfig).IsAssignableFrom(x.GetType())) as DiagnosticHiddenConfig).MacbWatchdogEnabled;
                            q.MacbWatchdog.Val = (q.Config.Configs.First(x => typeof(DiagnosticHiddenConfig).IsAssignableFrom(x.GetType())) as DiagnosticHiddenConfig).MacbWatchdogEnabled;
                        }
                    }
                }
                catch(Exception) {
                    q.MacbWatchdog.IsAvailable = false;
                }
            }
        }

        /// <summary>
        /// Drops every column from CommonColumnCount on and adds the columns for the current mode.
        /// A mode with no case here leaves only the common columns. The scroll indicator is checked
        /// again after layout, because the grid width changes with the columns.
        /// </summary>
        private void FixTable() {
            // Очищаем текущие пользовательские колонки
            while(x_DataGrid.Columns.Count() > CommonColumnCount) {
                x_DataGrid.Columns.RemoveAt(CommonColumnCount);
            }

            switch(x_VM.ModeSelected.Key) {

                // Добавление одноименных колонок
                case QuickTableMode.Ip:
                    AddTableIp();
                    break;
                case QuickTableMode.Poe:
                    AddTablePoe();
                    break;
                case QuickTableMode.Atu:
                    AddTableAtu();
                    break;
                case QuickTableMode.LearningDisable:
                    AddTableLearning();
                    break;
                case QuickTableMode.MacbWatchdog:
                    AddTableMacbWatchdog();
                    break;
            }
            
            // После полной загрузки UI обновляем видимость индикатора
            Dispatcher.BeginInvoke(() => {
                UpdateScrollIndicatorVisibility();
            }, System.Windows.Threading.DispatcherPriority.Loaded);
        }

        /// <summary>
        /// Adds four text columns bound to the row's IP fields, each turning red while its
        /// IsChanged flag is true. In the DNS column the unavailable trigger comes first. Under the
        /// WPF rule that a later trigger wins when both set Background, a changed DNS cell shows
        /// red even when it is disabled.
        /// </summary>
        private void AddTableIp() {
            // Добавление колонок с IP параметрами нижнего уровня
            GridTextColumn col = new GridTextColumn();
            col.HeaderText = TM_Text.NewIp;
            col.MappingName = nameof(VM_Quick_Item.NewIp);
            x_DataGrid.Columns.Add(col);
            Style st = new Style(typeof(GridCell));
            st.TargetType = typeof(GridCell);
            DataTrigger tr = new DataTrigger();
            tr.Binding = new Binding(nameof(VM_Quick_Item.IsChangedIp));
            tr.Value = true;
            tr.Setters.Add(new Setter(Control.BackgroundProperty, new SolidColorBrush(Colors.Red)));
            st.Triggers.Add(tr);
            col.CellStyle = st;

            col = new GridTextColumn();
            col.HeaderText = TM_Text.NewMask;
            col.MappingName = nameof(VM_Quick_Item.NewMask);
            x_DataGrid.Columns.Add(col);
            st = new Style(typeof(GridCell));
            st.TargetType = typeof(GridCell);
            tr = new DataTrigger();
            tr.Binding = new Binding(nameof(VM_Quick_Item.IsChangedMask));
            tr.Value = true;
            tr.Setters.Add(new Setter(Control.BackgroundProperty, new SolidColorBrush(Colors.Red)));
            st.Triggers.Add(tr);
            col.CellStyle = st;

            col = new GridTextColumn();
            col.HeaderText = TM_Text.NewGw;
            col.MappingName = nameof(VM_Quick_Item.NewGw);
            x_DataGrid.Columns.Add(col);
            st = new Style(typeof(GridCell));
            st.TargetType = typeof(GridCell);
            tr = new DataTrigger();
            tr.Binding = new Binding(nameof(VM_Quick_Item.IsChangedGw));
            tr.Value = true;
            tr.Setters.Add(new Setter(Control.BackgroundProperty, new SolidColorBrush(Colors.Red)));
            st.Triggers.Add(tr);
            col.CellStyle = st;

            col = new GridTextColumn();
            col.HeaderText = TM_Text.NewDns;
            col.MappingName = nameof(VM_Quick_Item.NewDns);
            x_DataGrid.Columns.Add(col);
            st = new Style(typeof(GridCell));
            st.TargetType = typeof(GridCell);
            tr = new DataTrigger();
            tr.Binding = new Binding(nameof(VM_Quick_Item.IsDnsAvailable));
            tr.Value = false;
            tr.Setters.Add(new Setter(Control.BackgroundProperty, new SolidColorBrush(Colors.Black)));
            tr.Setters.Add(new Setter(Control.IsEnabledProperty, false));
            st.Triggers.Add(tr);
            tr = new DataTrigger();
            tr.Binding = new Binding(nameof(VM_Quick_Item.IsChangedDns));
            tr.Value = true;
            tr.Setters.Add(new Setter(Control.BackgroundProperty, new SolidColorBrush(Colors.Red)));
            st.Triggers.Add(tr);
            col.CellStyle = st;
        }

        /// <summary>
        /// One check-box column per port, bound by an indexed path such as "PortsPoe[2].PoeEnabled"
        /// on the row item. The cell turns black and disabled where the port has no PoE cell, and
        /// red while the value differs from its baseline.
        /// </summary>
        private void AddTablePoe() {
            for(int i = 0; i < PortNames.Count(); i++) {
                // Пользовательская колонка
                GridCheckBoxColumn col = new GridCheckBoxColumn();
                col.AllowEditing = true;
                col.MappingName = $"{nameof(VM_Quick_Item.PortsPoe)}[{i}].{nameof(Cfg_PortPoeQuick.PoeEnabled)}";
                col.HeaderText = PortNames[i];
                col.Width = 50;
                Style st = new Style(typeof(GridCell));
                st.TargetType = typeof(GridCell);
                DataTrigger tr = new DataTrigger();
                tr.Binding = new Binding($"{nameof(VM_Quick_Item.PortsPoe)}[{i}].{nameof(Cfg_PortPoeQuick.IsAvailable)}");
                tr.Value = false;
                tr.Setters.Add(new Setter(Control.BackgroundProperty, new SolidColorBrush(Colors.Black)));
                tr.Setters.Add(new Setter(Control.IsEnabledProperty, false));
                st.Triggers.Add(tr);
                tr = new DataTrigger();
                tr.Binding = new Binding($"{nameof(VM_Quick_Item.PortsPoe)}[{i}].{nameof(Cfg_PortPoeQuick.IsChanged)}");
                tr.Value = true;
                tr.Setters.Add(new Setter(Control.BackgroundProperty, new SolidColorBrush(Colors.Red)));
                st.Triggers.Add(tr);
                col.CellStyle = st;
                x_DataGrid.Columns.Add(col);
            }
        }

        private void AddTableAtu() {
            // Both the enum value and its translated text are kept. With SelectedValuePath "Key"
            // the cell stores the enum and shows the text, and CurrentCellDropDownSelectionChanged
            // reads the Key from the selected pair. One array serves every column.
            KeyValuePair<PortAtu6097EgressMode, String>[] comboSource = new KeyValuePair<PortAtu6097EgressMode, String>[] {
                        new KeyValuePair<PortAtu6097EgressMode, string>(PortAtu6097EgressMode.NoUnknownDa, Translate.GetEnumString(PortAtu6097EgressMode.NoUnknownDa)),
                        new KeyValuePair<PortAtu6097EgressMode, string>(PortAtu6097EgressMode.NoMulticastDa, Translate.GetEnumString(PortAtu6097EgressMode.NoMulticastDa)),
                        new KeyValuePair<PortAtu6097EgressMode, string>(PortAtu6097EgressMode.NoUnicastDa, Translate.GetEnumString(PortAtu6097EgressMode.NoUnicastDa)),
                        new KeyValuePair<PortAtu6097EgressMode, string>(PortAtu6097EgressMode.All, Translate.GetEnumString(PortAtu6097EgressMode.All))
                    };

            for(int i = 0; i < PortNames.Count(); i++) {
                GridComboBoxColumn col = new GridComboBoxColumn();
                col.AllowEditing = true;
                col.MappingName = $"{nameof(VM_Quick_Item.PortsAtu)}[{i}].{nameof(Cfg_PortAtuQuick.AtuEgressMode)}";
                col.HeaderText = PortNames[i];
                col.Width = 100;
                col.SelectedValuePath = "Key";
                col.DisplayMemberPath = "Value";
                col.ItemsSource = comboSource;
                Style st = new Style(typeof(GridCell));
                st.TargetType = typeof(GridCell);
                DataTrigger tr = new DataTrigger();
                tr.Binding = new Binding($"{nameof(VM_Quick_Item.PortsAtu)}[{i}].{nameof(Cfg_PortAtuQuick.IsAvailable)}");
                tr.Value = false;
                tr.Setters.Add(new Setter(Control.BackgroundProperty, new SolidColorBrush(Colors.Black)));
                tr.Setters.Add(new Setter(Control.IsEnabledProperty, false));
                st.Triggers.Add(tr);
                tr = new DataTrigger();
                tr.Binding = new Binding($"{nameof(VM_Quick_Item.PortsAtu)}[{i}].{nameof(Cfg_PortAtuQuick.IsChanged)}");
                tr.Value = true;
                tr.Setters.Add(new Setter(Control.BackgroundProperty, new SolidColorBrush(Colors.Red)));
                st.Triggers.Add(tr);
                col.CellStyle = st;
                x_DataGrid.Columns.Add(col);
            }
        }

        /// <summary>
        /// Same layout as the PoE columns, bound to "PortsLearning[i].Val" on the row item, with
        /// the same black and red cell triggers.
        /// </summary>
        private void AddTableLearning() {
            for(int i = 0; i < PortNames.Count(); i++) {
                // Пользовательская колонка
                GridCheckBoxColumn col = new GridCheckBoxColumn();
                col.AllowEditing = true;
                col.MappingName = $"{nameof(VM_Quick_Item.PortsLearning)}[{i}].{nameof(Cfg_PortBoolQuick.Val)}";
                col.HeaderText = PortNames[i];
                col.Width = 50;
                Style st = new Style(typeof(GridCell));
                st.TargetType = typeof(GridCell);
                DataTrigger tr = new DataTrigger();
                tr.Binding = new Binding($"{nameof(VM_Quick_Item.PortsLearning)}[{i}].{nameof(Cfg_PortBoolQuick.IsAvailable)}");
                tr.Value = false;
                tr.Setters.Add(new Setter(Control.BackgroundProperty, new SolidColorBrush(Colors.Black)));
                tr.Setters.Add(new Setter(Control.IsEnabledProperty, false));
                st.Triggers.Add(tr);
                tr = new DataTrigger();
                tr.Binding = new Binding($"{nameof(VM_Quick_Item.PortsLearning)}[{i}].{nameof(Cfg_PortBoolQuick.IsChanged)}");
                tr.Value = true;
                tr.Setters.Add(new Setter(Control.BackgroundProperty, new SolidColorBrush(Colors.Red)));
                st.Triggers.Add(tr);
                col.CellStyle = st;
                x_DataGrid.Columns.Add(col);
            }
        }

        /// <summary>
        /// A single column, since the watchdog is one value per device and has no port index.
        /// </summary>
        private void AddTableMacbWatchdog() {
            GridCheckBoxColumn col = new GridCheckBoxColumn();
            col.AllowEditing = true;
            col.MappingName = $"{nameof(VM_Quick_Item.MacbWatchdog)}.{nameof(Cfg_PortBoolQuick.Val)}";
            col.HeaderText = TM_Text.Enable;
            col.Width = 65;
            Style st = new Style(typeof(GridCell));
            st.TargetType = typeof(GridCell);
            DataTrigger tr = new DataTrigger();
            tr.Binding = new Binding($"{nameof(VM_Quick_Item.MacbWatchdog)}.{nameof(Cfg_PortBoolQuick.IsAvailable)}");
            tr.Value = false;
            tr.Setters.Add(new Setter(Control.BackgroundProperty, new SolidColorBrush(Colors.Black)));
            tr.Setters.Add(new Setter(Control.IsEnabledProperty, false));
            st.Triggers.Add(tr);
            tr = new DataTrigger();
            tr.Binding = new Binding($"{nameof(VM_Quick_Item.MacbWatchdog)}.{nameof(Cfg_PortBoolQuick.IsChanged)}");
            tr.Value = true;
            tr.Setters.Add(new Setter(Control.BackgroundProperty, new SolidColorBrush(Colors.Red)));
            st.Triggers.Add(tr);
            col.CellStyle = st;
            x_DataGrid.Columns.Add(col);
        }

        /// <summary>
        /// Runs before the selection changes, so SelectionChanged can tell whether the click landed
        /// in a mode column of a row that was already selected.
        /// </summary>
        private void x_DataGrid_CurrentCellActivating(object? sender, CurrentCellActivatingEventArgs args) {
            lastColumn = args.CurrentRowColumnIndex.ColumnIndex;
            lastRow = args.CurrentRowColumnIndex.RowIndex;
        }

        /// <summary>
        /// Keeps a multi-row selection when the user clicks a mode cell in one of those rows, so
        /// the next edit can be copied to all of them. A click in a common column, or on another
        /// row, simply takes the new selection.
        /// </summary>
        private void x_DataGrid_SelectionChanged(object? sender, GridSelectionChangedEventArgs e) {
            if(blockme)
                return;
            if(lastColumn >= CommonColumnCount) {
                bool cont = false;
                foreach(VM_Quick_Item q in lastSelected) {
                    // Row index = list index + 1, matching lastRow. For example, MyList[2] is row
                    // 3.
                    int index = x_VM.MyList.IndexOf(q) + 1;
                    if(index == lastRow) {
                        cont = true;
                    }
                }

                if(cont) {
                    // Отменяем изменение выделения
                    blockme = true;
                    foreach(VM_Quick_Item q in lastSelected) {
                        int index = x_VM.MyList.IndexOf(q) + 1;
                        x_DataGrid.SelectRows(index, index);
                    }
                    blockme = false;
                    return;
                }
            }
            lastSelected = x_DataGrid.SelectedItems.OfType<VM_Quick_Item>().ToArray();
        }

        /// <summary>
        /// With two or more rows selected, the value just edited in the current row is copied to
        /// the same cell of every selected row where that cell is available. Editing grid column 5
        /// in Poe mode copies PortsPoe[1].PoeEnabled. ATU combo edits go through the drop-down
        /// handler instead.
        /// </summary>
        private void x_DataGrid_CurrentCellValueChanged(object? sender, CurrentCellValueChangedEventArgs args) {
            if(lastSelected.Length <= 1)
                return;
            int col = args.RowColumnIndex.ColumnIndex;
            foreach(VM_Quick_Item q in lastSelected) {
                switch(x_VM.ModeSelected.Key) {
                    case QuickTableMode.Poe:
                        if(q.PortsPoe[col - CommonColumnCount].IsAvailable)
                            q.PortsPoe[col - CommonColumnCount].PoeEnabled = ((VM_Quick_Item)x_DataGrid.CurrentItem).PortsPoe[col - CommonColumnCount].PoeEnabled;
                        break;
                    case QuickTableMode.LearningDisable:
                        if(q.PortsLearning[col - CommonColumnCount].IsAvailable)
                            q.PortsLearning[col - CommonColumnCount].Val = ((VM_Quick_Item)x_DataGrid.CurrentItem).PortsLearning[col - CommonColumnCount].Val;
                        break;
                    case QuickTableMode.MacbWatchdog:
                        if(q.MacbWatchdog.IsAvailable)
                            q.MacbWatchdog.Val = ((VM_Quick_Item)x_DataGrid.CurrentItem).MacbWatchdog.Val;
                        break;
                }
            }
        }

        /// <summary>
        /// ATU cells are combo boxes, so their edits arrive here. The selected KeyValuePair from
        /// comboSource supplies the enum that is copied to the same port of every available
        /// selected row.
        /// </summary>
        private void x_DataGrid_CurrentCellDropDownSelectionChanged(object? sender, CurrentCellDropDownSelectionChangedEventArgs args) {
            if(lastSelected.Length <= 1)
                return;
            int col = args.RowColumnIndex.ColumnIndex;
            foreach(VM_Quick_Item q in lastSelected) {
                switch(x_VM.ModeSelected.Key) {
                    case QuickTableMode.Atu:
                        if(q.PortsAtu[col - CommonColumnCount].IsAvailable)
                            q.PortsAtu[col - CommonColumnCount].AtuEgressMode = ((KeyValuePair<PortAtu6097EgressMode, String>)args.SelectedItem).Key;
                        break;
                }
            }
        }

        /// <summary>
        /// Aborts the Read or Write thread that was started last and every per-device read thread
        /// still listed. Read, Write, OK and Cancel all call it before doing anything else.
        /// </summary>
        private void KillThread() {
            if(thm != null) {
                thm.Abort();
            }
            foreach(Thread l in tt) {
                l.Abort();
            }
        }

        /// <summary>
        /// Per-device read threads started by ReadDevices. They are polled until all have ended,
        /// and the list is then cleared.
        /// </summary>
        List<Thread> tt = new List<Thread>();
        Thread? thm;

        /// <summary>
        /// With no rows nothing is started. Otherwise operations are disabled while ReadDevices
        /// runs on its own thread; ReadDevices sets IsOpEnabled back when done.
        /// </summary>
        private void ui_Read_Click(object sender, RoutedEventArgs e) {
            KillThread();
            if(x_VM.MyList.Count() > 0) {
                x_VM.IsOpEnabled = false;
                thm = new Thread(ReadDevices);
                thm.Start();
            }
            
        }

        /// <summary>
        /// In the port modes, a device with no available cell is marked Done without a read thread.
        /// Every other device is marked Processing and gets its own th_Read thread, so devices are
        /// read in parallel. Ip and MacbWatchdog modes always start a thread.
        /// </summary>
        private void ReadDevices(object obj) {
            // Заполняем состояния
            foreach(VM_Quick_Item di in x_VM.MyList) {
                switch(x_VM.ModeSelected.Key) {
                    case QuickTableMode.Poe:
                        if(!di.PortsPoe.Where(w => w.IsAvailable).Any()) {
                            Dispatcher.Invoke(() => { di.State = E_QuickDevStatus.Done; });
                            continue;
                        }
                        break;
                    case QuickTableMode.Atu:
                        if(!di.PortsAtu.Where(w => w.IsAvailable).Any()) {
                            Dispatcher.Invoke(() => { di.State = E_QuickDevStatus.Done; });
                            continue;
                        }
                        break;
                    case QuickTableMode.LearningDisable:
                        if(!di.PortsLearning.Where(w => w.IsAvailable).Any()) {
                            Dispatcher.Invoke(() => { di.State = E_QuickDevStatus.Done; });
                            continue;
                        }
                        break;
                }
                Dispatcher.Invoke(() => { di.State = E_QuickDevStatus.Processing; });

                // Чтение конфигурации
                ParameterizedThreadStart s = new ParameterizedThreadStart(th_Read);
                Thread thread = new Thread(s);
                tt.Add(thread);
                thread.Start(di);
            }
            // Polls every 250 ms until no read thread is alive, so IsOpEnabled comes back only
            // after every device has ended as Done or Error.
            while(true) {
                bool anyAlive = false;
                foreach(Thread thread in tt) {
                    if(thread.IsAlive) {
                        anyAlive = true;
                    }
                }
                if(!anyAlive) {
                    break;
                } else {
                    Thread.Sleep(250);
                }
            }
            tt.Clear();
            x_VM.IsOpEnabled = true;
        }

        /// <summary>
        /// After Connect, each available cell of the current mode takes its value from the matching
        /// Configs entry and SetDefault makes it the baseline, so a read cell starts unchanged. Any
        /// exception marks the device Error, and Disconnect runs in every case.
        /// </summary>
        private void th_Read(Object obj) {
            VM_Quick_Item q = (VM_Quick_Item)obj;
            try {
                q.Config.Connect(false);

                for(int i = 0; i < PortNames.Count(); i++) {
                    switch(x_VM.ModeSelected.Key) {
                        case QuickTableMode.Poe:
                            if(!q.PortsPoe[i].IsAvailable)
                                continue;
                            for(int j = 0; j < q.Config.Ports.Count; j++) {
                                if(!q.Config.Ports[j].PortName.Equals(PortNames[i]))
                                    continue;
                                // The port's PoeControl Key picks its entry in Configs. Single
                                // throws on zero or several matches, which ends the device's read
                                // as Error.
                                IKey key = q.Config.Configs.Where(w => w.Key.Equals(q.Config.Ports[j].PoeControl.Key)).Single();
                                PropertyInfo pi = key.GetType().GetProperty("Enabled");
                                // Without an Enabled property the cell keeps its old value, and
                                // the SetDefault below makes that old value the baseline.
                                if(pi == null)
                                    break;
                                q.PortsPoe[i].PoeEnabled = (bool)pi.GetValue(key, null);
                                break;
                            }
                            q.PortsPoe[i].SetDefault();
                            break;
                        case QuickTableMode.Atu:
                            if(!q.PortsAtu[i].IsAvailable)
                                continue;
                            for(int j = 0; j < q.Config.Ports.Count; j++) {
                                if(!q.Config.Ports[j].PortName.Equals(PortNames[i]))
                                    continue;
                                IKey key = q.Config.Configs.Where(w => w.Key.Equals(q.Config.Ports[j].Atu.Key)).Single();
                                PropertyInfo pi = key.GetType().GetProperty("EgressMode");
                                if(pi == null)
                                    break;
                                q.PortsAtu[i].AtuEgressMode = (PortAtu6097EgressMode)pi.GetValue(key, null);
                                break;
                            }
                            q.PortsAtu[i].SetDefault();
                            break;
                        case QuickTableMode.LearningDisable:
                            if(!q.PortsLearning[i].IsAvailable)
                                continue;
                            for(int j = 0; j < q.Config.Ports.Count; j++) {
                                if(!q.Config.Ports[j].PortName.Equals(PortNames[i]))
                                    continue;
                                IKey key = q.Config.Configs.Where(w => w.Key.Equals(q.Config.Ports[j].Atu.Key)).Single();
                                PropertyInfo pi = key.GetType().GetProperty("LearnDisable");
                                if(pi == null)
                                    break;
                                q.PortsLearning[i].Val = (bool)pi.GetValue(key, null);
                                break;
                            }
                            q.PortsLearning[i].SetDefault();
                            break;
                    }
                }

                // Ip and MacbWatchdog are per-device settings, so they are read once after the
                // port loop, which does nothing in these modes.
                switch(x_VM.ModeSelected.Key) {
                    case QuickTableMode.Ip:
                        IpIxnerenConfig nowIp = q.Config.Configs.OfType<IpIxnerenConfig>().Single();
                        DnsIxnerenConfig nowDns = q.Config.Configs.OfType<DnsIxnerenConfig>().SingleOrDefault();
                        q.NewIp = nowIp.Ip.ToString();
                        q.IsChangedIp = false;
                        q.NewMask = nowIp.Mask.ToString();
                        q.IsChangedMask = false;
                        q.NewGw = nowIp.Gw.ToString();
                        q.IsChangedGw = false;
                        q.NewDns = nowDns != null ? nowDns.Dns1.ToString() : "";
                        q.IsChangedDns = false;
                        break;
                    case QuickTableMode.MacbWatchdog:
                        try {
                            IKey key = q.Config.Configs.First(x => typeof(DiagnosticHiddenConfig).IsAssignableFrom(x.GetType()));
                            PropertyInfo pi = key.GetType().GetProperty("MacbWatchdogEnabled");
                            if(pi == null)
                                break;
                            // Val and ValDefault both get the read value, which makes them equal.
                            // A cell that was unavailable instead gets ValDefault = !v, so its
                            // baseline and value differ once it becomes available below.
                            bool v = q.MacbWatchdog.Val = (bool)pi.GetValue(key, null);
                            q.MacbWatchdog.ValDefault = v;
                            if(!q.MacbWatchdog.IsAvailable) {
                                q.MacbWatchdog.ValDefault = !v;
                                q.MacbWatchdog.Val = v;
                            }
                            q.MacbWatchdog.IsAvailable = true;
                        }
                        catch(Exception exc) {
                            // A device with no DiagnosticHiddenConfig, or a value that is not a
                            // bool, leaves the watchdog unavailable without marking the whole read
                            // as Error.
                            q.MacbWatchdog.IsAvailable = false;
                        }
                        break;
                }

                Dispatcher.Invoke(() => { q.State = E_QuickDevStatus.Done; });
            }
            catch {
                Dispatcher.Invoke(() => { q.State = E_QuickDevStatus.Error; });
            }
            finally {
                q.Config.Disconnect();
            }
        }

        /// <summary>
        /// Rows are marked Processing here, on the UI thread, before WriteDevices starts.
        /// WriteDevices then moves each row to Done or Error.
        /// </summary>
        private void ui_Write_Click(object sender, RoutedEventArgs e) {
            KillThread();
            if(x_VM.MyList.Count() > 0) {
                x_VM.IsOpEnabled = false;
                // Заполняем состояния
                foreach(VM_Quick_Item di in x_VM.MyList) {
                    di.State = E_QuickDevStatus.Processing;
                }

                thm = new Thread(WriteDevices);
                thm.Start();
            }

        }

        /// <summary>
        /// Writes devices one after another on this thread; th_NewWrite is called directly, not on
        /// a thread of its own. A device with nothing changed in the current mode is marked Done
        /// without connecting. MacbWatchdog mode has no skip here.
        /// </summary>
        private void WriteDevices(object obj) {

            // Запись конфигурации
            foreach(VM_Quick_Item di in x_VM.MyList) {
                switch(x_VM.ModeSelected.Key) {
                    case QuickTableMode.Ip:
                        if(!di.IsChangedIp && !di.IsChangedMask && !di.IsChangedGw && !di.IsChangedDns) {
                            Dispatcher.Invoke(() => { di.State = E_QuickDevStatus.Done; });
                            continue;
                        }
                        break;
                    case QuickTableMode.Poe:
                        if(!di.PortsPoe.Where(w => w.IsAvailable && w.IsChanged).Any()) {
                            Dispatcher.Invoke(() => { di.State = E_QuickDevStatus.Done; });
                            continue;
                        }
                        break;
                    case QuickTableMode.Atu:
                        if(!di.PortsAtu.Where(w => w.IsAvailable && w.IsChanged).Any()) {
                            Dispatcher.Invoke(() => { di.State = E_QuickDevStatus.Done; });
                            continue;
                        }
                        break;
                    case QuickTableMode.LearningDisable:
                        if(!di.PortsLearning.Where(w => w.IsAvailable && w.IsChanged).Any()) {
                            Dispatcher.Invoke(() => { di.State = E_QuickDevStatus.Done; });
                            continue;
                        }
                        break;
                }

                // Запись конфигурации
                th_NewWrite(di);
            }
            x_VM.IsOpEnabled = true;
        }

        /// <summary>
        /// The order matters. The changed values are written while connected, then into ConfigsDef,
        /// then into Configs again after the disconnect, and the defaults are saved. The changed
        /// flags are reset last, since every write step skips cells whose IsChanged is false. On an
        /// exception the flags stay set, so the next Write sends the same cells again.
        /// </summary>
        private void th_NewWrite(Object obj) {
            VM_Quick_Item q = (VM_Quick_Item)obj;
            
            try {

                WriteToDevice(q);
                WriteToDcDownload(q);
                WriteToDc(q);
                SaveDcDownload(q);

                ResetChangedFlags(q);

                Dispatcher.Invoke(() => { q.State = E_QuickDevStatus.Done; });
            }
            catch {
                Dispatcher.Invoke(() => { q.State = E_QuickDevStatus.Error; });
            }
        }

        /// <summary>
        /// SaveDef stores the defaults. The result of IsConfigModified is then passed to
        /// IsLocalConfigModified, and the device connections are refreshed.
        /// </summary>
        private void SaveDcDownload(VM_Quick_Item q) {
            q.Config.SaveDef();

            q.Config.IsLocalConfigModified(q.Config.IsConfigModified());
            q.Config.RefreshDeviceConnections();
        }

        /// <summary>
        /// WriteToDc runs while connected. The finally block disconnects even when a write throws,
        /// and the exception still reaches th_NewWrite, which marks the device Error.
        /// </summary>
        private void WriteToDevice(VM_Quick_Item q) {
            try {
                q.Config.Connect(false);
                WriteToDc(q);
            }
            finally {
                q?.Config?.Disconnect();
            }
        }

        /// <summary>
        /// Writes only cells that are both available and changed into the Configs entries, looked
        /// up by each port's Key. In Ip mode only the changed fields are parsed and written, and
        /// DNS only when the device has a DNS config.
        /// </summary>
        private void WriteToDc(VM_Quick_Item q) {
            for(int i = 0; i < PortNames.Count(); i++) {
                switch(x_VM.ModeSelected.Key) {
                    case QuickTableMode.Poe:
                        if(!q.PortsPoe[i].IsAvailable || !q.PortsPoe[i].IsChanged)
                            continue;
                        for(int j = 0; j < q.Config.Ports.Count; j++) {
                            if(!q.Config.Ports[j].PortName.Equals(PortNames[i]))
                                continue;
                            IKey keyActual = q.Config.Configs.Where(w => w.Key.Equals(q.Config.Ports[j].PoeControl.Key)).Single();
                            PropertyInfo pi = keyActual.GetType().GetProperty("Enabled");
                            if(pi == null)
                                break;
                            pi.SetValue(keyActual, q.PortsPoe[i].PoeEnabled, null);
                            break;
                        }
                        break;
                    case QuickTableMode.Atu:
                        if(!q.PortsAtu[i].IsAvailable || !q.PortsAtu[i].IsChanged)
                            continue;

                        for(int j = 0; j < q.Config.Ports.Count; j++) {
                            if(!q.Config.Ports[j].PortName.Equals(PortNames[i]))
                                continue;

                            IKey keyActual = q.Config.Configs.Where(w => w.Key.Equals(q.Config.Ports[j].Atu.Key)).Single();
                            PropertyInfo pi = keyActual.GetType().GetProperty("EgressMode");
                            if(pi == null)
                                break;
                            pi.SetValue(keyActual, q.PortsAtu[i].AtuEgressMode, null);
                            break;
                        }
                        break;
                    case QuickTableMode.LearningDisable:
                        if(!q.PortsLearning[i].IsAvailable || !q.PortsLearning[i].IsChanged)
                            continue;
                        for(int j = 0; j < q.Config.Ports.Count; j++) {
                            if(!q.Config.Ports[j].PortName.Equals(PortNames[i]))
                                continue;
                            IKey keyActual = q.Config.Configs.Where(w => w.Key.Equals(q.Config.Ports[j].Atu.Key)).Single();
                            PropertyInfo pi = keyActual.GetType().GetProperty("LearnDisable");
                            if(pi == null)
                                break;
                            pi.SetValue(keyActual, q.PortsLearning[i].Val, null);
                            break;
                        }
                        break;
                }
            }

                switch(x_VM.ModeSelected.Key) {
                    case QuickTableMode.Ip:
                        IpIxnerenConfig nowIp = q.Config.Configs.OfType<IpIxnerenConfig>().Single();
                        DnsIxnerenConfig nowDns = q.Config.Configs.OfType<DnsIxnerenConfig>().SingleOrDefault();

                        if(q.IsChangedDns && nowDns != null) {
                            nowDns.Dns1 = IpAddr.Parse(q.NewDns);
                        }
                        if(q.IsChangedIp) {
                            nowIp.Ip = IpAddr.Parse(q.NewIp);
                        }
                        if(q.IsChangedMask) {
                            nowIp.Mask = IpMask.Parse(q.NewMask);
                        }
                        if(q.IsChangedGw) {
                            nowIp.Gw = IpAddr.Parse(q.NewGw);
                        }
                        break;
                    case QuickTableMode.MacbWatchdog:
                        if(q.MacbWatchdog.IsAvailable && q.MacbWatchdog.IsChanged) {
                            IKey keyActual = q.Config.Configs.First(x => typeof(DiagnosticHiddenConfig).IsAssignableFrom(x.GetType()));
                            PropertyInfo pi = keyActual.GetType().GetProperty("MacbWatchdogEnabled");
                            if(pi == null)
                                break;
                            pi.SetValue(keyActual, q.MacbWatchdog.Val, null);
                        }
                        break;
                }
        }

        /// <summary>
        /// Same cells as WriteToDc, written into ConfigsDef. The Key comes from the port in Ports,
        /// so ConfigsDef must hold exactly one entry with that Key. Otherwise Single throws and the
        /// device ends as Error.
        /// </summary>
        private void WriteToDcDownload(VM_Quick_Item q) {
            for(int i = 0; i < PortNames.Count(); i++) {
                switch(x_VM.ModeSelected.Key) {
                    case QuickTableMode.Poe:
                        if(!q.PortsPoe[i].IsAvailable || !q.PortsPoe[i].IsChanged)
                            continue;
                        for(int j = 0; j < q.Config.Ports.Count; j++) {
                            if(!q.Config.Ports[j].PortName.Equals(PortNames[i]))
                                continue;
                            IKey keyDef = q.Config.ConfigsDef.Where(w => w.Key.Equals(q.Config.Ports[j].PoeControl.Key)).Single();
                            PropertyInfo pi = keyDef.GetType().GetProperty("Enabled");
                            if(pi == null)
                                break;
                            pi.SetValue(keyDef, q.PortsPoe[i].PoeEnabled, null);
                            break;
                        }
                        break;
                    case QuickTableMode.Atu:
                        if(!q.PortsAtu[i].IsAvailable || !q.PortsAtu[i].IsChanged)
                            continue;
                        for(int j = 0; j < q.Config.Ports.Count; j++) {
                            if(!q.Config.Ports[j].PortName.Equals(PortNames[i]))
                                continue;
                            IKey keyDef = q.Config.ConfigsDef.Where(w => w.Key.Equals(q.Config.Ports[j].Atu.Key)).Single();
                            PropertyInfo pi = keyDef.GetType().GetProperty("EgressMode");
                            if(pi == null)
                                break;
                            pi.SetValue(keyDef, q.PortsAtu[i].AtuEgressMode, null);
                            break;
                        }
                        break;
                    case QuickTableMode.LearningDisable:
                        if(!q.PortsLearning[i].IsAvailable || !q.PortsLearning[i].IsChanged)
                            continue;
                        for(int j = 0; j < q.Config.Ports.Count; j++) {
                            if(!q.Config.Ports[j].PortName.Equals(PortNames[i]))
                                continue;
                            IKey keyDef = q.Config.ConfigsDef.Where(w => w.Key.Equals(q.Config.Ports[j].Atu.Key)).Single();
                            PropertyInfo pi = keyDef.GetType().GetProperty("LearnDisable");
                            if(pi == null)
                                break;
                            pi.SetValue(keyDef, q.PortsLearning[i].Val, null);
                            break;
                        }
                        break;
                }
            }

            switch(x_VM.ModeSelected.Key) {
                case QuickTableMode.Ip:
                    IpIxnerenConfig defIp = q.Config.ConfigsDef.OfType<IpIxnerenConfig>().Single();
                    DnsIxnerenConfig defDns = q.Config.ConfigsDef.OfType<DnsIxnerenConfig>().SingleOrDefault();

                    if(q.IsChangedDns && defDns != null) {
                        defDns.Dns1 = IpAddr.Parse(q.NewDns);
                    }
                    if(q.IsChangedIp) {
                        defIp.Ip = IpAddr.Parse(q.NewIp);
                    }
                    if(q.IsChangedMask) {
                        defIp.Mask = IpMask.Parse(q.NewMask);
                    }
                    if(q.IsChangedGw) {
                        defIp.Gw = IpAddr.Parse(q.NewGw);
                    }
                    break;
                case QuickTableMode.MacbWatchdog:
                    if(q.MacbWatchdog.IsAvailable && q.MacbWatchdog.IsChanged) {
                        IKey keyDef = q.Config.ConfigsDef.First(x => typeof(DiagnosticHiddenConfig).IsAssignableFrom(x.GetType()));
                        PropertyInfo pi = keyDef.GetType().GetProperty("MacbWatchdogEnabled");
                        if(pi == null)
                            break;
                        pi.SetValue(keyDef, q.MacbWatchdog.Val, null);
                    }
                    break;
            }
        }

        /// <summary>
        /// Makes each written cell's current value its new baseline, which clears its red marking.
        /// The inner loop only confirms that the device has a port with that name before calling
        /// SetDefault. In Ip mode the four flags are simply cleared.
        /// </summary>
        private void ResetChangedFlags(VM_Quick_Item q) {
            for(int i = 0; i < PortNames.Count(); i++) {
                switch(x_VM.ModeSelected.Key) {
                    case QuickTableMode.Poe:
                        if(!q.PortsPoe[i].IsAvailable || !q.PortsPoe[i].IsChanged)
                            continue;
                        for(int j = 0; j < q.Config.Ports.Count; j++) {
                            if(!q.Config.Ports[j].PortName.Equals(PortNames[i]))
                                continue;
                            q.PortsPoe[i].SetDefault();
                            break;
                        }
                        break;
                    case QuickTableMode.Atu:
                        if(!q.PortsAtu[i].IsAvailable || !q.PortsAtu[i].IsChanged)
                            continue;
                        for(int j = 0; j < q.Config.Ports.Count; j++) {
                            if(!q.Config.Ports[j].PortName.Equals(PortNames[i]))
                                continue;
                            q.PortsAtu[i].SetDefault();
                            break;
                        }
                        break;
                    case QuickTableMode.LearningDisable:
                        if(!q.PortsLearning[i].IsAvailable || !q.PortsLearning[i].IsChanged)
                            continue;
                        for(int j = 0; j < q.Config.Ports.Count; j++) {
                            if(!q.Config.Ports[j].PortName.Equals(PortNames[i]))
                                continue;
                            q.PortsLearning[i].SetDefault();
                            break;
                        }
                        break;
                }
            }

            switch(x_VM.ModeSelected.Key) {
                case QuickTableMode.Ip:
                    if(q.IsChangedDns) {
                        q.IsChangedDns = false;
                    }
                    if(q.IsChangedIp) {
                        q.IsChangedIp = false;
                    }
                    if(q.IsChangedMask) {
                        q.IsChangedMask = false;
                    }
                    if(q.IsChangedGw) {
                        q.IsChangedGw = false;
                    }
                    break;
                case QuickTableMode.MacbWatchdog:
                    if(q.MacbWatchdog.IsAvailable && q.MacbWatchdog.IsChanged) {
                        q.MacbWatchdog.SetDefault();
                    }
                    break;
            }
        }


        /// <summary>
        /// Works only in Ip mode. The first selected row supplies the start values for
        /// Form_QuickIp, and nothing happens if its IP, mask or gateway is not a valid address. An
        /// unparsable DNS falls back to the row's own IP.
        /// </summary>
        private void x_DataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e) {
            if(x_DataGrid.SelectedItems.Count() == 0)
                return;

            switch(x_VM.ModeSelected.Key) {
                case QuickTableMode.Ip:
                    VM_Quick_Item q = x_DataGrid.SelectedItems.OfType<VM_Quick_Item>().First();
                    if(!IPAddress.TryParse(q.NewIp, out IPAddress ipAddress) || !IPAddress.TryParse(q.NewMask, out IPAddress maskAddress) || !IPAddress.TryParse(q.NewGw, out IPAddress gwAddress))
                        return;
                    Form_QuickIp f = new Form_QuickIp();
                    C_IpNetwork n = new C_IpNetwork();
                    n.IpAddr = ipAddress;
                    n.IpMask = maskAddress;
                    n.GwAddr = gwAddress;
                    if(IPAddress.TryParse(q.NewDns, out IPAddress dnsAddress))
                        n.DnsAddr = dnsAddress;
                    else
                        n.DnsAddr = IPAddress.Parse(q.NewIp);
                    n.ClearIp();
                    f.x_VM.Networks.Add(n);
                    f.x_VM.SelectedNetwork = n;
                    // The dialog is told how many rows will get an address from the range it is
                    // asked to choose.
                    f.x_VM.DevCount = x_DataGrid.SelectedItems.OfType<VM_Quick_Item>().Count();
                    f.x_VM.Ip_First = q.NewIp;
                    f.x_VM.Ip_Mask = q.NewMask;
                    f.x_VM.Ip_Gw = q.NewGw;
                    if(q.IsDnsAvailable) {
                        f.x_VM.Ip_Dns = q.NewDns;
                    }
                    f.Owner = this;
                    f.ShowDialog();
                    // Rows are only updated when the dialog reports IsClosed. Any other way of
                    // closing leaves the rows as they were.
                    if(!f.x_VM.IsClosed)
                        return;
                    IpAddr ip = IpAddr.Parse(f.x_VM.Ip_First);
                    // Rows get addresses in selection order, starting from Ip_First and moving on
                    // with SetNext after each row. One more SetNext follows for each match with
                    // the selected network's IpAddr, GwAddr or DnsAddr, checked in that order.
                    // Mask, gateway and, where available, DNS are copied to every row.
                    foreach(VM_Quick_Item qq in x_DataGrid.SelectedItems.OfType<VM_Quick_Item>()) {
                        qq.NewIp = ip.ToString();
                        qq.NewMask = f.x_VM.Ip_Mask;
                        qq.NewGw = f.x_VM.Ip_Gw;
                        if(qq.IsDnsAvailable) {
                            qq.NewDns = f.x_VM.Ip_Dns;
                        }
                        ip.SetNext();
                        if(ip.ToString().Equals(f.x_VM.SelectedNetwork.IpAddr.ToString())) {
                            ip.SetNext();
                        }
                        if(ip.ToString().Equals(f.x_VM.SelectedNetwork.GwAddr.ToString())) {
                            ip.SetNext();
                        }
                        if(ip.ToString().Equals(f.x_VM.SelectedNetwork.DnsAddr.ToString())) {
                            ip.SetNext();
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Copies every row's values for all five groups into the project configs, not just the
        /// current mode's, and saves each config. IsClosed = true tells whoever opened the window
        /// that OK was used.
        /// </summary>
        private void ui_Ok_Click(object sender, RoutedEventArgs e) {
            KillThread();
            foreach(VM_Quick_Item q in x_VM.MyList) {
                WriteIpToConfig(q);
                WritePoeToConfig(q);
                WriteAtuToConfig(q);
                WriteLearningToConfig(q);
                WriteMacbWatchdogToConfig(q);
                q.Config.Save();
            }
            x_VM.IsClosed = true;
            this.Close();
        }

        /// <summary>
        /// Closes without calling Save on any row's config and leaves IsClosed unset.
        /// </summary>
        private void ui_Cancel_Click(object sender, RoutedEventArgs e) {
            KillThread();
            this.Close();
        }

        /// <summary>
        /// Reuses the double-click handler. That handler reads neither sender nor e, so null
        /// arguments are accepted.
        /// </summary>
        private void MenuItem_Click(object sender, RoutedEventArgs e) {
            x_DataGrid_MouseDoubleClick(null, null);
        }


        /// <summary>
        /// Both a resize and a scroll can change how much horizontal scroll remains, so both
        /// recheck the indicator.
        /// </summary>
        private void DataGridContainer_SizeChanged(object sender, SizeChangedEventArgs e) {
            UpdateScrollIndicatorVisibility();
        }

        private void x_DataGrid_ScrollChanged(object sender, ScrollChangedEventArgs e) {
            UpdateScrollIndicatorVisibility();
        }

        /// <summary>
        /// Shows the indicator while more than 32 px of horizontal scroll remain. With
        /// ScrollableWidth 300, an offset of 250 is below 268 and the indicator shows, while an
        /// offset of 270 collapses it. Before the template exists, the null checks make it do
        /// nothing.
        /// </summary>
        private void UpdateScrollIndicatorVisibility() {
            if(x_DataGrid == null || GridScrollIndicator == null)
                return;

            // Находим ScrollViewer только один раз
            if(_cachedScrollViewer == null) {
                _cachedScrollViewer = GetScrollViewer(x_DataGrid);
            }

            if(_cachedScrollViewer == null)
                return;

            // Устанавливаем видимость в зависимости от возможности горизонтальной прокрутки
            bool canScrollHorizontally = _cachedScrollViewer.HorizontalOffset < (_cachedScrollViewer.ScrollableWidth - 32); // 32 - ширина индикатора
            GridScrollIndicator.Visibility = canScrollHorizontally ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Depth-first search of the visual tree below element, not counting element itself.
        /// Children are visited in order, and the first ScrollViewer reached, at any depth, is
        /// returned; null means none was found.
        /// </summary>
        private ScrollViewer GetScrollViewer(DependencyObject element) {
            if(element == null)
                return null;

            for(int i = 0; i < System.Windows.Media.VisualTreeHelper.GetChildrenCount(element); i++) {
                DependencyObject child = System.Windows.Media.VisualTreeHelper.GetChild(element, i);

                if(child is ScrollViewer scrollViewer)
                    return scrollViewer;

                ScrollViewer result = GetScrollViewer(child);
                if(result != null)
                    return result;
            }

            return null;
        }
    }
}

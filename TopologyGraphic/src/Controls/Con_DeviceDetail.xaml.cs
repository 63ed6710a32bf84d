/*
 * Shows one device's front panel as a read-only diagram and turns status readings into LED states,
 * colors and tooltips on it. The constructor binds the control to itself, sets the diagram spacing
 * and the non-editable flag, attaches the device and builds a DeviceLayout from the topology. Each
 * reading arrives as a DeviceDetailCmdArgs through Con_DeviceDetail_Update, which runs the link,
 * supply, IO tooltip, IO LED, power, PoE, ring and bus updaters in that order against the ports,
 * LEDs and tooltips held by one shared DeviceGraphic. Each updater changes the panel from the
 * reading only when the reading is not Default and its ReadingResult is RESULT_OK, and most of
 * them otherwise put their part back to an offline look. SaveChanges and AddNeighborDevice push
 * diagram changes back into the layout's topology manager.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using IXNEREN.Share.MessageBox;
using IXNEREN.Translates;
using ShareIxneren.Devices;
using ShareIxneren.Interfaces;
using Syncfusion.Windows.Diagram;
using TopologyGraphic.Core.Device;
using TopologyGraphic.Core.Device.Items;
using TopologyGraphic.Core.Device.Layout;
using TopologyGraphic.Events;
using TopologyGraphic.Global;

namespace TopologyGraphic.Controls
{
    public partial class Con_DeviceDetail : GraphicControl
    {
        #region Variables

        /// <summary>
        /// Holds the device, its topology, ports, LEDs and tooltips. Every updater below reads and
        /// changes this one instance, and the layout built in LoadData draws from it, so it must be
        /// filled before LoadData runs.
        /// </summary>
        private DeviceGraphic _device = new DeviceGraphic();

        public event DeviceDetailCmdHandler UpdateLed;
        public event DeviceDetailCmdHandler UpdateLink;
        public event DeviceDetailCmdHandler OnSfpChange;
        #endregion

        /// <summary>
        /// Ticks once per second after diagram_Loaded starts it; its Tick handler has an empty
        /// body.
        /// </summary>
        System.Windows.Threading.DispatcherTimer statusTimer = new System.Windows.Threading.DispatcherTimer();
        #region Construct
        /// <summary>
        /// DataContext is set before InitializeComponent so XAML bindings resolve against this
        /// control. IntializeModel can run before the device is attached because IsEditable writes
        /// to _device, which already exists from its field initializer. Dev must be set before
        /// LoadData, since the layout is built from _device.
        /// </summary>
        public Con_DeviceDetail(IDevice device, Cfg_TopologyFront topology)
        {
            DataContext = this;
            InitializeComponent();
            IntializeModel();
            _device.Dev = device;
            // The Cfg_TopologyFront argument is passed as the Cfg_Topology base type that the
            // override accepts.
            LoadData(topology);

            // The interval and handler are set here, but the timer only starts when diagram_Loaded
            // fires.
            statusTimer.Interval = TimeSpan.FromMilliseconds(1000);
            statusTimer.Tick += new EventHandler(statusTimer_Tick);
        }

        /// <summary>
        /// Stores the topology on the device first, because the new DeviceLayout is built over View
        /// and that same device, then redraws it. Each call replaces the previous layout object.
        /// </summary>
        protected override void LoadData(Cfg_Topology topology)
        {
            _device.Topology = topology;
            _layout = new DeviceLayout(View, _device);
            _layout.DiagramRefresh();
        }

        private void statusTimer_Tick(object sender, EventArgs e)
        {
        }

        #endregion

        #region Functions

        /// <summary>
        /// Copies each port's link status onto the port of the same name and drives the LED named
        /// "&lt;port&gt;_LED": green and ON for LinkUp, OFF for LinkDown or Unknown. For any other
        /// link value the color is still set to green while the state stays as it was. Example: key
        /// "P1" with LinkUp sets port P1 to LinkUp and lights "P1_LED".
        /// </summary>
        private void Con_DeviceDetail_UpdateLink(DeviceDetailCmdArgs e)
        {
            try
            {
                // A default or failed reading goes to the else branch, which marks every port
                // Unknown and leaves the LEDs untouched.
                if ((e.Default == false) && (e.ReadingResult == DeviceDetailCmdArgs.RESULT_OK))
                {
                    foreach (KeyValuePair<string, PortStatus> port in e.PortStatus)
                    {
                        // The inner try keeps one bad port from stopping the loop. A key with no
                        // matching port, or with several, makes Single throw
                        // InvalidOperationException, which is ignored, and the LED for that key is
                        // then not updated either.
                        try
                        {
                            _device.Ports
                              .Where(x => x.Name.Equals(port.Key))
                              .Single().Link = port.Value.LinkStatus;

                            // SingleOrDefault returns null when no LED has the name, so a port
                            // without an LED only gets its Link set; two LEDs sharing the name
                            // throw and are ignored like a missing port.
                            LED ledLink = _device.LEDS.SingleOrDefault(x => x.Name.Equals(port.Key + "_LED"));
                            if (ledLink != null)
                            {
                                ledLink.Color = LedColor.Green;
                                switch (port.Value.LinkStatus)
                                {
                                    case LinkStatus.LinkUp:
                                        ledLink.State = LedState.ON;

                                        break;
                                    case LinkStatus.Unknown:
                                    case LinkStatus.LinkDown:
                                        ledLink.State = LedState.OFF;

                                        break;
                                }
                            }
                        }
                        catch (InvalidOperationException)
                        {
                            //Ok. Nothing found.
                        }
                        catch (Exception ex)
                        {
                            // Other errors show one message box per failing port entry.
                            WPFMessageBox.Show(ex.Message);
                        }
                    }
                }
                else
                {
                    foreach (PortBase port in _device.Ports)
                    {
                        port.Link = LinkStatus.Unknown;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Collects the nodes whose IsSelected is true from the control's Model.Nodes, in node
        /// order; the list is empty when nothing is selected.
        /// </summary>
        List<Syncfusion.Windows.Diagram.Node> SelectedItems(DiagramModel diagram_model)
        {
            List<Syncfusion.Windows.Diagram.Node> selected_items = new List<Syncfusion.Windows.Diagram.Node>();
            foreach (Syncfusion.Windows.Diagram.Node node in Model.Nodes)
            {
                if (node.IsSelected == true)
                    selected_items.Add(node);
            }
            return selected_items;
        }
        #endregion

        /// <summary>
        /// Starts the status timer once the diagram has loaded, but only when the control has
        /// finished initialization; exceptions are swallowed.
        /// </summary>
        private void diagram_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (IsInitialized)
                {
                    statusTimer.Start();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Marks the device as not editable and sets the tree spacing the layout uses between
        /// subtrees, horizontally and vertically.
        /// </summary>
        private void IntializeModel()
        {
            IsEditable = false;
            Model.SpaceBetweenSubTrees = 80;
            Model.HorizontalSpacing = 40;
            Model.VerticalSpacing = 10;
        }

        /// <summary>
        /// Exports the selected nodes as ports of a new DeviceGraphic, positioned relative to the
        /// front panel node, and saves it as XML.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            string modelText = Model.ToString();
            string viewText = View.ToString();

            List<Syncfusion.Windows.Diagram.Node> selItems = SelectedItems(Model);
            DeviceGraphic newDevGrafic = new DeviceGraphic();
            Syncfusion.Windows.Diagram.Node device = _device.GetNodeFrontpanel();
            // The front panel's offset becomes the origin. Example: panel at (100, 50) and a
            // selected node at (130.6, 72.2) give a port offset of (31, 22) after rounding to
            // whole units.
            Point zero = new Point(device.OffsetX, device.OffsetY);

            foreach (var item in selItems)
            {
                PortBase port = new PortBase();
                port.OffsetX = Math.Round(item.OffsetX - zero.X, 0);
                port.OffsetY = Math.Round(item.OffsetY - zero.Y, 0);
                port.Height = Math.Round(item.Height, 0);
                port.Width = Math.Round(item.Width, 0);
                // The node label becomes the port name; height and width above are rounded the
                // same way as the offsets.
                port.Name = item.Label;
                newDevGrafic.Ports.Add(port);
            }
            // The target path is the current user's desktop folder joined with the fixed name
            // test.xml.
            newDevGrafic.SaveXml(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "test.xml"));
        }

        /// <summary>
        /// Passes through to the DeviceGraphic; the control keeps no copy of the flag.
        /// </summary>
        public bool IsEditable
        {
            get
            {
                return _device.IsEditable;
            }
            set
            {
                _device.IsEditable = value;
            }
        }

        /// <summary>
        /// Read-only access to the IDevice given to the constructor.
        /// </summary>
        public IDevice Device
        {
            get
            {
                return _device.Dev;
            }
        }

        /// <summary>
        /// Returns true when key occurs in name at a spot not directly followed by a digit, trying
        /// each occurrence in turn. Example: name "poe_p10_p1", key "p1": the hit at index 4 is
        /// followed by "0", so the search resumes at index 5, finds index 8, and that hit ends the
        /// string, giving true.
        /// </summary>
        private static bool ContainsPortKey(string name, string key)
        {
            // Ordinal search is case-sensitive, which is why the PoE caller lower-cases both
            // strings before calling.
            int idx = name.IndexOf(key, StringComparison.Ordinal);
            while (idx >= 0)
            {
                int end = idx + key.Length;
                if (end >= name.Length || !char.IsDigit(name[end]))
                    return true;
                // Restarting one character past the previous hit, not past its end, also finds
                // overlapping occurrences.
                idx = name.IndexOf(key, idx + 1, StringComparison.Ordinal);
            }
            return false;
        }

        /// <summary>
        /// Drives PoE LEDs. An LED belongs to a port when its lower-cased name contains both "poe"
        /// and the port key. The key must not be followed by a digit, so a key like "P1" does not
        /// match LEDs named after "P10".
        /// </summary>
        private void Con_DeviceDetail_UpdatePoELed(DeviceDetailCmdArgs e)
        {
            try
            {
                if ((e.Default == false) && (e.ReadingResult == DeviceDetailCmdArgs.RESULT_OK))
                {
                    foreach (KeyValuePair<string, PortStatus> port in e.PortStatus)
                    {
                        try
                        {
                            PoeStatus st = port.Value.PoeStatus;
                            // Both the LED name and the port key are lower-cased, so an LED
                            // "PoE_P1" matches key "p1". The query is lazy, so each Count, First
                            // and Last below runs it again over LEDS.
                            IEnumerable<LED> ledPoE = _device.LEDS.Where(x => x.Name.ToLower().Contains("poe") && ContainsPortKey(x.Name.ToLower(), port.Key.ToLower()));
                            // With one LED per port its meaning depends on the flashing mode:
                            // uSemiNegative lights it green for Unknown and turns it off when
                            // power is Up, uSemiPositive does the reverse, and any other mode
                            // leaves the state alone and shows status by color only.
                            if (ledPoE.Count() == 1)
                            {
                                if (e.PoeLedFlashingStatus.Mode == PoeLedFlashingMode.uSemiNegative)
                                {
                                    switch (port.Value.PoeStatus)
                                    {
                                        case PoeStatus.Up:
                                            ledPoE.First().State = LedState.OFF;
                                            break;
                                        case PoeStatus.Fail:
                                        case PoeStatus.Shortcircuit:
                                            // Fail and Shortcircuit share the same
                                            // PoeFailuSemiBlicking sequence, so the panel shows
                                            // both the same way.
                                            ledPoE.First().State = LedState.Blicking;
                                            ledPoE.First().BlickingSequence = new PoeFailuSemiBlicking();
                                            break;
                                        case PoeStatus.Unknown:
                                        default:
                                            ledPoE.First().State = LedState.ON;
                                            ledPoE.First().Color = LedColor.Green;
                                            break;
                                    }
                                }
                                else if (e.PoeLedFlashingStatus.Mode == PoeLedFlashingMode.uSemiPositive)
                                {
                                    switch (port.Value.PoeStatus)
                                    {
                                        case PoeStatus.Up:
                                            ledPoE.First().State = LedState.ON;
                                            ledPoE.First().Color = LedColor.Green;
                                            break;
                                        case PoeStatus.Fail:
                                        case PoeStatus.Shortcircuit:
                                            ledPoE.First().State = LedState.Blicking;
                                            ledPoE.First().BlickingSequence = new PoeFailuSemiBlicking();
                                            break;
                                        case PoeStatus.Unknown:
                                        default:
                                            ledPoE.First().State = LedState.OFF;
                                            break;
                                    }
                                }
                                else
                                {
                                    // State is not touched in this mode, so the LED keeps whatever
                                    // state earlier readings gave it.
                                    switch (port.Value.PoeStatus)
                                    {
                                        case PoeStatus.Up:
                                            ledPoE.First().Color = LedColor.Green;
                                            break;
                                        case PoeStatus.Fail:
                                        case PoeStatus.Shortcircuit:
                                            ledPoE.First().Color = LedColor.Red;
                                            break;
                                        case PoeStatus.Unknown:
                                        default:
                                            ledPoE.First().Color = LedColor.White;
                                            break;
                                    }
                                }
                            }
                            else if (ledPoE.Count() == 2)
                            {
                                bool isFirst = ledPoE.First().Name.ToLower().Contains("fail");
                                LED ledFail = isFirst ? ledPoE.First() : ledPoE.Last();
                                LED ledOk = isFirst ? ledPoE.Last() : ledPoE.First();

                                // Only colors are set in the two-LED case; states stay as they
                                // were.
                                switch (port.Value.PoeStatus)
                                {
                                    case PoeStatus.Up:
                                        ledOk.Color = LedColor.Green;
                                        ledFail.Color = LedColor.White;
                                        break;
                                    case PoeStatus.Fail:
                                    case PoeStatus.Shortcircuit:
                                        ledOk.Color = LedColor.White;
                                        ledFail.Color = LedColor.Red;
                                        break;
                                    case PoeStatus.Unknown:
                                    case PoeStatus.Unavailable:
                                    default:
                                        ledOk.Color = LedColor.White;
                                        ledFail.Color = LedColor.White;
                                        break;
                                }
                            }
                        }
                        catch (InvalidOperationException)
                        {
                            //Ok. Nothing found.
                        }
                        catch (Exception ex)
                        {
                            WPFMessageBox.Show(ex.Message);
                        }
                    }
                }
                else
                {
                    // The offline branch resets every LED of the device, not only PoE ones, to
                    // white and off. Because Con_DeviceDetail_Update runs this after the link, IO
                    // and power updaters, an offline reading ends with those LEDs white and off
                    // too.
                    foreach (LED poe in _device.LEDS)
                    {
                        poe.Color = LedColor.White;
                        poe.State = LedState.OFF;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Drives one status LED per ring, plus an optional failure LED. RingIdx is zero-based
        /// while LED names are one-based: index 0 looks for "RING1_LED" and "RING1_FAIL_LED",
        /// falling back to the shared "RING_LED" and "RING_FAIL_LED" when the numbered ones are
        /// missing.
        /// </summary>
        private void Con_DeviceDetail_UpdateRingLed(DeviceDetailCmdArgs e)
        {
            try
            {
                if ((e.Default == false) && (e.ReadingResult == DeviceDetailCmdArgs.RESULT_OK))
                {
                    foreach (KeyValuePair<int, RingStatus> ring in e.RingStatus)
                    {
                        try
                        {
                            // Null entries and entries with RingIdx -1 are skipped.
                            if ((ring.Value != null) && (ring.Value.RingIdx != -1))
                            {
                                LED led = null;
                                LED ledFail = null;
                                led = _device.LEDS.SingleOrDefault(x => x.Name.Equals("RING" + (ring.Value.RingIdx + 1).ToString() + "_LED"));
                                if (led == null)
                                {
                                    // Rings without their own LED share RING_LED, so with several
                                    // such rings the last one processed decides its look.
                                    led = _device.LEDS.SingleOrDefault(x => x.Name.Equals("RING_LED"));
                                }

                                // The shared failure LED fallback is looked up only once a status
                                // LED was found, so a ring with no status LED leaves any failure
                                // LED untouched.
                                ledFail = _device.LEDS.SingleOrDefault(x => x.Name.Equals("RING" + (ring.Value.RingIdx + 1).ToString() + "_FAIL_LED"));
                                if (led != null)
                                {
                                    led.Color = LedColor.Green;
                                    if (ledFail == null)
                                    {
                                        ledFail = _device.LEDS.SingleOrDefault(x => x.Name.Equals("RING_FAIL_LED"));
                                    }

                                    // The failure LED is reset to red and off on every reading;
                                    // only the two fail states below turn it on again.
                                    if (ledFail != null)
                                    {
                                        ledFail.State = LedState.OFF;
                                        ledFail.Color = LedColor.Red;
                                    }

                                    // Enabled is nullable and null counts as disabled. An enabled
                                    // ring blinks with the sequence chosen in the switch; the
                                    // sequence is still assigned when the LED is off.
                                    if (ring.Value.Enabled!= null && ring.Value.Enabled == true)
                                    {
                                        led.State = LedState.Blicking;
                                    }
                                    else
                                    {
                                        led.State = LedState.OFF;
                                    }

                                    switch (ring.Value.RingState)
                                    {
                                        case RingState.masterCheck:
                                            led.BlickingSequence = new RingMasterCheckBlicking();
                                            break;
                                        case RingState.masterOk:
                                            led.BlickingSequence = new RingMasterOkBlicking();
                                            break;
                                        case RingState.masterBackup:
                                            led.BlickingSequence = new RingMasterBackupBlicking();
                                            break;
                                        case RingState.masterFail:
                                            // A duo LED turns red for the failure state; a
                                            // single-color LED stays green and shows the failure
                                            // only through its sequence and the failure LED.
                                            if (led.IsDuoLed)
                                            {
                                                led.Color = LedColor.Red;
                                            }
                                            led.BlickingSequence = new RingMasterFailBlicking();
                                            if (ledFail != null)
                                            {
                                                ledFail.State = LedState.ON;
                                            }
                                            break;
                                        case RingState.slaveListen:
                                            led.BlickingSequence = new RingSlaveListenBlicking();
                                            break;
                                        case RingState.slaveOk:
                                            led.BlickingSequence = new RingSlaveOkBlicking();
                                            break;
                                        case RingState.slaveFail:
                                            if (led.IsDuoLed)
                                            {
                                                led.Color = LedColor.Red;
                                            }
                                            led.BlickingSequence = new RingSlaveFailBlicking();
                                            if (ledFail != null)
                                            {
                                                ledFail.State = LedState.ON;
                                            }
                                            break;
                                        case RingState.slaveBackup:
                                            led.BlickingSequence = new RingSlaveBackupBlicking();
                                            break;
                                        // Disabled, or any state not listed, turns the LED off even if
                                        // the ring is enabled.
                                        case RingState.disabled:
                                        default:
                                            led.State = LedState.OFF;
                                            break;
                                    }

                                    // Shows the translated state name, or the enum name when the
                                    // translation comes back null.
                                    led.ToolTip.Content = Translate.GetEnumString(ring.Value.RingState) ?? ring.Value.RingState.ToString();
                                }
                            }
                        }
                        catch (InvalidOperationException)
                        {
                            //Ok. Nothing found.
                        }
                        catch (Exception ex)
                        {
                            WPFMessageBox.Show(ex.Message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Drives RX/TX activity LEDs for each bus key, using every LED whose name contains the key
        /// as a case-sensitive substring. One match blinks with RxTxBlicking, RxBlicking or
        /// TxBlicking depending on the active directions and is off when neither is; two matches
        /// are split into an RX and a TX LED by name.
        /// </summary>
        private void Con_DeviceDetail_UpdateBusLed(DeviceDetailCmdArgs e)
        {
            try
            {
                if ((e.Default == false) && (e.ReadingResult == DeviceDetailCmdArgs.RESULT_OK))
                {
                    foreach (KeyValuePair<string, BusStatus> bus in e.BusStatus)
                    {
                        try
                        {
                            if (bus.Value != null)
                            {

                                IEnumerable<LED> led = null;
                                led = _device.LEDS.Where(x => x.Name.Contains(bus.Key));
                                // Count re-runs the lazy query each time it is called, here and in
                                // the else-if below.
                                if (led.Count() == 1)
                                {
                                    LED l = led.ElementAt(0);
                                    if (l != null)
                                    {
                                        LedState state = LedState.OFF;
                                        BlickingSequence blicking = null;
                                        if (bus.Value.RxActive && bus.Value.TxActive)
                                        {
                                            state = LedState.Blicking;
                                            blicking = new RxTxBlicking();
                                        }
                                        else if (bus.Value.RxActive)
                                        {
                                            state = LedState.Blicking;
                                            blicking = new RxBlicking();
                                        }
                                        else if (bus.Value.TxActive)
                                        {
                                            state = LedState.Blicking;
                                            blicking = new TxBlicking();
                                        }

                                        // The LED is written only when its state or sequence
                                        // differs from the new one. Whether a freshly built
                                        // sequence equals the stored one depends on that type's
                                        // Equals; two nulls count as equal, so an idle LED that is
                                        // already off is left alone.
                                        if (l.State != state || Equals(l.BlickingSequence, blicking) == false)
                                        {
                                            l.State = state;
                                            l.BlickingSequence = blicking;
                                        }
                                    }
                                }
                                else if (led.Count() == 2)
                                {
                                    // If no name contains "RX" or "TX", that side is skipped; a
                                    // name holding both would be used for both roles.
                                    LED ledRx = led.FirstOrDefault(x => x.Name.Contains("RX"));
                                    LED ledTx = led.FirstOrDefault(x => x.Name.Contains("TX"));
                                    if (ledRx != null)
                                    {
                                        LedState state = LedState.OFF;
                                        BlickingSequence blicking = null;
                                        if (bus.Value.RxActive)
                                        {
                                            state = LedState.Blicking;
                                            blicking = new RxBlicking();
                                        }

                                        if (ledRx.State != state || Equals(ledRx.BlickingSequence, blicking) == false)
                                        {
                                            ledRx.State = state;
                                            ledRx.BlickingSequence = blicking;
                                        }
                                    }

                                    if (ledTx != null)
                                    {
                                        LedState state = LedState.OFF;
                                        BlickingSequence blicking = null;
                                        if (bus.Value.TxActive)
                                        {
                                            state = LedState.Blicking;
                                            blicking = new TxBlicking();
                                        }

                                        if (ledTx.State != state || Equals(ledTx.BlickingSequence, blicking) == false)
                                        {
                                            ledTx.State = state;
                                            ledTx.BlickingSequence = blicking;
                                        }
                                    }
                                }
                            }
                        }
                        catch (InvalidOperationException)
                        {
                            //Ok. Nothing found.
                        }
                        catch (Exception ex)
                        {
                            // exceptionMessageWasDisplayed lets the bus updater show a single
                            // message box for the life of the control; the flag is only ever set
                            // to true in this class.
                            if (exceptionMessageWasDisplayed == false)
                            {
                                WPFMessageBox.Show(ex.Message);
                                exceptionMessageWasDisplayed = true;
                            }
                        }
                    }
                }
                else
                {
                    try
                    {
                        // Offline readings turn off only LEDs whose name contains "BUS" and leave
                        // their sequences in place.
                        foreach (LED led in _device.LEDS.Where(x => x.Name.Contains("BUS")))
                        {
                            led.State = LedState.OFF;
                        }
                    }
                    catch (Exception ex)
                    {
                        if (exceptionMessageWasDisplayed == false)
                        {
                            WPFMessageBox.Show(ex.Message);
                            exceptionMessageWasDisplayed = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        #region public

        /// <summary>
        /// Entry point for each status reading; because every updater changes WPF elements, callers
        /// need to be on the control's dispatcher thread. Each updater swallows its own errors, so
        /// one failing part does not stop the rest. Order matters: PoE's offline reset of all LEDs
        /// overrides the link, IO and power LED settings made before it.
        /// </summary>
        public void Con_DeviceDetail_Update(DeviceDetailCmdArgs e)
        {
            Con_DeviceDetail_UpdateLink(e);
            Con_DeviceDetail_UpdateSupply(e);
            Con_DeviceDetail_UpdateIO(e);
            Con_DeviceDetail_UpdateIOLed(e);
            Con_DeviceDetail_UpdatePowerLed(e);
            Con_DeviceDetail_UpdatePoELed(e);
            Con_DeviceDetail_UpdateRingLed(e);
            Con_DeviceDetail_UpdateBusLed(e);
        }
        /// <summary>
        /// Used by the bus updater only; once true, later bus errors are dropped without a message.
        /// </summary>
        bool exceptionMessageWasDisplayed = false;
        /// <summary>
        /// Lights "&lt;key&gt;_LED" green for an IO whose Value is 1 and turns it off for any other
        /// value, skipping entries with no name or with Value -1. Example: key "IN1" with Value 1
        /// lights "IN1_LED"; with Value 0 it turns it off and keeps its color.
        /// </summary>
        private void Con_DeviceDetail_UpdateIOLed(DeviceDetailCmdArgs e)
        {
            try
            {
                if ((e.Default == false) && (e.ReadingResult == DeviceDetailCmdArgs.RESULT_OK))
                {
                    foreach (KeyValuePair<string, InOutStatus> io in e.InOutStatus)
                    {
                        try
                        {
                            if ((io.Value.Name != null) && (io.Value.Value != -1))
                            {
                                LED led = _device.LEDS.SingleOrDefault(x => x.Name.Equals(io.Key + "_LED"));
                                if (led != null)
                                {
                                    if (io.Value.Value == 1)
                                    {
                                        led.Color = LedColor.Green;
                                        led.State = LedState.ON;
                                    }
                                    else
                                    {
                                        led.State = LedState.OFF;
                                    }
                                }
                            }
                        }
                        catch (InvalidOperationException)
                        {
                            //Ok. Nothing found.
                        }
                        catch (Exception ex)
                        {
                            WPFMessageBox.Show(ex.Message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Sets "POWER_LED" orange and on for a good reading and off otherwise; the lookup sits
        /// before the check so both branches use the same LED.
        /// </summary>
        private void Con_DeviceDetail_UpdatePowerLed(DeviceDetailCmdArgs e)
        {
            try
            {
                LED led = _device.LEDS.SingleOrDefault(x => x.Name.Equals("POWER_LED"));
                if ((e.Default == false) && (e.ReadingResult == DeviceDetailCmdArgs.RESULT_OK))
                {
                    if (led != null)
                    {
                        led.Color = LedColor.Orange;
                        led.State = LedState.ON;
                    }
                }
                else
                {
                    led.State = LedState.OFF;
                }
            }
            catch (Exception ex)
            {
            }

        }

        /// <summary>
        /// Builds the IO tooltip as one bold heading per IO type, each followed by a "name: value"
        /// line per IO of that type. Digital values 0 and 1 read as opened and closed and any other
        /// value as unknown; alarm inputs show their ValueString. A type other than the three
        /// handled throws NotImplementedException outside the inner try, which the outer catch
        /// swallows, so the tooltip keeps its previous content.
        /// </summary>
        private void Con_DeviceDetail_UpdateIO(DeviceDetailCmdArgs e)
        {
            try
            {
                if ((e.Default == false) && (e.ReadingResult == DeviceDetailCmdArgs.RESULT_OK))
                {
                    TextBlock tooltip = new TextBlock();
                    // GroupBy keeps the order in which each type first appears, so headings follow
                    // the order of InOutStatus.
                    foreach (var ioGroup in e.InOutStatus.GroupBy(x => x.Value.Type))
                    {
                        InOutType type = ioGroup.First().Value.Type;
                        switch (type)
                        {
                            case InOutType.InDigital:
                                tooltip.Inlines.Add(new Bold(new Run(TM_Text.DigitalInputs + $":\r\n")));
                                break;
                            case InOutType.InAlarm:
                                tooltip.Inlines.Add(new Bold(new Run(TM_Text.AnalogInputs + $":\r\n")));
                                break;
                            case InOutType.OutDigital:
                                tooltip.Inlines.Add(new Bold(new Run(TM_Text.Outputs + $":\r\n")));
                                break;
                            default:
                                throw new NotImplementedException("File: " + new StackTrace(true).GetFrame(0).GetFileName() + "\r\n" + "Line: " +
                                        new StackTrace(true).GetFrame(0).GetFileLineNumber());
                        }

                        try
                        {
                            // Picks the entries of this group's type from the whole dictionary,
                            // skipping null values.
                            foreach (KeyValuePair<string, InOutStatus> io1 in e.InOutStatus.Where(x => x.Value != null && x.Value.Type.Equals(ioGroup.Key)))
                            {
                                string io2 = TM_Text.UnknownState;
                                type = io1.Value.Type;
                                switch (type)
                                {
                                    case InOutType.InDigital:
                                    case InOutType.OutDigital:
                                        switch (io1.Value.Value)
                                        {
                                            case 0:
                                                io2 = TM_Text.IO_Opened;
                                                break;
                                            case 1:
                                                io2 = TM_Text.IO_Closed;
                                                break;
                                        }
                                        break;
                                    case InOutType.InAlarm:
                                        io2 = io1.Value.ValueString;
                                        break;
                                    default:
                                        break;
                                }

                                // Each line ends with CRLF; the trailing break of the last line is
                                // trimmed after the loop.
                                tooltip.Inlines.Add(new Run(io1.Value.Name + ": " + io2 + "\r\n"));
                            }
                        }
                        catch (InvalidOperationException)
                        {
                            //Ok. Nothing found.
                        }
                        catch (Exception ex)
                        {
                            throw;
                        }
                    }

                    // TrimEnd on the final inline removes the trailing CRLF, and any other
                    // trailing whitespace, so the tooltip does not end in an empty line.
                    if (tooltip.Inlines.Count > 0)
                    {
                        (tooltip.Inlines.Last() as Run).Text = (tooltip.Inlines.Last() as Run).Text.TrimEnd();
                        _device.IOToolTip.Content = tooltip;
                    }
                }
                else
                {
                    // An offline reading replaces the tooltip with the plain text OFFLINE.
                    _device.IOToolTip.Content = "OFFLINE";
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Builds the supply tooltip from translated labels, one "label: voltage V" line for each
        /// Primary or Secondary key. Example, with labels shown untranslated: Primary at 24 gives
        /// "Supply:\r\nPrimary: 24 V" after the last CRLF is cut. Any other key throws
        /// NotImplementedException, which is rethrown to the outer catch and swallowed, leaving the
        /// previous tooltip.
        /// </summary>
        private void Con_DeviceDetail_UpdateSupply(DeviceDetailCmdArgs e)
        {
            try
            {
                if ((e.Default == false) && (e.ReadingResult == DeviceDetailCmdArgs.RESULT_OK))
                {
                    string tooltip = Translate.GetConfigString("Supply") + ":\r\n";
                    foreach (KeyValuePair<string, SupplyStatus> supply in e.SupplyStatus)
                    {
                        try
                        {
                            switch (supply.Key)
                            {
                                case "Primary":
                                    tooltip += Translate.GetConfigString("Primary") + ": " + supply.Value.Voltage + " V\r\n";
                                    break;
                                case "Secondary":
                                    tooltip += Translate.GetConfigString("Secondary") + ": " + supply.Value.Voltage + " V\r\n";
                                    break;
                                default:
                                    throw new NotImplementedException("File: " + new StackTrace(true).GetFrame(0).GetFileName() + "\r\n" + "Line: " +
                                                                        new StackTrace(true).GetFrame(0).GetFileLineNumber());
                            }
                        }
                        catch (InvalidOperationException)
                        {
                            //Ok. Nothing found.
                        }
                        catch (Exception ex)
                        {
                            throw;
                        }
                    }

                    // Cutting two characters removes the CRLF that ends the last line; with no
                    // supplies it cuts the heading's own CRLF, leaving only the label and colon.
                    _device.SupplyToolTip.Content = tooltip.Substring(0, tooltip.Length - 2);
                }
                else
                {
                    // Offline readings keep the heading and show OFFLINE under it.
                    _device.SupplyToolTip.Content = Translate.GetConfigString("Supply") + ":\r\nOFFLINE";
                }
            }
            catch (Exception ex)
            {
            }
        }
        #endregion

        /// <summary>
        /// Hands the current diagram nodes and the front panel node to the layout's topology
        /// manager so its blocks match the diagram.
        /// </summary>
        public override void SaveChanges()
        {
            _layout.thisTopoMngr.UpdateBlocks(_layout.DiagramModel.Nodes, _device.GetNodeFrontpanel());
        }

        /// <summary>
        /// Adds outDevice as a block attached at outPort, connects it from this device's front
        /// block at inPort, then draws the neighbour node at the inPort port node and the
        /// connecting edge. The topology manager is updated before the diagram. No exception is
        /// caught here, so a failure reaches the caller.
        /// </summary>
        public void AddNeighborDevice(string inPort, IDevice outDevice, string outPort)
        {
            // The full namespace is needed because Model alone names this control's diagram model.
            Cfg_BlockDevMulti newBlock = TopologyGraphic.Global.Model.Instance.GetBlockDevMulti(outDevice);
            newBlock.DevicePort = outPort;

            _layout.thisTopoMngr.AddBlock(newBlock);

            Cfg_ConnBlock conn = new Cfg_ConnBlock();
            // Single requires exactly one Cfg_BlockDevFront among the manager's blocks and throws
            // InvalidOperationException otherwise.
            conn.BlockHead = _layout.thisTopoMngr.BlocksAll.OfType<Cfg_BlockDevFront>().Single();
            conn.PortHead = inPort;
            conn.BlockTail = newBlock;
            conn.PortTail = outPort;

            _layout.thisTopoMngr.AddConnection(conn);

            (_layout as DeviceLayout).AddNeighborNode(_device.GetNodePort(inPort) ,newBlock);
            (_layout as DeviceLayout).AddEdges(new Cfg_ConnBlock[] { conn });
        }
    }
}

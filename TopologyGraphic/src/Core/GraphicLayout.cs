/*
 * Keeps a Syncfusion diagram in step with a topology manager and paints live device diagnostics
 * onto it. DiagramRefresh and CreateGraph rebuild nodes and edges from the manager's block and
 * connection lists, remove stale items and place unplaced blocks below the drawing. Drag-and-drop
 * handlers move device blocks into this topology and then trigger a refresh. When the graphic's
 * InfoMode changes, per-mode dictionaries keyed by device and port (or by ring id) are reset for
 * every line end and node. The Update methods then write device readings into those existing
 * entries and redraw line labels, line colours and node adorners. Parallel lines between the same
 * two nodes are spread over extra connection ports that follow the node outline, and Graphic must
 * be assigned after construction because most methods read it.
 */
using ShareIxneren;
using ShareIxneren.Devices;
using ShareIxneren.Interfaces;
using Syncfusion.Windows.Diagram;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Text;
using TopologyGraphic.Controls;
using TopologyGraphic.Events;
using TopologyGraphic.ExtSyncfusion;
using TopologyGraphic.ExtSyncfusion.Connectors;
using TopologyGraphic.Global;
using System.Windows;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Controls;
using TopologyGraphic.Adorners;
using Syncfusion.Windows.Shared;
using TopologyGraphic.Images;
using TopologyGraphic.Enums;
using System.Windows.Input;
using IXNEREN.Translates;
using Point = System.Windows.Point;
using DragEventArgs = System.Windows.DragEventArgs;

namespace TopologyGraphic.Core
{
    /// <summary>
    /// Trida umozni re-layout topologie (kreslenou v Diagramu) podle vnitrnich predpisu.
    /// </summary>
    public abstract class GraphicLayout
    {
        #region VARIABLES
        protected GraphicGraphic _graphic;
        protected DiagramModel _diagramModel;
        protected DiagramView _diagramView;
        protected Brush er;
        /// <summary>
        /// Nodes that already received a DescriptionAdorner in node_Loaded, so a node loaded again
        /// does not get a second one.
        /// </summary>
        protected Dictionary<Node, AdornerLayer> _adorners = new Dictionary<Node, AdornerLayer>();
        /// <summary>
        /// Per port end, keyed by (device, port name). Entries are created by ShowInfoOnLines, and
        /// UpdateLineLabel only updates keys that already exist, so readings for ports with no
        /// drawn line are dropped.
        /// </summary>
        private Dictionary<KeyValuePair<IDevice, string>, TrafficStatus> trafficStatus = new Dictionary<KeyValuePair<IDevice, string>, TrafficStatus>();
        /// <summary>
        /// Link state per (device, port). ShowInfoOnLines seeds every line end with
        /// LinkStatus.Unknown, UpdateLink overwrites existing keys, and GetColor compares the two
        /// ends of a line.
        /// </summary>
        private Dictionary<KeyValuePair<IDevice, string>, LinkStatus> linkStatus = new Dictionary<KeyValuePair<IDevice, string>, LinkStatus>();
        /// <summary>
        /// Ring state keyed by (device, ring id). A null ring id is the placeholder that
        /// ShowInfoOnAdditionalLabel uses when the topology has no RingID; real readings use the
        /// ids reported by the device.
        /// </summary>
        protected Dictionary<KeyValuePair<IDevice, int?>, RingStatus> ringStatus = new Dictionary<KeyValuePair<IDevice, int?>, RingStatus>();
        /// <summary>
        /// RSTP state and role per (device, port), seeded with defaults by ShowInfoOnLines and read
        /// by GetLineLabel in Rstp mode.
        /// </summary>
        private Dictionary<KeyValuePair<IDevice, string>, RstpPortStatus> rstpPortStatus = new Dictionary<KeyValuePair<IDevice, string>, RstpPortStatus>();
        /// <summary>
        /// Per-device RSTP tree status. Only IsRoot is updated and read, and it decides whether a
        /// node shows the Root label.
        /// </summary>
        private Dictionary<IDevice, RstpTreeStatus> rstpTreeStatus = new Dictionary<IDevice, RstpTreeStatus>();
        #endregion

        #region INITIAL

        /// <summary>
        /// DiagramView must be set before DiagramModel, because the model is read through the
        /// DiagramView property. DragEnter and DragOver share one handler, so the drop effect is
        /// decided as soon as the cursor enters the view.
        /// </summary>
        public GraphicLayout(DiagramView diagramView)
        {
            this.DiagramView = diagramView;
            this.DiagramModel = DiagramView.Model;
            this.OtherTabControl = Global.Model.Instance.OtherTabControl_Model;

            DiagramView.Drop += Diagram_DiagramDrop;
            DiagramView.DragOver += Diagram_DragOver;
            DiagramView.DragEnter += Diagram_DragOver;

            RemovingEnable = false;
            DisableCollectionChangedEvents = false;
        }

        /// <summary>
        /// Implemented by subclasses to turn configuration blocks into diagram nodes. CreateGraph
        /// calls it once for inserted blocks and again for new blocks, and AddBlock wraps it for a
        /// single block.
        /// </summary>
        protected abstract void AddBlocks(IEnumerable<Cfg_Block> blocks, DiagramType type);

        /// <summary>
        /// Implemented by subclasses to arrange nodes. CreateGraph calls it only when new blocks
        /// were added, after their edges exist and before unplaced blocks are appended below the
        /// drawing.
        /// </summary>
        protected abstract void LayoutRefresh();

        /// <summary>
        /// Subscribed in the Graphic setter. Only an InfoMode change reacts: every line and node is
        /// reset for the new mode and redrawn, and a mode without a case leaves the diagram
        /// unchanged.
        /// </summary>
        private void _graphic_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("InfoMode"))
            {
                switch (Graphic.InfoMode)
                {
                    case Topology.InfoMode.Ports:
                        ShowPorts();
                        break;
                    case Topology.InfoMode.Traffic:
                        ShowTraffic();
                        break;
                    case Topology.InfoMode.Link:
                        ShowLink();
                        break;
                    case Topology.InfoMode.Ring:
                        ShowRingInfo();
                        break;
                    case Topology.InfoMode.Rstp:
                        ShowRstpInfo();
                        break;
                }
            }
        }
        #endregion

        #region PUBLIC

        /// <summary>
        /// Applies a per-port reading to line labels, but only while the graphic shows Traffic or
        /// Rstp. Readings from other modes are ignored.
        /// </summary>
        internal void UpdateLineLabel(DeviceDetailCmdArgs e)
        {
            try
            {
                if (e != null && (Graphic.InfoMode == Topology.InfoMode.Traffic || Graphic.InfoMode == Topology.InfoMode.Rstp))
                {
                    if (e.Device != null)
                    {
                        // Only a successful reading with port data is applied. Any other result
                        // resets the lines touching this device through ShowInfoOnLines.
                        if (e.PortStatus != null && e.ReadingResult == DeviceDetailCmdArgs.RESULT_OK)
                        {
                            foreach (var row in e.PortStatus)
                            {
                                // Copies speeds into the entry that ShowInfoOnLines created for
                                // this end. A port with no such entry is skipped with continue,
                                // which also skips the label redraw below.
                                if (Graphic.InfoMode == Topology.InfoMode.Traffic && row.Key != null && row.Value != null)
                                {
                                    if (row.Value.TrafficStatus != null)
                                    {
                                        try
                                        {
                                            var key = new KeyValuePair<IDevice, string>(e.Device, row.Key);
                                            // The entry object is changed in place and not
                                            // replaced, so the label built from it picks up the
                                            // new values.
                                            if (trafficStatus.ContainsKey(key))
                                            {
                                                TrafficStatus ts = trafficStatus[key];
                                                ts.IngressSpeed = row.Value.TrafficStatus.IngressSpeed;
                                                ts.EgressSpeed = row.Value.TrafficStatus.EgressSpeed;
                                            }
                                            else continue;
                                        }
                                        catch (KeyNotFoundException) { continue; }
                                        catch (Exception) { throw new Exception("File: " + new StackTrace(true).GetFrame(0).GetFileName() + "\r\nLine: " + new StackTrace(true).GetFrame(0).GetFileLineNumber()); }
                                    }
                                }
                                // Same pattern for RSTP: state and role go into the existing entry
                                // for this (device, port).
                                if (Graphic.InfoMode == Topology.InfoMode.Rstp && row.Key != null && row.Value != null)
                                {
                                    if (row.Value.RstpStatus != null)
                                    {
                                        try
                                        {
                                            var key = new KeyValuePair<IDevice, string>(e.Device, row.Key);
                                            if (rstpPortStatus.ContainsKey(key))
                                            {
                                                RstpPortStatus rs = rstpPortStatus[key];
                                                rs.State = row.Value.RstpStatus.State;
                                                rs.Role = row.Value.RstpStatus.Role;
                                            }
                                            else continue;
                                        }
                                        catch (KeyNotFoundException) { continue; }
                                        catch (Exception) { throw new Exception("File: " + new StackTrace(true).GetFrame(0).GetFileName() + "\r\nLine: " + new StackTrace(true).GetFrame(0).GetFileLineNumber()); }
                                    }
                                }

                                // Reached for each row that was not skipped, including rows whose
                                // TrafficStatus or RstpStatus is null. In those cases the label is
                                // rebuilt from the values already stored.
                                UpdateLineLabels(e.Device, row.Key);
                            }
                        }
                        else
                        {
                            // Redraws every line with this device at either end using Traffic
                            // mode, which replaces both ends' traffic entries with fresh
                            // TrafficStatus objects, so labels show their default values instead
                            // of stale speeds.
                            ShowInfoOnLines(Topology.InfoMode.Traffic, Graphic.Lines.Where(x => ((x.HeadNode as Node).Tag as Cfg_BlockDev).Device.Equals(e.Device) || ((x.TailNode as Node).Tag as Cfg_BlockDev).Device.Equals(e.Device)));
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// In Link mode, stores each reported port's link state and recolours its line. Ports
        /// without a seeded entry are skipped, so only ports that are line ends are tracked.
        /// </summary>
        internal void UpdateLink(DeviceDetailCmdArgs e)
        {
            try
            {
                if (e != null && Graphic.InfoMode == Topology.InfoMode.Link && e.Device != null && e.PortStatus != null)
                {
                    foreach (var row in e.PortStatus)
                    {
                        if (row.Key != null && row.Value != null)
                        {
                            try
                            {
                                var key = new KeyValuePair<IDevice, string>(e.Device, row.Key);
                                if (linkStatus.ContainsKey(key))
                                {
                                    linkStatus[key] = row.Value.LinkStatus;
                                }
                                else continue;

                                // The colour depends on both ends of the line, so each end's
                                // update repaints the whole line. It turns green or red only once
                                // both ends report the same state.
                                UpdateLineColor(e.Device, row.Key);
                            }
                            catch (KeyNotFoundException) { }
                            catch (Exception) { throw new Exception("File: " + new StackTrace(true).GetFrame(0).GetFileName() + "\r\nLine: " + new StackTrace(true).GetFrame(0).GetFileLineNumber()); }
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Refreshes node diagnostics for one device. Ring mode syncs the ring dictionary with the
        /// reported rings, and Rstp mode updates the root flag. The adorner is redrawn even when
        /// the reading failed.
        /// </summary>
        internal void UpdateRingInfo(DeviceDetailCmdArgs e)
        {
            try
            {
                if (e != null && Graphic.InfoMode == Topology.InfoMode.Ring)
                {
                    if (e.Device != null)
                    {
                        if (e.RingStatus != null && e.ReadingResult == DeviceDetailCmdArgs.RESULT_OK)
                        {
                            // Snapshot of this device's entries with a real ring id. Entries still
                            // in this list after the loop were not reported and are removed. For
                            // example, with stored rings 1 and 2 and a reading for ring 1 only,
                            // ring 2 is deleted.
                            var oldRingStatus = ringStatus.Where(x => x.Key.Key.Equals(e.Device) && x.Key.Value.HasValue).ToList();
                            foreach (var item in e.RingStatus)
                            {
                                if (item.Value != null)
                                {
                                    try
                                    {
                                        var key = new KeyValuePair<IDevice, int?>(e.Device, item.Key);
                                        // The write happens only while the dictionary holds at
                                        // least one entry; ShowInfoOnAdditionalLabel normally
                                        // seeds one per device on entering Ring mode. Writing
                                        // through the indexer adds a reported ring the dictionary
                                        // did not yet have.
                                        if (ringStatus.Any())
                                        {
                                            ringStatus[key] = item.Value;
                                            // When no snapshot entry matches, FirstOrDefault
                                            // yields a default pair and Remove simply finds
                                            // nothing.
                                            oldRingStatus.Remove(oldRingStatus.FirstOrDefault(x => x.Key.Equals(key)));
                                        }
                                    }
                                    catch (KeyNotFoundException) { }
                                    catch (Exception) { throw new Exception("File: " + new StackTrace(true).GetFrame(0).GetFileName() + "\r\nLine: " + new StackTrace(true).GetFrame(0).GetFileLineNumber()); }

                                }
                            }
                            // The (device, null) placeholder is never in the snapshot, so it
                            // survives this cleanup.
                            foreach (var oldItem in oldRingStatus) ringStatus.Remove(oldItem.Key);
                            UpdateAdditionalLabel(e.Device);
                        }
                        else
                        {
                            UpdateAdditionalLabel(e.Device);
                        }
                    }
                }
                else if (e != null && Graphic.InfoMode == Topology.InfoMode.Rstp)
                {
                    if (e.Device != null)
                    {
                        if (e.RstpTreeStatus != null && e.ReadingResult == DeviceDetailCmdArgs.RESULT_OK)
                        {
                            try
                            {
                                var key = e.Device;
                                // Only a device already seeded by ShowInfoOnAdditionalLabel in
                                // Rstp mode gets its root flag updated.
                                if (rstpTreeStatus.ContainsKey(key))
                                {
                                    rstpTreeStatus[key].IsRoot = e.RstpTreeStatus.IsRoot;
                                }
                            }
                            catch (KeyNotFoundException) { }
                            catch (Exception) { throw new Exception("File: " + new StackTrace(true).GetFrame(0).GetFileName() + "\r\nLine: " + new StackTrace(true).GetFrame(0).GetFileLineNumber()); }
                            UpdateAdditionalLabel(e.Device);
                        }
                        else
                        {
                            UpdateAdditionalLabel(e.Device);
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region ADDITIONAL   
        #region LABELS
        /// <summary>
        /// Repaints the line attached to this device port. When exactly one line matches, the line
        /// and both its decorators get the colour from GetColor. For zero matches nothing is drawn;
        /// for several, each is marked "Unknown port" in gray because the port cannot be tied to
        /// one line.
        /// </summary>
        private void UpdateLineColor(IDevice device, string port)
        {
            if (device == null) throw new ArgumentNullException("device argument is null");
            try
            {
                var lines = Graphic.FindLine(device, port);
                if (lines.Count() == 1)
                {
                    var line = lines.First();
                    // GetColor reads both ends from linkStatus, so this end's new state only
                    // changes the colour when it agrees with the opposite end.
                    var color = GetColor(line);
                    line.PrimaryLine.LineStyle.Stroke = color;
                    line.PrimaryLine.HeadDecoratorStyle.Stroke = color;
                    line.PrimaryLine.TailDecoratorStyle.Stroke = color;
                }
                else
                {
                    foreach (var item in lines)
                    {
                        item.Label = "Unknown port";
                        item.LineStyle.Stroke = Brushes.Gray;
                    }
                }
            }
            catch (Exception)
            {
                throw new Exception("Nejaka neznama chyba" + "\r\nFile: " + new StackTrace(true).GetFrame(0).GetFileName() + "\r\nLine: " + new StackTrace(true).GetFrame(0).GetFileLineNumber());
            }
        }

        /// <summary>
        /// Chooses the stroke for a line from the current mode. Only Link mode varies it; every
        /// other mode, and every undecided case, yields gray.
        /// </summary>
        private Brush GetColor(MyLineConnector line)
        {
            if (line == null) throw new ArgumentNullException("line argument is null");
            switch (Graphic.InfoMode)
            {
                case Topology.InfoMode.Link:
                    // Both ends need a node and a non-empty port name, since those form the
                    // linkStatus keys.
                    if (line.ThisNode != null && line.OpositeNode != null && line.ThisPort != "" && line.OpositePort != "")
                    {
                        IDevice thisDevice = ((line.ThisNode as Node).Tag as Cfg_BlockDev).Device;
                        IDevice opositeDevice = ((line.OpositeNode as Node).Tag as Cfg_BlockDev).Device;
                        var keyThis = new KeyValuePair<IDevice, string>(thisDevice, line.ThisPort);
                        var keyOposite = new KeyValuePair<IDevice, string>(opositeDevice, line.OpositePort);
                        if (linkStatus.ContainsKey(keyThis) && linkStatus.ContainsKey(keyOposite))
                        {
                            var thisStatus = linkStatus[keyThis];
                            var oppositeStatus = linkStatus[keyOposite];
                            // Ends that agree give DarkGreen for up and Red for down. Ends that
                            // agree on any other state, such as Unknown, fall through to gray, and
                            // ends that disagree give DarkMagenta.
                            if (thisStatus == oppositeStatus)
                            {
                                switch (thisStatus)
                                {
                                    case LinkStatus.LinkUp: return Brushes.DarkGreen;
                                    case LinkStatus.LinkDown: return Brushes.Red;
                                }
                            }
                            else return Brushes.DarkMagenta;
                        }
                    }
                    break;
                case Topology.InfoMode.Ports:
                case Topology.InfoMode.Traffic:
                case Topology.InfoMode.Ring:
                case Topology.InfoMode.Rstp:
                default:
                    return Brushes.Gray;
            }
            return Brushes.Gray;
        }

        /// <summary>
        /// Rewrites the text of the single line at this device port and forces a layout and path
        /// update so the new label size is drawn. As in UpdateLineColor, zero matches do nothing
        /// and several matches are marked "Unknown port".
        /// </summary>
        private void UpdateLineLabels(IDevice device, string port)
        {
            if (device == null) throw new ArgumentNullException("device argument is null");
            try
            {
                var lines = Graphic.FindLine(device, port);
                if (lines.Count() == 1)
                {
                    var line = lines.First();
                    line.Label = GetLineLabel(device, port);
                    line.LabelForeground = Brushes.Black;
                    line.UpdateLayout();
                    line.UpdateConnectorPathGeometry();
                }
                else
                {
                    foreach (var item in lines)
                    {
                        item.Label = "Unknown port";
                        item.LineStyle.Stroke = Brushes.Gray;
                    }
                }
            }
            catch (Exception)
            {
                throw new Exception("Nejaka neznama chyba" + "\r\nFile: " + new StackTrace(true).GetFrame(0).GetFileName() + "\r\nLine: " + new StackTrace(true).GetFrame(0).GetFileLineNumber());
            }
        }

        /// <summary>
        /// Builds the line label for the current mode. The dictionary indexers throw when no entry
        /// exists for this (device, port), so Traffic and Rstp labels depend on ShowInfoOnLines
        /// having seeded the key first.
        /// </summary>
        private string GetLineLabel(IDevice device, string port)
        {
            if (device == null) throw new ArgumentNullException("device argument is null");
            if (port == null) throw new ArgumentNullException("port argument is null");
            StringBuilder sb = new StringBuilder();
            switch (Graphic.InfoMode)
            {
                case Topology.InfoMode.Traffic:
                    decimal ingress = trafficStatus[new KeyValuePair<IDevice, string>(device, port)].IngressSpeed;
                    decimal egress = trafficStatus[new KeyValuePair<IDevice, string>(device, port)].EgressSpeed;
                    // The stored speed is multiplied by 0.000008 and rounded to one decimal place;
                    // for example 1,250,000 becomes 10.0 Mbps. A negative value is shown as a dash
                    // instead of a number.
                    if (ingress >= 0) sb.AppendLine("RX: " + Math.Round((ingress * 0.000008M), 1).ToString() + " Mbps");
                    else sb.AppendLine("RX: - Mbps");
                    if (egress >= 0) sb.AppendLine("TX: " + Math.Round((egress * 0.000008M), 1).ToString() + " Mbps");
                    else sb.AppendLine("TX: - Mbps");
                    break;
                case Topology.InfoMode.Rstp:
                    var _state = rstpPortStatus[new KeyValuePair<IDevice, string>(device, port)].State;
                    string state;
                    // Named states print their enum name; any other value prints the translated
                    // Unknown text. The role switch below follows the same rule.
                    switch (_state)
                    {
                        case RstpState.Broken:
                        case RstpState.Unknown:
                        case RstpState.Enabled:
                        case RstpState.Forwarding:
                        case RstpState.Learning:
                        case RstpState.Blocking:
                            state = _state.ToString();
                            break;
                        default: state = TM_Text.Unknown; break;
                    }

                    var _role = rstpPortStatus[new KeyValuePair<IDevice, string>(device, port)].Role;
                    string role;
                    switch (_role)
                    {
                        case RstpRole.Disabled:
                        case RstpRole.NonStp:
                        case RstpRole.Alternate:
                        case RstpRole.Backup:
                        case RstpRole.Designated:
                        case RstpRole.Root:
                            role = _role.ToString();
                            break;
                        default: role = TM_Text.Unknown; break;
                    }

                    sb.AppendLine(TM_Text.State+": " + state);
                    sb.AppendLine("Role: " + role);
                    break;
                case Topology.InfoMode.Ports:
                case Topology.InfoMode.Link:
                case Topology.InfoMode.Ring:
                // Modes without diagnostics show just the port name.
                default: sb.AppendLine(port); break;
            }
            // AppendLine leaves a trailing line break, and trimming it stops the label from taking
            // an empty last line.
            return sb.ToString().TrimEnd();
        }

        /// <summary>
        /// Shows the text from GetAdditionalLabel on every node drawn for the device, through a
        /// DiagnosticAdorner. An existing adorner is reused so repeated updates only change its
        /// text. Nodes without an adorner layer get no adorner but are still laid out again.
        /// </summary>
        protected void UpdateAdditionalLabel(IDevice device)
        {
            if (device == null) throw new ArgumentNullException("device argument is null");
            try
            {
                var nodes = Graphic.FindNode(device);
                foreach (var node in nodes)
                {
                    var layer = AdornerLayer.GetAdornerLayer(node);
                    if (layer != null)
                    {
                        var existingAdorner = layer.GetAdorners(node).OfType<DiagnosticAdorner>().FirstOrDefault();
                        //new adorner for current selected node if does not exits
                        if (existingAdorner == null)
                        {
                            //Add custom visual item
                            existingAdorner = new DiagnosticAdorner(node);
                            layer.Add(existingAdorner);
                        }
                        existingAdorner.Text = GetAdditionalLabel(device);
                    }
                    node.UpdateLayout();
                }
            }
            catch (Exception)
            {
                throw new Exception("Nejaka neznama chyba" + "\r\nFile: " + new StackTrace(true).GetFrame(0).GetFileName() + "\r\nLine: " + new StackTrace(true).GetFrame(0).GetFileLineNumber());
            }
        }

        /// <summary>
        /// Builds the node diagnostic text. In Ring mode the topology's RingID decides between
        /// listing all of the device's rings and showing only the topology's own ring. Rstp mode
        /// shows only a Root marker, and other modes yield an empty string.
        /// </summary>
        private string GetAdditionalLabel(IDevice device)
        {
            if (device == null) throw new ArgumentNullException("device argument is null");

            int? ringId = (this._graphic.Topology as Cfg_TopologyMiddle)?.RingID;

            StringBuilder sb = new StringBuilder();
            switch (Graphic.InfoMode)
            {
                case Topology.InfoMode.Ring:
                    if (!ringId.HasValue)
                    {
                        // Without a topology ring id, one line is written per real ring, ordered
                        // by RingIdx; the null placeholder is filtered out. For example, a master
                        // in ring 3 with Enabled true reads "ID: 3, MASTER, " followed by its
                        // state name.
                        foreach (var status in ringStatus.Where(x => x.Key.Key.Equals(device) && x.Key.Value.HasValue).OrderBy(x => x.Value.RingIdx))
                        {
                            int id = status.Value.RingID;
                            bool isMaster = status.Value.IsMaster;
                            RingState state = status.Value.RingState;
                            string stateAsStr = state.ToString();
                            bool? enabled = status.Value.Enabled;

                            sb.Append("ID: " + id.ToString() + ", ");
                            sb.Append(isMaster ? "MASTER, " : "SLAVE, ");
                            if (enabled == true) sb.AppendLine(stateAsStr);
                            else if (enabled == false) sb.AppendLine(TM_Text.Disable);
                            else sb.AppendLine(TM_Text.Unknown);
                        }
                    }
                    else
                    {
                        // With a topology ring id, only that ring is shown. A device without an
                        // entry for it gets the NotMemberRing text.
                        var key = new KeyValuePair<IDevice, int?>(device, ringId);
                        if (!ringStatus.ContainsKey(key)) sb.Append(TM_Text.NotMemberRing);
                        else
                        {
                            bool isMaster = ringStatus[key].IsMaster;
                            RingState state = ringStatus[key].RingState;
                            string stateAsStr = state.ToString();
                            bool? enabled = ringStatus[key].Enabled;

                            // Enabled is three-valued: true shows role and state, false shows the
                            // Disable text, and null (not read yet) shows Unknown.
                            if (enabled == true)
                            {
                                sb.Append(isMaster ? "MASTER, " : "SLAVE, ");
                                sb.Append(stateAsStr);
                            }
                            else if (enabled == false) sb.AppendLine(TM_Text.Disable);
                            else sb.AppendLine(TM_Text.Unknown);
                        }
                    }
                    break;
                case Topology.InfoMode.Rstp:
                    // Only a tree entry whose IsRoot is exactly true shows "Root"; a missing entry
                    // or a false or null flag leaves the text empty.
                    if (rstpTreeStatus.ContainsKey(device) && rstpTreeStatus[device].IsRoot == true)
                    {
                        sb.Append("Root");
                    }
                    else
                    {
                        sb.Clear();
                    }
                    break;
                case Topology.InfoMode.Ports:
                case Topology.InfoMode.Traffic:
                case Topology.InfoMode.Link:
                default: sb.Clear(); break;
            }

            if (sb.Length > 0) return sb.ToString();
            else return "";
        }
        #endregion

        #region SHOW INFO
        private void ShowPorts()
        {
            ShowInfo(Topology.InfoMode.Ports);
        }

        private void ShowTraffic()
        {
            ShowInfo(Topology.InfoMode.Traffic);
        }

        private void ShowLink()
        {
            ShowInfo(Topology.InfoMode.Link);
        }

        private void ShowRingInfo()
        {
            ShowInfo(Topology.InfoMode.Ring);
        }

        private void ShowRstpInfo()
        {
            ShowInfo(Topology.InfoMode.Rstp);
        }

        /// <summary>
        /// Resets the current mode's entry for both ends of each line and redraws them. Only lines
        /// whose two nodes carry Cfg_BlockDev tags are handled. The loop runs twice, once for the
        /// head end and once for the tail end.
        /// </summary>
        private void ShowInfoOnLines(Topology.InfoMode mode, IEnumerable<ExtSyncfusion.IxnerenLineConnector> lines)
        {
            foreach (var line in lines)
            {
                if ((line.HeadNode as Node).Tag is Cfg_BlockDev && (line.TailNode as Node).Tag is Cfg_BlockDev)
                {
                    var headDevice = ((line.HeadNode as Node).Tag as Cfg_BlockDev).Device;
                    var tailDevice = ((line.TailNode as Node).Tag as Cfg_BlockDev).Device;
                    for (int i = 0; i < 2; i++)
                    {
                        IDevice device = null;
                        string port = "";
                        switch (i)
                        {
                            case 0:
                                device = headDevice;
                                port = line.HeadPort;
                                break;
                            case 1:
                                device = tailDevice;
                                port = line.TailPort;
                                break;
                        }
                        switch (mode)
                        {
                            case Topology.InfoMode.Link:
                                // Link ends restart as Unknown, so lines stay gray until both ends
                                // report the same state.
                                if (!linkStatus.Any(x => x.Key.Equals(new KeyValuePair<IDevice, string>(device, port)))) linkStatus.Add(new KeyValuePair<IDevice, string>(device, port), LinkStatus.Unknown);
                                else linkStatus[new KeyValuePair<IDevice, string>(device, port)] = LinkStatus.Unknown;
                                break;
                            case Topology.InfoMode.Traffic:
                                // A fresh TrafficStatus replaces any old object, so speeds from an
                                // earlier Traffic session are not shown again.
                                if (!trafficStatus.Any(x => x.Key.Equals(new KeyValuePair<IDevice, string>(device, port)))) trafficStatus.Add(new KeyValuePair<IDevice, string>(device, port), new TrafficStatus());
                                else trafficStatus[new KeyValuePair<IDevice, string>(device, port)] = new TrafficStatus();
                                break;
                            case Topology.InfoMode.Rstp:
                                if (!rstpPortStatus.Any(x => x.Key.Equals(new KeyValuePair<IDevice, string>(device, port)))) rstpPortStatus.Add(new KeyValuePair<IDevice, string>(device, port), new RstpPortStatus());
                                else rstpPortStatus[new KeyValuePair<IDevice, string>(device, port)] = new RstpPortStatus();
                                break;
                            case Topology.InfoMode.Ports:
                            case Topology.InfoMode.Ring:
                            default:
                                break;
                        }
                        // The label is redrawn before the colour. Both use the entries just reset,
                        // so GetLineLabel finds its key in Traffic and Rstp modes.
                        UpdateLineLabels(device, port);
                        UpdateLineColor(device, port);
                    }
                }
            }
        }

        /// <summary>
        /// Resets node-level diagnostics for devices drawn as Cfg_BlockDevMini nodes and refreshes
        /// their adorners. Other nodes are skipped.
        /// </summary>
        private void ShowInfoOnAdditionalLabel(Topology.InfoMode mode, IEnumerable<Node> nodes)
        {
            int? ringId = (this._graphic.Topology as Cfg_TopologyMiddle)?.RingID;

            foreach (var node in nodes.Where(x => x.Tag is Cfg_BlockDevMini))
            {
                var device = ((node.Tag) as Cfg_BlockDev).Device;
                switch (mode)
                {
                    case Topology.InfoMode.Ring:
                        // With a topology ring id, the entry for that ring is reset to a new
                        // RingStatus.
                        if (ringId.HasValue)
                        {
                            if (!ringStatus.Any(x => x.Key.Equals(new KeyValuePair<IDevice, int?>(device, ringId)))) ringStatus.Add(new KeyValuePair<IDevice, int?>(device, ringId), new RingStatus());
                            else ringStatus[new KeyValuePair<IDevice, int?>(device, ringId)] = new RingStatus();
                        }
                        else
                        {
                            // Without a ring id, the device ends up with a fresh (device, null)
                            // placeholder entry. It marks the device as seeded so UpdateRingInfo
                            // will accept real ring readings for it.
                            if (!ringStatus.Any(x => x.Key.Key.Equals(device))) ringStatus.Add(new KeyValuePair<IDevice, int?>(device, null), new RingStatus());
                            else ringStatus[new KeyValuePair<IDevice, int?>(device, null)] = new RingStatus();
                        }
                        break;
                    case Topology.InfoMode.Rstp:
                        if (!rstpTreeStatus.Any(x => x.Key.Equals(device))) rstpTreeStatus.Add(device, new RstpTreeStatus());
                        else rstpTreeStatus[device] = new RstpTreeStatus();
                        break;
                }
                UpdateAdditionalLabel(device);
            }
        }

        /// <summary>
        /// Lines are reset before nodes, so the line dictionaries are seeded even if a node step
        /// fails.
        /// </summary>
        private void ShowInfo(Topology.InfoMode mode)
        {
            ShowInfoOnLines(mode, Graphic.Lines);
            ShowInfoOnAdditionalLabel(mode, Graphic.Nodes);
        }
        #endregion
        #endregion

        #region REFRESHING AND ADDING OBJECTS
        #region ADDING OBJECTS
        #region PROTECTED

        /// <summary>
        /// Binds the node's AllowDelete to the topology manager through its AllowDelete converter,
        /// with the block as parameter. The converter decides per block whether deletion is
        /// allowed, and the binding updates when the manager raises change notifications.
        /// </summary>
        protected BindingExpressionBase SetAllowDelete(Node node, Cfg_Block block)
        {
            var bind = new Binding();
            bind.Source = Graphic.Topology.TopologyManager;
            bind.Converter = TopologyManager.AllowDeleteToBoolConverter;
            bind.ConverterParameter = block;

            return node.SetBinding(Node.AllowDeleteProperty, bind);
        }
        /// <summary>
        /// The same binding for a line connector, using its connection block as the converter
        /// parameter.
        /// </summary>
        protected BindingExpressionBase SetAllowDelete(IxnerenLineConnector line, Cfg_ConnBlock block)
        {
            var bind = new Binding();
            bind.Source = Graphic.Topology.TopologyManager;
            bind.Converter = TopologyManager.AllowDeleteToBoolConverter;
            bind.ConverterParameter = block;

            return line.SetBinding(IxnerenLineConnector.AllowDeleteProperty, bind);
        }

        /// <summary>
        /// vytvori diagram
        /// </summary>
        public void DiagramRefresh()
        {
            try
            {
                if (!DiagramView.IsLoaded)
                {
                    DiagramView.Loaded += ((d, e) => DiagramRefresh());
                    return;
                }
                // After the rebuild the page gets a fixed margin, arranges again and zooms to fit.
                // MaximumZoom of 1 keeps fitting from enlarging a small drawing beyond its natural
                // size.
                if (Graphic != null) CreateGraph();
                DiagramView.PageMargin = new System.Windows.Thickness(15);
                DiagramView.Page.InvalidateArrange();
                DiagramView.Page.UpdateLayout();
                DiagramView.MaximumZoom = 1;
                DiagramView.FitToPage();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Synchronises the diagram with the topology manager. Existing blocks and their edges are
        /// added first. When new blocks exist, stale items are removed, new blocks and edges are
        /// added, the subclass lays them out, unplaced blocks go below the drawing, and the manager
        /// stores the node positions. Without new blocks, no layout or position write-back happens.
        /// </summary>
        protected virtual void CreateGraph()
        {
            try
            {
                AddBlocks(thisTopoMngr.InsertedBlocks, DiagramType.MainDiagram);
                // AddEdges skips connections that already have a line, so calling it again after
                // more blocks are added only draws edges whose end nodes are now present.
                AddEdges(thisTopoMngr.Connections);

                if (thisTopoMngr.NewBlocks.Count() > 0)
                {
                    RemoveOld();
                    AddBlocks(thisTopoMngr.NewBlocks, DiagramType.MainDiagram);
                    AddEdges(thisTopoMngr.Connections);
                    LayoutRefresh();
                    AddNotInserted();

                    // Runs last so the positions produced by LayoutRefresh and AddNotInserted are
                    // written back to the blocks.
                    thisTopoMngr.UpdateBlocks(_diagramModel.Nodes);
                }
                else
                {
                    RemoveOld();
                    AddEdges(thisTopoMngr.Connections);
                    AddNotInserted();
                }
            }
            catch (Exception) { throw; }
        }

        protected abstract Node CreateNode(Cfg_Block block);

        protected void AddBlock(Cfg_Block block)
        {
            AddBlocks(new Cfg_Block[] { block }, DiagramType.MainDiagram);
        }

        /// <summary>
        /// Puts blocks that are not inserted and were not placed by hand in a row 50 units below
        /// the diagram's bottom-left corner, with 50 units between them. Example: a bottom-left of
        /// (10, 400) and a first node 80 wide place blocks at (10, 450) and (140, 450).
        /// </summary>
        private void AddNotInserted()
        {
            if (thisTopoMngr.NotInsertedBlocks.Count() > 0)
            {
                var bottomLeft = Global.GraphicElement.GetBottomLeft(DiagramModel);
                double left = bottomLeft.X;
                double top = bottomLeft.Y + 50;
                foreach (var block in thisTopoMngr.NotInsertedBlocks)
                {
                    if (!block.InsertManually)
                    {
                        // A temporary node is added and laid out only to measure its ActualWidth,
                        // then removed. RemovingEnable is set before the removal, and AddBlock
                        // then creates the real node at the stored offsets.
                        var node = CreateNode(block);
                        DiagramModel.Nodes.Add(node);
                        node.UpdateLayout();
                        block.OffsetX = left;
                        block.OffsetY = top;
                        left += node.ActualWidth + 50;
                        RemovingEnable = true;
                        DiagramModel.Nodes.Remove(node);
                        AddBlock(block);
                    }
                }
            }
        }

        /// <summary>
        /// prida do diagramu spojovaci cary
        /// </summary>
        /// <param name="connections">konfiguracni IEnumerable s definovanymi vazbami mezi bloky</param>
        public virtual IEnumerable<LineConnector> AddEdges(IEnumerable<Cfg_ConnBlock> connections)
        {
            // Null input returns null instead of an empty list, so callers must check for it. A
            // connection is skipped when either block has no node in the model or an identical
            // line already exists.
            if (connections == null) return null;
            List<LineConnector> lines = new List<LineConnector>();
            foreach (var conn in connections)
            {
                if (conn.BlockHead != null && conn.BlockTail != null)
                {
                    Node nodeHead = Global.GraphicElement.FindNode(_diagramModel, conn.BlockHead);
                    Node nodeTail = Global.GraphicElement.FindNode(_diagramModel, conn.BlockTail);
                    if (nodeHead != null && nodeTail != null)
                    {
                        if (!_graphic.ContainLine(nodeHead, nodeTail, conn.PortHead, conn.PortTail))
                        {
                            IxnerenLineConnector line = Global.GraphicElement.AddNewEdge(nodeHead, nodeTail, conn);
                            SetAllowDelete(line, conn);
                            if (line != null)
                            {
                                // Visible port labels replace the end decorators. Without labels,
                                // circular end markers filled with the same brush as the line mark
                                // the ports.
                                if (conn.LabelPortVisibility == Visibility.Visible)
                                {
                                    line.HeadDecoratorShape = DecoratorShape.None;
                                    line.TailDecoratorShape = DecoratorShape.None;
                                }
                                else
                                {
                                    line.HeadDecoratorShape = DecoratorShape.Circle;
                                    line.TailDecoratorShape = DecoratorShape.Circle;

                                    Brush decoratorsBrush = line.LineStyle.Stroke = new SolidColorBrush(Color.FromRgb(237, 103, 26));

                                    line.TailDecoratorStyle.Stroke = line.TailDecoratorStyle.Fill
                                        = line.HeadDecoratorStyle.Fill = line.HeadDecoratorStyle.Stroke = decoratorsBrush;
                                }
                                line.ConnectorType = ConnectorType.Orthogonal;
                                line.HeadPort = conn.PortHead;
                                line.TailPort = conn.PortTail;
                                line.LabelPortVisibility = conn.LabelPortVisibility;
                                line.Label = conn.Label;
                                // A IxnerenLineConnector is made up of three connectors, and each
                                // must be added to the model to be drawn.
                                _diagramModel.Connections.Add(line[0]);
                                _diagramModel.Connections.Add(line[1]);
                                _diagramModel.Connections.Add(line[2]);
                                // Listens to the middle connector so port positions can follow the
                                // node outline when its tail decorator angle changes.
                                HookEventHandlerForParalelLines(line);
                                line.UpdateConnector();
                                // The line is registered with the graphic only after it is in the
                                // model, so the next ContainLine check sees it and does not draw
                                // it twice.
                                _graphic.AddLine(line);
                                lines.Add(line);
                            }
                        }
                    }
                }
            }
            return lines;
        }

        /// <summary>
        /// Only connector index 1 is watched. conn_PropertyChanged reacts to its TailDecoratorAngle
        /// changes by moving the ports.
        /// </summary>
        protected void HookEventHandlerForParalelLines(IxnerenLineConnector lc)
        {
            lc[1].PropertyChanged += conn_PropertyChanged;
        }
        #endregion

        #region PRIVATE

        /// <summary>
        /// Removes connections the graphic shows but the manager no longer lists, then blocks not
        /// in the inserted or new lists. Inserted but unconnected Cfg_BlockDevMulti blocks are
        /// removed as well. RemovingEnable is true only while connections are removed.
        /// </summary>
        protected virtual void RemoveOld()
        {
            var oldConnColl = GraphicElement.GetAllConnections(_graphic).Except(thisTopoMngr.Connections);
            RemovingEnable = true;
            GraphicElement.RemoveConnection(DiagramModel, oldConnColl);
            RemovingEnable = false;

            // Union adds the unconnected multi-device blocks even though they may also be in
            // InsertedBlocks, so they are removed on every call.
            var oldBlocks = GraphicElement.GetAllBlocks(DiagramModel).Except(thisTopoMngr.InsertedBlocks.Concat(thisTopoMngr.NewBlocks)).Union(thisTopoMngr.InsertedUnconectedBlocks.OfType<Cfg_BlockDevMulti>());
            GraphicElement.RemoveBlock(DiagramModel, oldBlocks);

            // The view is laid out again only when something was removed.
            if (oldBlocks.Count() > 0 || oldConnColl.Count() > 0) DiagramView.UpdateLayout();
        }
        #endregion
        #endregion
        #region DND EVENTS
        protected void Diagram_DragOver(object sender, DragEventArgs e)
        {
            // The effect starts as None and becomes Move only for a device that is not a slave.
            e.Effects = DragDropEffects.None;

            if (e.Data.GetDataPresent(typeof(ObservableCollection<object>)))
            {
                // Only the first dragged item is checked, and a slave device or an empty selection
                // refuses the drop.
                var device = (OtherTreeViewItemModel<IDevice>)(((ObservableCollection<object>)e.Data.GetData(typeof(ObservableCollection<object>))).FirstOrDefault());

                //pokud se nejedna o device,
                //pokud je device slave,
                if (device == null || device.Value is IDeviceSlave)
                {
                    e.Effects = DragDropEffects.None;
                    e.Handled = true;
                }
                else
                {
                    e.Effects = DragDropEffects.Move;
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Places each dragged device as a mini block at the drop point, marks it as placed by hand
        /// so AddNotInserted leaves it, and moves it from the top-level topology into this one.
        /// Nothing runs when the event was already handled or the data is not a collection.
        /// </summary>
        protected virtual void Diagram_DiagramDrop(object sender, DragEventArgs e)
        {
            if (!e.Handled)
            {
                var page = ((DiagramView)sender).Page;

                if (e.Data.GetDataPresent(typeof(ObservableCollection<object>)))
                {
                    ObservableCollection<object> data = (ObservableCollection<object>)e.Data.GetData(typeof(ObservableCollection<object>));
                    if (page == null) return;

                    if (e.AllowedEffects.HasFlag(DragDropEffects.Move))
                    {
                        double offset = 0;
                        foreach (var item in data.OfType<object>())
                        {
                            IDevice device = (item as OtherTreeViewItemModel<IDevice>).Value != null ? (item as OtherTreeViewItemModel<IDevice>).Value : null;
                            if (device != null)
                            {
                                var block = Global.Model.Instance.GetBlockDevMini(device);
                                if (block != null)
                                {
                                    var pos = e.GetPosition(page);
                                    block.OffsetX = pos.X;
                                    // Devices are stacked downwards. Each one moves the next by
                                    // its miniature's resized height plus 15, so heights of 100
                                    // and 80 put the second block 115 below the first and the
                                    // third 210 below. A NaN height adds no offset.
                                    block.OffsetY = pos.Y + offset;
                                    block.InsertManually = true;

                                    var ht = TopologyGraphic.Images.ImageManager.ResizeImage(ImageExtension.GetMiniatureImageUri(block.Device as IDeviceIP), 300, 100).Height;
                                    offset += double.IsNaN(ht) ? 0 : ht + 15;

                                    thisTopoMngr.MoveBlockFrom(block, topTopoMngr);
                                }
                            }
                        }
                        // A single refresh after the loop draws all moved blocks at once.
                        DiagramRefresh();
                        e.Effects = DragDropEffects.Copy;
                    }
                    e.Handled = true;
                }
            }
        }
        /// <summary>
        /// Highlights a node when another node is dragged onto it. It grows by 6 and moves back by
        /// 3 on each axis so it expands around its centre; Diagram_NodeDragLeave undoes the exact
        /// same amounts, so the two must stay paired.
        /// </summary>
        protected virtual void Diagram_NodeDragEnter(object sender, DragEventArgs e)
        {
            if (sender == null || !(sender is Node)) return;

            Node node = (Node)sender;
            if (e.Data.GetDataPresent(typeof(Node)))
            {
                node.BorderThickness = new Thickness(3);
                node.BorderBrush = Brushes.DarkBlue;

                node.Height += 6;
                node.Width += 6;

                node.OffsetX -= 3;
                node.OffsetY -= 3;
            }
        }
        /// <summary>
        /// Every drag over a node is refused and marked handled, so the drag does not bubble to the
        /// diagram's own drag-over handling.
        /// </summary>
        protected virtual void Diagram_NodeDragOver(object sender, DragEventArgs e)
        {
            e.Effects = DragDropEffects.None;
            if (e.Data.GetDataPresent(typeof(Node)))
            {
                e.Effects = DragDropEffects.None;
            }
            e.Handled = true;
        }
        /// <summary>
        /// Reverses Diagram_NodeDragEnter. It runs once per enter, since calling it twice would
        /// shrink the node below its size.
        /// </summary>
        protected virtual void Diagram_NodeDragLeave(object sender, DragEventArgs e)
        {
            if (sender == null || !(sender is Node)) return;

            Node node = (Node)sender;
            if (e.Data.GetDataPresent(typeof(Node)))
            {
                node.BorderThickness = new Thickness(0);
                node.Height -= 6;
                node.Width -= 6;

                node.OffsetX += 3;
                node.OffsetY += 3;
            }
        }
        /// <summary>
        /// Moving a node onto another node moves the dragged block into the target block's topology
        /// manager and refreshes. Diagram_NodeDragLeave is then called to remove the highlight,
        /// since no leave event follows the drop.
        /// </summary>
        protected virtual void Diagram_NodeDrop(object sender, DragEventArgs e)
        {
            if (!(sender is Node)) throw new Exception("bylo polozeno na node, ale sender neni node...divne");
            var block = (Cfg_Block)(sender as Node).Tag;

            if (!e.Handled)
            {
                var block_from = (Cfg_BlockDev)(e.Data.GetData(typeof(Node)) as Node).Tag;

                if (block_from != null)
                {
                    //pokud je v datech presouvany prvek Node a je povoleno jeho presunuti
                    if (e.AllowedEffects.HasFlag(DragDropEffects.Move))
                    {
                        if (block_from != null)
                        {
                            thisTopoMngr.MoveBlockTo(block_from, block.Topology.TopologyManager);
                            DiagramRefresh();
                        }
                        e.Effects = DragDropEffects.Move;
                    }
                    Diagram_NodeDragLeave(sender, e);
                    e.Handled = true;
                }
            }
        }
        /// <summary>
        /// Adds one DescriptionAdorner per node when it loads, skipped when the node has no adorner
        /// layer yet or is already recorded in _adorners. Ring and RSTP blocks centre the
        /// description over the node and let clicks pass through; other nodes place it at the
        /// bottom left.
        /// </summary>
        protected virtual void node_Loaded(object sender, RoutedEventArgs e)
        {
            AdornerLayer layer = AdornerLayer.GetAdornerLayer((Node)sender);
            if (layer != null && !_adorners.ContainsKey((Node)sender))
            {
                var description = new DescriptionAdorner((FrameworkElement)sender);
                if ((sender as Node).Tag != null)
                {
                    if ((sender as Node).Tag is Cfg_BlockRing || (sender as Node).Tag is Cfg_BlockRstp)
                    {
                        description.HorizontalAlignment = HorizontalAlignment.Center;
                        description.VerticalAlignment = VerticalAlignment.Center;
                        description.IsHitTestVisible = false;
                    }
                    else
                    {
                        description.HorizontalAlignment = HorizontalAlignment.Left;
                        description.VerticalAlignment = VerticalAlignment.Bottom;
                    }
                }
                else
                {
                    description.HorizontalAlignment = HorizontalAlignment.Left;
                    description.VerticalAlignment = VerticalAlignment.Bottom;
                }
                // The adorner is notified of every left mouse-up on the view, not only clicks on
                // its own node.
                DiagramView.MouseLeftButtonUp += description.Adorner_AnyEvent;
                layer.Add(description);
                _adorners.Add((Node)sender, layer);
            }
        }
        #endregion
        #endregion

        #region LINE TOPOLOGY
        /// <summary>
        /// When a primary line is added between two nodes that already share lines, all parallel
        /// lines get their own connection ports. With two existing parallel lines, each node is
        /// given three extra ports; the old lines take indices 0 and 1 and the new line index 2.
        /// </summary>
        protected void Edges_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action != NotifyCollectionChangedAction.Add) return;
            if (e.NewItems[0] == null) throw new ArgumentNullException("e.NewItems[0]");
            if (e.NewItems[0] is MyLineConnector && (e.NewItems[0] as MyLineConnector).IsPrimary)
            {
                var nodeHead = (e.NewItems[0] as ConnectorBase).HeadNode is Node ? (Node)(e.NewItems[0] as ConnectorBase).HeadNode : null;
                var nodeTail = (e.NewItems[0] as ConnectorBase).TailNode is Node ? (Node)(e.NewItems[0] as ConnectorBase).TailNode : null;

                if (nodeHead != null && nodeTail != null)
                {
                    var linesHead = nodeHead.Edges.OfType<MyLineConnector>().Where(x => x.IsPrimary);
                    var linesTail = nodeTail.Edges.OfType<MyLineConnector>().Where(x => x.IsPrimary);

                    var sameConn = new List<MyLineConnector>();
                    // Both nodes need more than one primary line, counting the new one, before any
                    // line can be parallel to it.
                    if (linesHead.Count() > 1 && linesTail.Count() > 1)
                    {
                        IEqualityComparer<MyLineConnector> comparer = new MyLineComparer();
                        foreach (var item in linesHead)
                        {
                            if (!e.NewItems[0].Equals(item) && comparer.Equals(item, (MyLineConnector)e.NewItems[0]))
                            {
                                sameConn.Add(item);
                            }
                        }
                    }
                    if (sameConn.Count > 0)
                    {
                        // canRemove is false, so a node that already has more ports keeps them and
                        // the call only ever adds ports.
                        SetNodePortCount(nodeHead, sameConn.Count + 1, false);
                        SetNodePortCount(nodeTail, sameConn.Count + 1, false);
                        for (int j = 0; j < sameConn.Count; j++)
                        {
                            ConnectToPort(sameConn[j], j);
                        }
                        ConnectToPort(e.NewItems[0] as MyLineConnector, sameConn.Count);
                    }
                }
            }
        }

        /// <summary>
        /// Raised by connector index 1 of each line. A change of the tail decorator angle moves the
        /// custom ports back onto the node outline. Failures only break into an attached debugger
        /// and are otherwise ignored.
        /// </summary>
        private void conn_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "TailDecoratorAngle")
            {
                try
                {
                    MovePortToNodeShape((ConnectorBase)sender);
                }
                catch (Exception)
                {
                    if (Debugger.IsAttached) Debugger.Break();
                }
            }
        }

        /// <summary>
        /// Makes the node have totalPortsCount ports besides its default one. Example: one port and
        /// a total of 3 adds three ports. Four ports and a total of 2 asks to remove one; that
        /// returns false when canRemove is false and returns true after removing when it is
        /// allowed. Negative totals count as 0.
        /// </summary>
        private bool SetNodePortCount(Node node, int totalPortsCount, bool canRemove)
        {
            if (node == null) throw new ArgumentNullException("node");

            if (totalPortsCount < 0) totalPortsCount = 0;

            //skutecny pocet portu v blocku minus 1 port(na default blocku)
            //kolikatej port by byl pridat/ubrat
            int count = totalPortsCount - (node.Ports.Count - 1);

            //pokud je pocet za 0, ubereme port
            if (count < 0)
            {
                if (!canRemove) return false;
                for (int i = 0; i < count * -1; i++)
                {
                    node.Ports.RemoveAt(node.Ports.Count - 1);
                }
            }

            //pokud je za 0
            else if (count == 0) return true;

            //pokud je pres 0 pridame port
            else if (count > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    node.Ports.Add(new IxnerenConnectionPort(node));
                }
            }
            return true;
        }

        /// <summary>
        /// Attaches the primary line to the port at portIndex + 1 on both nodes, skipping each
        /// node's default port. Pair lines running in the same direction get the same ports;
        /// reversed ones get head and tail swapped so every part of the line ends at the same two
        /// ports.
        /// </summary>
        private void ConnectToPort(MyLineConnector connection, int portIndex)
        {
            if (connection == null) throw new ArgumentNullException("connection");
            var line = connection.PrimaryLine;

            var headPort = ((((line.HeadNode) as Node)).Ports).ElementAt(portIndex + 1);
            var tailPort = ((((line.TailNode) as Node)).Ports).ElementAt(portIndex + 1);

            line.ConnectionHeadPort = headPort;
            line.ConnectionTailPort = tailPort;

            foreach (var pairLine in line.PairLines)
            {
                if (pairLine.HeadNode.Equals(line.HeadNode))
                {
                    pairLine.ConnectionHeadPort = headPort;
                    pairLine.ConnectionTailPort = tailPort;
                }
                else
                {
                    pairLine.ConnectionHeadPort = tailPort;
                    pairLine.ConnectionTailPort = headPort;
                }
            }
        }

        /// <summary>
        /// For each end attached to a IxnerenConnectionPort, intersects the segment from that port
        /// towards the other end with the node's rectangle and moves the port to that point,
        /// relative to the node's top-left offset. An end with another kind of port is left alone.
        /// </summary>
        private bool MovePortToNodeShape(ConnectorBase connector)
        {
            if (connector == null || connector.HeadNode == null || connector.TailNode == null) return false;

            for (int i = 0; i < 2; i++)
            {
                IxnerenConnectionPort port = null;
                Node node = null;
                var fixPosition = new Point();

                switch (i)
                {
                    case 0:
                        if (connector.ConnectionHeadPort == null || !(connector.ConnectionHeadPort is IxnerenConnectionPort)) continue;
                        port = (IxnerenConnectionPort)connector.ConnectionHeadPort;

                        // Zero decorator positions mean the path was not computed yet, so the
                        // geometry is computed first to get usable fix points.
                        if (connector.TailDecoratorPosition.Equals(new Point()) && connector.HeadDecoratorPosition.Equals(new Point()))
                        {
                            //zkusme udelat ConnectorPathGeometry, aby se dopocitaly decoratorPositions,
                            //pokud budou porad prazdne, nevadi, jedna se o koncovy link, ktery se na kruh
                            //bude pripojovat jen jednim koncem
                            try { connector.UpdateConnectorPathGeometry(); }
                            catch (Exception) { if (Debugger.IsAttached) Debugger.Break(); }
                        }

                        node = (Node)connector.HeadNode;

                        // For the head end, the fixed point is the tail port's reference point
                        // when the tail port is a IxnerenConnectionPort; otherwise the tail
                        // decorator position is taken.
                        fixPosition = connector.ConnectionTailPort is IxnerenConnectionPort ? ((IxnerenConnectionPort)connector.ConnectionTailPort).PositionReferencePoint : connector.TailDecoratorPosition;
                        break;
                    case 1:
                        if (connector.ConnectionTailPort == null || !(connector.ConnectionTailPort is IxnerenConnectionPort)) continue;
                        port = (IxnerenConnectionPort)connector.ConnectionTailPort;

                        node = (Node)connector.TailNode;

                        fixPosition = connector.ConnectionHeadPort is IxnerenConnectionPort ? ((IxnerenConnectionPort)connector.ConnectionHeadPort).PositionReferencePoint : connector.HeadDecoratorPosition;
                        break;
                }

                NodeInfo nodeInfo = new NodeInfo();
                nodeInfo.Left = node.OffsetX;
                nodeInfo.Top = node.OffsetY;
                nodeInfo.Position = node.Position;
                nodeInfo.Size = new Size(node.ActualWidth, node.ActualHeight);
                Rect nodeRectangle = new Rect(new Point(nodeInfo.Left, nodeInfo.Top), nodeInfo.Size);

                bool topIntersect = false;
                bool botIntersect = false;
                bool leftIntersect = false;
                bool rightIntersect = false;

                Point intersectionPoint = ConnectorBase.GetLineIntersect(
                    nodeInfo,
                    port.PositionReferencePoint,
                    fixPosition,
                    nodeRectangle,
                    ref topIntersect,
                    ref botIntersect,
                    ref leftIntersect,
                    ref rightIntersect,
                    connector.ConnectorType);

                // When the segment crosses no side of the rectangle, the port is put at the node's
                // Position.
                if (!topIntersect && !botIntersect && !leftIntersect && !rightIntersect) intersectionPoint = nodeInfo.Position;

                port.Left = intersectionPoint.X - nodeInfo.Left;
                port.Top = intersectionPoint.Y - nodeInfo.Top;
            }
            return true;
        }
        #endregion

        #region PROPERTIES
        public DiagramModel DiagramModel
        {
            get { return _diagramModel; }
            set
            {
                if (value == null) throw new ArgumentNullException();
                // The model must be exactly DiagramModel; a derived model type is rejected as well
                // as null.
                if (value.GetType() != typeof(DiagramModel)) throw new Exception("diagramView nema polozku Model typu DiagramModel");
                _diagramModel = value;
            }
        }

        public DiagramView DiagramView
        {
            get { return _diagramView; }
            set { if (value != null) _diagramView = value; else throw new ArgumentNullException(); }
        }
        public bool RemovingEnable { get; set; }
        public bool DisableCollectionChangedEvents { get; set; }
        public Controls.OtherTabControl OtherTabControl { get; set; }
        /// <summary>
        /// Assigning a graphic subscribes to its InfoMode changes and to the topology manager's
        /// RefreshRequired event, which triggers DiagramRefresh.
        /// </summary>
        public GraphicGraphic Graphic
        {
            get { return _graphic; }
            set
            {
                if (value == null) throw new ArgumentNullException();
                _graphic = value;
                _graphic.PropertyChanged += _graphic_PropertyChanged;
                _graphic.Topology.TopologyManager.RefreshRequired += ((d, e) => DiagramRefresh());
            }
        }
        /// <summary>
        /// The topology manager of the currently shown graphic; reading it before Graphic is set
        /// throws.
        /// </summary>
        public Global.TopologyManager thisTopoMngr { get { return _graphic.Topology.TopologyManager; } }
        /// <summary>
        /// The manager of the single top-level topology. Single throws when there is none or more
        /// than one Cfg_TopologyTop.
        /// </summary>
        public Global.TopologyManager topTopoMngr { get { return Global.Model.Instance.Topologies.OfType<Cfg_TopologyTop>().Single().TopologyManager; } }
        #endregion
    }
}

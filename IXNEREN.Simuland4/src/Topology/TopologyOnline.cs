/*
 * Polls the status of the devices shown in the topology diagram and feeds it back to the diagram.
 * On each timer tick, one background task per device block runs Read, unless that device still has
 * a read in flight. Read gathers the port, ring, RSTP and topology-mode registers of an Ixneren
 * device, reads them all in one blocking call and turns the values into a DeviceDetailCmdArgs. A
 * continuation marshals the result to the UI dispatcher. There PassResult updates links, line
 * labels and ring info, and the device's entry is removed from _activeTasks so the next tick can
 * start a new read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using IXNEREN.Devices;
using IXNEREN.Simuland4.Devices;
using System.Windows.Controls;
using TopologyGraphic;
using TopologyGraphic.Events;
using ShareIxneren.Devices;
using IXNEREN.Projects;
using TopologyGraphic.Global;
using System.Threading.Tasks;

namespace IXNEREN.Simuland4.Topology
{
    public class TopologyOnline : OnlineDiagnostic
    {
        /// <summary>
        /// Holds at most one started read per device; an entry means a read is running or its
        /// continuation has not yet run.
        /// </summary>
        private Dictionary<ShareIxneren.Interfaces.IDevice, Task<DeviceDetailCmdArgs>> _activeTasks = new Dictionary<ShareIxneren.Interfaces.IDevice, Task<DeviceDetailCmdArgs>>();

        public TopologyOnline(TopologyGraphic.Controls.GraphicControl controlTopology) : base(controlTopology)
        {
            _control = Control;
        }

        /// <summary>
        /// Čtení dat ze zařízení v rámci modulu pro topologii
        /// </summary>
        /// <param name="sender">Parent</param>
        /// <param name="e">EventHandler</param>
        protected override void statusTimer_Tick(object sender, EventArgs e)
        {
            foreach (var device in Control.Topology.Blocks.OfType<Cfg_BlockDev>().Select(x => x.Device))
            {
                // A task and its continuation are built for every device on every tick, but only
                // the stored task gets started. The others never run, so their continuations never
                // fire.
                Task<DeviceDetailCmdArgs> readTask = new Task<DeviceDetailCmdArgs>(() => Read(device));
                readTask.ContinueWith(t =>
                {
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        PassResult(readTask.Result);
                        // The identity check keeps a late continuation from removing a newer read.
                        // For example, Stop clears the dictionary and a later tick stores task B;
                        // when an older task A finishes afterwards, it sees B and leaves it.
                        if (_activeTasks.TryGetValue(device, out var current) && current == readTask)
                            _activeTasks.Remove(device);
                    });
                });

                // Přidání a spuštění úlohy, pokud neexistuje pro dané zařízení
                if (!_activeTasks.ContainsKey(device))
                {
                    _activeTasks.Add(device, readTask);
                    readTask.Start();
                }
            }
        }

        /// <summary>
        /// Takes object so it can be pattern-matched. It returns null for devices that are not
        /// Cfg_DeviceIxneren, and PassResult ignores null.
        /// </summary>
        private DeviceDetailCmdArgs Read(object obj)
        {
            if (obj is Cfg_DeviceIxneren device)
            {
                if (obj is Cfg_DeviceIxneren)
                {
                    var eventReading = new DeviceDetailCmdArgs { Device = device };

                    try
                    {
                        var registers = new List<RWItem>();
                        // First throws when the configuration has no IpStatus; that and any error
                        // while reading are caught below and reported as RESULT_FAIL.
                        var sStatus = device.NewConfig.Status.OfType<IpStatus>().First();

                        // All wanted registers are collected into one list so the device is
                        // queried in a single read. RSTP registers are added only when the status
                        // has an Rstp section.
                        registers.AddRange(sStatus.Ports.Select(x => x.Link));
                        registers.AddRange(sStatus.Ports.OfType<PortNonPoeStatusItemSwitch>().Select(x => x.IngressTotal));
                        registers.AddRange(sStatus.Ports.OfType<PortNonPoeStatusItemSwitch>().Select(x => x.EgressTotal));
                        registers.AddRange(sStatus.Rings.Select(x => x.ID));
                        registers.AddRange(sStatus.Rings.Select(x => x.State));
                        registers.AddRange(sStatus.Rings.Select(x => x.Enable));
                        if (sStatus.Rstp != null)
                        {
                            registers.Add(sStatus.Rstp.RootCost);
                            registers.AddRange(sStatus.Ports.OfType<PortNonPoeStatusItemSwitch>().Select(x => x.RSTP.State));
                            registers.AddRange(sStatus.Ports.OfType<PortNonPoeStatusItemSwitch>().Select(x => x.RSTP.Role));
                        }
                        registers.Add(sStatus.Topology.Mode);

                        // Blocks this worker thread until the read completes; the values are then
                        // taken from each register's Value.
                        _ = device.NewConfig.Connection.ReadAsync(registers).Result;

                        foreach (var portStatusItem in sStatus.Ports)
                        {
                            PortStatus portItemStatus = new PortStatus
                            {
                                TrafficStatus = new TrafficStatus(),
                                RstpStatus = new RstpPortStatus(),
                            };

                            // A register left without a value gives LinkStatus.Unknown instead of
                            // a guess.
                            if (portStatusItem.Link.Value != null)
                            {
                                portItemStatus.LinkStatus = (bool)portStatusItem.Link.Value ? LinkStatus.LinkUp : LinkStatus.LinkDown;
                            }
                            else
                            {
                                portItemStatus.LinkStatus = LinkStatus.Unknown;
                            }

                            // Traffic counters exist only on PortNonPoeStatusItemSwitch ports;
                            // other ports keep the default TrafficStatus.
                            if (portStatusItem is PortNonPoeStatusItemSwitch && (portStatusItem as PortNonPoeStatusItemSwitch).EgressTotal.Value != null)
                            {
                                portItemStatus.TrafficStatus.EgressSpeed = Convert.ToDecimal((portStatusItem as PortNonPoeStatusItemSwitch).EgressTotal.Value);
                            }
                            if (portStatusItem is PortNonPoeStatusItemSwitch && (portStatusItem as PortNonPoeStatusItemSwitch).IngressTotal.Value != null)
                            {
                                portItemStatus.TrafficStatus.IngressSpeed = Convert.ToDecimal((portStatusItem as PortNonPoeStatusItemSwitch).IngressTotal.Value);
                            }
                            if (portStatusItem is PortNonPoeStatusItemSwitch
                                && (portStatusItem as PortNonPoeStatusItemSwitch).RSTP != null
                                && (portStatusItem as PortNonPoeStatusItemSwitch).RSTP.State.Value != null)
                            {
                                // The raw values are cast through the topology enums and then to
                                // the RSTP enums. They are kept only in RSTP mode; any other mode
                                // reports Unknown for both. When State has no value, the RSTP
                                // status stays as constructed.
                                TopologyPortState state = (TopologyPortState)(portStatusItem as PortNonPoeStatusItemSwitch).RSTP.State.Value;
                                TopologyPortRole role = (TopologyPortRole)(portStatusItem as PortNonPoeStatusItemSwitch).RSTP.Role.Value;


                                if ((TopologyMode)sStatus.Topology.Mode.Value == TopologyMode.M_RSTP)
                                {
                                    portItemStatus.RstpStatus.State = (RstpState)state;
                                    portItemStatus.RstpStatus.Role = (RstpRole)role;
                                }
                                else
                                {
                                    portItemStatus.RstpStatus.State = RstpState.Unknown;
                                    portItemStatus.RstpStatus.Role = RstpRole.Unknown;
                                }
                            }

                            eventReading.PortStatus.Add(portStatusItem.PortIfName, portItemStatus);
                        }

                        try
                        {
                            eventReading.RstpTreeStatus = new RstpTreeStatus();

                            // Root status comes from the root path cost: a cost of 0 means this
                            // bridge is the root, so RootCost 0 gives IsRoot true and 4 gives
                            // false. Outside RSTP mode, or without an Rstp section, the device is
                            // never root. Errors here are swallowed and do not change the overall
                            // result.
                            if (sStatus.Rstp == null || (TopologyMode)sStatus.Topology.Mode.Value != TopologyMode.M_RSTP)
                            {
                                eventReading.RstpTreeStatus.IsRoot = false;
                            }
                            else
                            {
                                eventReading.RstpTreeStatus.IsRoot = ((int)sStatus.Rstp.RootCost.Value == 0);
                            }
                        }
                        catch { }

                        // An error in the ring loop stops it but keeps the rings already stored,
                        // and the reading still counts as RESULT_OK.
                        try
                        {
                            foreach (var ringStatusItem in sStatus.Rings)
                            {
                                // Rings are keyed by RingID, so a later ring with the same ID
                                // overwrites an earlier one. A disabled ring records only Enabled
                                // = false; its state and master flag keep their defaults.
                                RingStatus ringStatus = new RingStatus((int)ringStatusItem.ID.Value);
                                ringStatus.RingIdx = ringStatusItem.RingIdx;

                                if ((bool)ringStatusItem.Enable.Value)
                                {
                                    ringStatus.Enabled = true;
                                    ringStatus.RingState = (RingState)ringStatusItem.State.Value;

                                    // Pokud je ring v následujících stavech, jedná se o ring master
                                    switch (ringStatus.RingState)
                                    {
                                        case RingState.masterCheck:
                                        case RingState.masterOk:
                                        case RingState.masterBackup:
                                        case RingState.masterFail:
                                            ringStatus.IsMaster = true;
                                            break;
                                        default:
                                            ringStatus.IsMaster = false;
                                            break;
                                    }
                                }
                                else
                                {
                                    ringStatus.Enabled = false;
                                }

                                eventReading.RingStatus[ringStatus.RingID] = ringStatus;
                            }
                        }
                        catch { }

                        eventReading.ReadingResult = DeviceDetailCmdArgs.RESULT_OK;
                    }
                    catch (Exception)
                    {
                        eventReading.ReadingResult = DeviceDetailCmdArgs.RESULT_FAIL;
                    }

                    return eventReading;
                }
                else
                {
                    return new DeviceDetailCmdArgs { Device = device };
                }
            }
            else return null;
        }

        private void PassResult(DeviceDetailCmdArgs result)
        {
            // Results that arrive after the status timer has been disabled are dropped, so a read
            // that finishes after Stop does not redraw the diagram.
            if (result != null && _statusTimer.IsEnabled)
            {
                Control.UpdateLink(result);
                Control.UpdateLineLabel(result);
                Control.UpdateRingInfo(result);
            }
        }

        public override void Stop()
        {
            base.Stop();

            // Clearing lets the next tick start fresh reads even while old tasks are still
            // running. Their continuations then find no matching entry and remove nothing.
            _activeTasks.Clear();
        }
    }
}

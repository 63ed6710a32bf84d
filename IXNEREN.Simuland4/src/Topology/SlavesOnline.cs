/*
 * Polls each slave device in the diagnostic control's topology on every status timer tick and
 * shows the readings in the detail view. For each device the tick builds an unstarted task around
 * Read, registers it in _activeTasks so that a device has at most one registered read, starts it
 * and waits up to 5000 ms. Read collects the status items for the device's product, reads them
 * through the device connection, and copies the values into a SlaveDetailCmdArgs marked OK or
 * FAIL. A continuation passes that result to PassResult on the UI dispatcher and removes the
 * dictionary entry if it still belongs to that task. Stop resets every device to a default display
 * and empties _activeTasks.
 */
using Serilog;
using ShareIxneren.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TopologyGraphic.Controls;
using TopologyGraphic.Events;
using TopologyGraphic.Global;

namespace IXNEREN.Simuland4.Topology
{
    public class SlavesOnline : OnlineDiagnostic
    {

        /// <summary>
        /// Keyed by device. An entry exists from the moment its read is started until the
        /// continuation for that same task removes it or Stop clears the map; the continuation
        /// changes it only inside Dispatcher.Invoke.
        /// </summary>
        private Dictionary<IDevice, Task<SlaveDetailCmdArgs>> _activeTasks = new Dictionary<IDevice, Task<SlaveDetailCmdArgs>>();

        public SlavesOnline(GraphicControl controlSlaves) : base(controlSlaves)
        {
            _control = Control;
        }


        /// <summary>
        /// Runs once per status timer interval. A device whose earlier read still has its entry is
        /// skipped on this tick, so reads for a slow device do not pile up.
        /// </summary>
        protected override void statusTimer_Tick(object sender, EventArgs e)
        {
            // Devices come only from Cfg_BlockDevSlave blocks; other block types are ignored.
            foreach (IDevice iDevice in Control.Topology.Blocks.OfType<Cfg_BlockDevSlave>().Select(x => x.Device))
            {
                // Captured by both lambdas and used as the dictionary key, so the read, the
                // continuation and the cleanup all refer to the same device.
                var device = iDevice;
                // The task is created but not started, so nothing runs until the dictionary check
                // below finds no read in flight for this device.
                var readTask = new Task<SlaveDetailCmdArgs>(() => Read(device));
                readTask.ContinueWith(t =>
                {
                    // The read can finish off the UI thread, so the result and the dictionary
                    // update are moved onto the application's dispatcher thread before the detail
                    // control or the map is touched.
                    System.Windows.Application.Current.Dispatcher.Invoke(() =>
                    {
                        PassResult(readTask.Result);
                        // The entry is removed only when it still holds this exact task. After
                        // Stop has cleared the map, or after a newer read has been registered for
                        // the device, the entry is left alone.
                        if (_activeTasks.TryGetValue(device, out var current) && current == readTask)
                            _activeTasks.Remove(device);
                    });
                });

                if (!_activeTasks.ContainsKey(device))
                {
                    _activeTasks.Add(device, readTask);
                    readTask.Start();
                    // Blocks the tick for at most 5000 ms. If the read takes longer, the loop
                    // moves on, and the entry stays until the continuation clears it, so the next
                    // tick skips that device.
                    readTask.Wait(5000);
                }

            }
        }

        /// <summary>
        /// Takes the device as object and returns a result for any input. A Cfg_DeviceMios gets a
        /// full read; anything else gets a bare args with only Device set, which is null if obj is
        /// not an IDeviceSlave.
        /// </summary>
        private TopologyGraphic.Events.SlaveDetailCmdArgs Read(object obj)
        {
            Projects.Cfg_DeviceMios device = obj as Projects.Cfg_DeviceMios;
           
            // The is test also matches subclasses. The exact-type test further down chooses
            // between the product branches and the Modbus branch, so a subclass that is neither
            // reaches the read with an empty item list.
            if(obj is IXNEREN.Projects.Cfg_DeviceMios)
            {
                TopologyGraphic.Events.SlaveDetailCmdArgs args = new TopologyGraphic.Events.SlaveDetailCmdArgs();

                //To jsou kanaly které jsou definovány v konkrétním zařízení
                args.Device = device;
                // Failures inside this block all end in the catch and are reported as RESULT_FAIL
                // rather than thrown. Examples are a status list with no matching entry (First
                // throws), a null sub-status, or a faulted connection read.
                try
                {


                    //Tady si ziskaj id teho co chceme pak naplnit do RWItem (cteni, zapsani)
                    List<IXNEREN.Devices.RWItem> rwitems = new List<IXNEREN.Devices.RWItem>();

                    //Tohle je "vzrušeně" řečeno takový status toho slave (a připojená čidla v tomhle případě)
                    IXNEREN.Devices.SlaveStatus status = null;

                    //toto je pro teploměry
                    IXNEREN.Devices.ModbusStatus modbusStatus = null;
                    //To je mio device tak nejdřiv daj in teploty ven a pak teprv to device a načtou se na statusu jinak to tu neni

                    //Načítání teptolčidla
                    if (obj.GetType().Equals(typeof(IXNEREN.Projects.Cfg_DeviceMios)))
                    {

                        //Ulož si mi status pro každý mio
                        status = device.NewConfig.Status.OfType<IXNEREN.Devices.SlaveStatus>().First();

                        // The product tests are separate ifs, not else-ifs. MRC8_2_N shares the
                        // BL8I items and MRC8_2 shares the BL8O items.
                        if((obj as IXNEREN.Projects.Cfg_DeviceMios).MiosProduct == DeviceGenerator.ProductMios.ZaltanorTH2 || (obj as IXNEREN.Projects.Cfg_DeviceMios).MiosProduct == DeviceGenerator.ProductMios.MH2)
                        {
                            // The AddValue blocks after the read take their values from this same
                            // status object, so a product added here also needs a matching block
                            // there.
                            rwitems.Add(status.TH2.Temperature);
                            rwitems.Add(status.TH2.Humidity);
                        }

                        if ((obj as IXNEREN.Projects.Cfg_DeviceMios).MiosProduct == DeviceGenerator.ProductMios.ZaltanorH2O)
                        {
                            rwitems.Add(status.H2O.State);
                            rwitems.Add(status.H2O.Percentage);
                        }

                        if ((obj as IXNEREN.Projects.Cfg_DeviceMios).MiosProduct == DeviceGenerator.ProductMios.MRC8_2_N || (obj as IXNEREN.Projects.Cfg_DeviceMios).MiosProduct == DeviceGenerator.ProductMios.BL8I)
                        {
                            //Tohle je pro BL8I
                            rwitems.Add(status.BL8I.Outputs);
                            // The eight resistance items are read here; after the read they are
                            // reported under the consecutive first arguments 9220 to 9227.
                            rwitems.Add(status.BL8I.Resistance1);
                            rwitems.Add(status.BL8I.Resistance2);
                            rwitems.Add(status.BL8I.Resistance3);
                            rwitems.Add(status.BL8I.Resistance4);
                            rwitems.Add(status.BL8I.Resistance5);
                            rwitems.Add(status.BL8I.Resistance6);
                            rwitems.Add(status.BL8I.Resistance7);
                            rwitems.Add(status.BL8I.Resistance8);

                        }
                        if ((obj as IXNEREN.Projects.Cfg_DeviceMios).MiosProduct == DeviceGenerator.ProductMios.MRC8_2 || (obj as IXNEREN.Projects.Cfg_DeviceMios).MiosProduct == DeviceGenerator.ProductMios.BL8O)
                        {
                            //Tohle je pro BL8O
                            rwitems.Add(status.BL8O.Inputs);
                            // The BL8O resistances are reported after the read under the
                            // consecutive first arguments 5124 to 5131.
                            rwitems.Add(status.BL8O.Outputs);
                            rwitems.Add(status.BL8O.OutputResistance1);
                            rwitems.Add(status.BL8O.OutputResistance2);
                            rwitems.Add(status.BL8O.OutputResistance3);
                            rwitems.Add(status.BL8O.OutputResistance4);
                            rwitems.Add(status.BL8O.OutputResistance5);
                            rwitems.Add(status.BL8O.OutputResistance6);
                            rwitems.Add(status.BL8O.OutputResistance7);
                            rwitems.Add(status.BL8O.OutputResistance8);

                        }

                        if ((obj as IXNEREN.Projects.Cfg_DeviceMios).MiosProduct == DeviceGenerator.ProductMios.ZaltanorD6)
                        {
                            //Tohle je pro D6
                            rwitems.Add(status.D6.Inputs);
                            rwitems.Add(status.D6.Outputs);
                        }

                        // D16's Inputs and Outputs are reached through a cast to D6StatusItem. If
                        // status.D16 is not one, the cast gives null and the access throws into
                        // the catch.
                        if ((obj as IXNEREN.Projects.Cfg_DeviceMios).MiosProduct == DeviceGenerator.ProductMios.ZaltanorD16)
                        {
                            //Tohle je pro D16
                            rwitems.Add((status.D16 as IXNEREN.Devices.D6StatusItem).Inputs);
                            rwitems.Add((status.D16 as IXNEREN.Devices.D6StatusItem).Outputs);
                        }


                    }

                    //Načítání Modbus teptolčidla
                    else if(obj is IXNEREN.Projects.Cfg_DeviceMiosModbus)
                    {
                        //Ulož si mi status pro každý mio
                        modbusStatus = device.NewConfig.Status.OfType<IXNEREN.Devices.ModbusStatus>().First();
                        // Modbus devices use the ModbusStatus entry instead of SlaveStatus; if
                        // none is present, First throws and the catch reports RESULT_FAIL.
                        rwitems.Add(modbusStatus.Temperature);
                        rwitems.Add(modbusStatus.Humidity);
                    }

                   

                    // Waits on the asynchronous read of every collected item and discards its
                    // return value. The values reported below are read from the status objects
                    // afterward. With an empty item list the call still happens, and if it does
                    // not throw, args ends with no values but RESULT_OK.
                    _ = device.NewConfig.Connection.ReadAsync(rwitems).Result;
                    //Tady se od zařízení kouknu do jeho statusu a dívám se na List Device.NewConfig.Status.OfType<IXNEREN.Devices.SlaveStatus>().First();
                    //INPT1 - INPT16 a OUT1 - OUT16

                    //čidlo
                    if (obj.GetType().Equals(typeof(IXNEREN.Projects.Cfg_DeviceMios)))
                    {

                        if ((obj as IXNEREN.Projects.Cfg_DeviceMios).MiosProduct == DeviceGenerator.ProductMios.ZaltanorTH2 || (obj as IXNEREN.Projects.Cfg_DeviceMios).MiosProduct == DeviceGenerator.ProductMios.MH2)
                        {
                            //Tohle by mělo naplnit ten items pro jednotlivá zařízení
                            args.AddValue(16384, 100, status.TH2.Temperature);
                            args.AddValue(16388, 100, status.TH2.Humidity);

                        }

                        if ((obj as IXNEREN.Projects.Cfg_DeviceMios).MiosProduct == DeviceGenerator.ProductMios.ZaltanorH2O)
                        {
                            //Tohle by mělo naplnit ten items pro jednotlivá zařízení
                            args.AddValue(12288, 100, status.H2O.State);
                            args.AddValue(12289, 100, status.H2O.Percentage);

                        }

                        // Outputs 1 to 5 all use the first argument 4097 and are told apart by the
                        // second argument, 1 to 5. Inputs for the other products follow the same
                        // pattern with 8193.
                        if ((obj as IXNEREN.Projects.Cfg_DeviceMios).MiosProduct == DeviceGenerator.ProductMios.MRC8_2_N || (obj as IXNEREN.Projects.Cfg_DeviceMios).MiosProduct == DeviceGenerator.ProductMios.BL8I)
                        {
                            //Tohle je pro BL8I
                            args.AddValue(4097, 1, status.BL8I.Output1);
                            args.AddValue(4097, 2, status.BL8I.Output2);
                            args.AddValue(4097, 3, status.BL8I.Output3);
                            args.AddValue(4097, 4, status.BL8I.Output4);
                            args.AddValue(4097, 5, status.BL8I.Output5);

                            // The first argument rises by one per channel, from Resistance1 at
                            // 9220 to Resistance8 at 9227; the second argument is 100 for each.
                            args.AddValue(9220, 100, status.BL8I.Resistance1);
                            args.AddValue(9221, 100, status.BL8I.Resistance2);
                            args.AddValue(9222, 100, status.BL8I.Resistance3);
                            args.AddValue(9223, 100, status.BL8I.Resistance4);
                            args.AddValue(9224, 100, status.BL8I.Resistance5);
                            args.AddValue(9225, 100, status.BL8I.Resistance6);
                            args.AddValue(9226, 100, status.BL8I.Resistance7);
                            args.AddValue(9227, 100, status.BL8I.Resistance8);

                        }
                        // Besides the five inputs under 8193, this block reports two outputs under
                        // 4097 and eight resistances under 5124 to 5131.
                        if ((obj as IXNEREN.Projects.Cfg_DeviceMios).MiosProduct == DeviceGenerator.ProductMios.MRC8_2 || (obj as IXNEREN.Projects.Cfg_DeviceMios).MiosProduct == DeviceGenerator.ProductMios.BL8O)
                        {
                            //Tohle je pro BL8O
                            args.AddValue(8193, 1, status.BL8O.Input1);
                            args.AddValue(8193, 2, status.BL8O.Input2);
                            args.AddValue(8193, 3, status.BL8O.Input3);
                            args.AddValue(8193, 4, status.BL8O.Input4);
                            args.AddValue(8193, 5, status.BL8O.Input5);

                            args.AddValue(4097, 1, status.BL8O.Output1);
                            args.AddValue(4097, 2, status.BL8O.Output2);

                            args.AddValue(5124, 100, status.BL8O.OutputResistance1);
                            args.AddValue(5125, 100, status.BL8O.OutputResistance2);
                            args.AddValue(5126, 100, status.BL8O.OutputResistance3);
                            args.AddValue(5127, 100, status.BL8O.OutputResistance4);
                            args.AddValue(5128, 100, status.BL8O.OutputResistance5);
                            args.AddValue(5129, 100, status.BL8O.OutputResistance6);
                            args.AddValue(5130, 100, status.BL8O.OutputResistance7);
                            args.AddValue(5131, 100, status.BL8O.OutputResistance8);


                        }

                        // Six inputs and six outputs, indexed 1 to 6 under 8193 and 4097
                        // respectively.
                        if ((obj as IXNEREN.Projects.Cfg_DeviceMios).MiosProduct == DeviceGenerator.ProductMios.ZaltanorD6)
                        {
                            //Tohle je pro D6
                            args.AddValue(8193, 1, status.D6.Input1);
                            args.AddValue(8193, 2, status.D6.Input2);
                            args.AddValue(8193, 3, status.D6.Input3);
                            args.AddValue(8193, 4, status.D6.Input4);
                            args.AddValue(8193, 5, status.D6.Input5);
                            args.AddValue(8193, 6, status.D6.Input6);

                            args.AddValue(4097, 1, status.D6.Output1);
                            args.AddValue(4097, 2, status.D6.Output2);
                            args.AddValue(4097, 3, status.D6.Output3);
                            args.AddValue(4097, 4, status.D6.Output4);
                            args.AddValue(4097, 5, status.D6.Output5);
                            args.AddValue(4097, 6, status.D6.Output6);

                        }

                        // D16 reports sixteen inputs but only eight outputs. Indexes 1 to 6 are
                        // read through the D6StatusItem cast, and the higher indexes come from
                        // D16's own properties.
                        if ((obj as IXNEREN.Projects.Cfg_DeviceMios).MiosProduct == DeviceGenerator.ProductMios.ZaltanorD16)
                        {
                            args.AddValue(8193, 1, (status.D16 as IXNEREN.Devices.D6StatusItem).Input1);
                            args.AddValue(8193, 2, (status.D16 as IXNEREN.Devices.D6StatusItem).Input2);
                            args.AddValue(8193, 3, (status.D16 as IXNEREN.Devices.D6StatusItem).Input3);
                            args.AddValue(8193, 4, (status.D16 as IXNEREN.Devices.D6StatusItem).Input4);
                            args.AddValue(8193, 5, (status.D16 as IXNEREN.Devices.D6StatusItem).Input5);
                            args.AddValue(8193, 6, (status.D16 as IXNEREN.Devices.D6StatusItem).Input6);

                            args.AddValue(8193, 7, status.D16.Input7);
                            args.AddValue(8193, 8, status.D16.Input8);
                            args.AddValue(8193, 9, status.D16.Input9);
                            args.AddValue(8193, 10, status.D16.Input10);
                            args.AddValue(8193, 11, status.D16.Input11);
                            args.AddValue(8193, 12, status.D16.Input12);
                            args.AddValue(8193, 13, status.D16.Input13);
                            args.AddValue(8193, 14, status.D16.Input14);
                            args.AddValue(8193, 15, status.D16.Input15);
                            args.AddValue(8193, 16, status.D16.Input16);


                            args.AddValue(4097, 1, (status.D16 as IXNEREN.Devices.D6StatusItem).Output1);
                            args.AddValue(4097, 2, (status.D16 as IXNEREN.Devices.D6StatusItem).Output2);
                            args.AddValue(4097, 3, (status.D16 as IXNEREN.Devices.D6StatusItem).Output3);
                            args.AddValue(4097, 4, (status.D16 as IXNEREN.Devices.D6StatusItem).Output4);
                            args.AddValue(4097, 5, (status.D16 as IXNEREN.Devices.D6StatusItem).Output5);
                            args.AddValue(4097, 6, (status.D16 as IXNEREN.Devices.D6StatusItem).Output6);
                            args.AddValue(4097, 7, status.D16.Output7);
                            args.AddValue(4097, 8, status.D16.Output8);
                        }

                    }

                    //modbus slave čidla
                    else if(obj is IXNEREN.Projects.Cfg_DeviceMiosModbus)
                    {
                        // Modbus values use the first arguments 0 and 1 with 10 as the second
                        // argument, unlike the 100 used by the Mios products above.
                        args.AddValue(0, 10, modbusStatus.Temperature);
                        args.AddValue(1, 10, modbusStatus.Humidity);
                    }

                    //Povedlo se a posílám předci OK a hodnotu
                    args.ReadingResult = TopologyGraphic.Events.SlaveDetailCmdArgs.RESULT_OK;

                    // Reached only when every step above completed without an exception.
                    return args;
                }

                catch (Exception ex)
                {
                    // args keeps Device and any values added before the failure, so a consumer
                    // must check ReadingResult before it relies on them.
                    args.ReadingResult = TopologyGraphic.Events.SlaveDetailCmdArgs.RESULT_FAIL;
                }

                return args;
            }

            else
            {
                // ReadingResult is not set here, so it keeps whatever default SlaveDetailCmdArgs
                // gives it.
                TopologyGraphic.Events.SlaveDetailCmdArgs args = new SlaveDetailCmdArgs();
                args.Device = obj as IDeviceSlave;
                return args;
            }
        }

        /// <summary>
        /// Only the dispatcher continuation in the tick handler calls this, so it always runs on
        /// the UI thread.
        /// </summary>
        private void PassResult(SlaveDetailCmdArgs result)
        {
            // Results that arrive while the status timer is disabled are dropped instead of being
            // shown.
            if (_statusTimer.IsEnabled)
            {
                (Control as Con_MiosDetail).UpdateSlaveInfo(result);
            }
        }

        /// <summary>
        /// Calls base.Stop first, then resets each slave device's display by sending a result
        /// flagged Default instead of a reading.
        /// </summary>
        public override void Stop()
        {
            base.Stop();

            foreach (var dev in Control.Topology.Blocks.OfType<Cfg_BlockDevSlave>().Select(x => x.Device))
            {
                SlaveDetailCmdArgs res = new SlaveDetailCmdArgs();
                // This is a hard cast: a block device that is not an IDeviceSlave throws here,
                // unlike Read, which uses as and falls back to null.
                IDeviceSlave device = (IDeviceSlave)dev;
                res.Device = device;
                res.Default = true;
                (Control as Con_MiosDetail).UpdateSlaveInfo(res);
            }

            // Any read still in flight later finds its entry gone or replaced and leaves it.
            _activeTasks.Clear();
        }
    }
}

/*
 * Finds devices on the LAN and reads their details. StartAsync reads again the devices already
 * listed, subscribes to the static DeviceFound and DeviceInBootFound events of
 * EthIxnerenConnection, and sends a broadcast on a BackgroundWorker. Each found device gets its
 * own background thread, which puts a placeholder entry into FoudedDevices on the dispatcher and
 * then waits up to 30 seconds for a PGM read. An optional DispatcherTimer calls Abort, which
 * disposes the worker and aborts the tracked read threads. ReadSNMP is a separate static path that
 * reads identity values over SNMP with supplied credentials.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Threading;
using DeviceGenerator;
using IXNEREN.Devices;
using IXNEREN.Share;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Simuland4.SnmpSharpNet;
using IXNEREN.Translates;
using ShareIxneren.Interfaces;
using Device = IXNEREN.Simuland4.Devices.Device;

namespace IXNEREN.Projects
{
    /// <summary>
    /// The DispatcherTimer field is created together with the object, so it belongs to the
    /// dispatcher of the thread that constructs this class, and that same dispatcher is the one
    /// that changes FoudedDevices.
    /// </summary>
    public class SearchingLAN : INotifyPropertyChanged
    {
        #region statics

        /// <summary>
        /// OIDs that ReadSNMP requests in groups; the suffix .0 selects the single scalar instance,
        /// as usual in SNMP.
        /// </summary>
        private static readonly string PRODUCT_OID = "1.3.6.1.4.1.38616.1.1.1.0";
        private static readonly string SERIAL_OID = "1.3.6.1.4.1.38616.1.1.2.0";
        private static readonly string FIRMWARE_OID = "1.3.6.1.4.1.38616.1.1.3.0";
        private static readonly string DESCRIPTION_OID = "1.3.6.1.4.1.38616.1.1.4.0";
        private static readonly string PRODUCT_ID_OID = "1.3.6.1.4.1.38616.1.1.6.0";
        private static readonly string CPU_ID_OID = "1.3.6.1.4.1.38616.1.1.10.1.0";
        private static readonly string CPU_REVISION_OID = "1.3.6.1.4.1.38616.1.1.10.2.0";
        private static readonly string MAC_ADDR_OID = "1.3.6.1.4.1.38616.1.1.20.0";
        private static readonly string FIRMWARE_SUBVERSION_OID = "1.3.6.1.4.1.38616.1.1.30.0";
        private static readonly string FIRMWARE_MAJORVERSION_OID = "1.3.6.1.4.1.38616.1.1.32.0";
        #endregion

        /// <summary>
        /// Replaced on every StartAsync; disposing it raises Disposed, which removes the static
        /// event subscriptions.
        /// </summary>
        private BackgroundWorker broadcast_bw;

        /// <summary>
        /// Every read thread started by the found-device handlers is added here, and only Abort
        /// clears the list.
        /// </summary>
        private readonly List<Thread> activeThreads = new List<Thread>();
        /// <summary>
        /// Timer para esperar respuesta de servicios.
        /// </summary>
        private readonly DispatcherTimer searchTimeout = new DispatcherTimer();

        private ObservableCollection<Cfg_DeviceIxnerenFound> _foudedDevices = new ObservableCollection<Cfg_DeviceIxnerenFound>();

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raised from a read thread, not from the dispatcher, once a PGM read returns data.
        /// </summary>
        public event DeviceEventHandler PgmReadingComplete;
        #region constructor
        public SearchingLAN()
        {
        }
        #endregion
        #region public methods
        /// <summary>
        /// A timeout_seconds of 0 skips the timer, so the search ends only when the worker
        /// completes, is disposed or Abort is called.
        /// </summary>
        public void StartAsync(int timeout_seconds)
        {
            // Disposing the previous worker runs broadcast_bw_Disposed, which unhooks the earlier
            // subscriptions so they are not added twice by HookEventHandlers below.
            broadcast_bw?.Dispose();

            // Devices already in the list are read again as plain (non-boot) devices before the
            // new broadcast. ToArray takes a snapshot because each re-read replaces the entry for
            // its IP in the same collection.
            foreach (Cfg_DeviceIxnerenFound cfg in FoudedDevices.ToArray())
            {
                EthIxnerenConnection_DeviceFound(cfg.Ip, -1, false);
            }

            // Subscribes before RunWorkerAsync, so replies to the broadcast cannot arrive before
            // the handlers are attached.
            HookEventHandlers();

            broadcast_bw = new BackgroundWorker();

            broadcast_bw.DoWork += broadcast_bw_DoWork;
            broadcast_bw.RunWorkerCompleted += broadcast_bw_RunWorkerCompleted;
            broadcast_bw.Disposed += broadcast_bw_Disposed;

            broadcast_bw.RunWorkerAsync();

            // Timeout para masivos
            if (timeout_seconds != 0)
            {
                // For example, 10 gives an interval of 10 seconds, after which
                // searchTimeout_Expired stops the timer and calls Abort.
                searchTimeout.Interval = new TimeSpan(0, 0, timeout_seconds);
                // Each StartAsync adds the handler again; UnhookEventHandlers removes one copy
                // when the worker completes or is disposed.
                searchTimeout.Tick += searchTimeout_Expired;
                searchTimeout.Start();
            }
        }
        /// <summary>
        /// Runs on a thread-pool thread, and the name is set only if the thread has none.
        /// </summary>
        private void broadcast_bw_DoWork(object sender, DoWorkEventArgs e)
        {
            if (Thread.CurrentThread.Name == null)
            {
                Thread.CurrentThread.Name = "Search Broadcast BW";
            }
            IXNEREN.Simuland4.Devices.EthIxnerenConnection.SendIxnerenBroadcast();
        }

        /// <summary>
        /// Once the broadcast call returns, the static events are unsubscribed and no further
        /// devices are handled for this search.
        /// </summary>
        private void broadcast_bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            UnhookEventHandlers();
        }

        /// <summary>
        /// Detaches RunWorkerCompleted first and then calls it directly, so the unhooking runs
        /// exactly once even if the worker would also complete later.
        /// </summary>
        private void broadcast_bw_Disposed(object sender, EventArgs e)
        {
            lock (sender)
            {
                (sender as BackgroundWorker).RunWorkerCompleted -= broadcast_bw_RunWorkerCompleted;
            }
            broadcast_bw_RunWorkerCompleted(sender, new RunWorkerCompletedEventArgs(null,null,true));
        }

        private void HookEventHandlers()
        {
            IXNEREN.Simuland4.Devices.EthIxnerenConnection.DeviceFound += EthIxnerenConnection_DeviceFound;
            IXNEREN.Simuland4.Devices.EthIxnerenConnection.DeviceInBootFound += EthIxnerenConnection_DeviceInBootFound;
        }
        /// <summary>
        /// Removes the timer handler as well, so the timer no longer calls Abort for this search.
        /// </summary>
        private void UnhookEventHandlers()
        {
            searchTimeout.Tick -= searchTimeout_Expired;
            broadcast_bw.DoWork -= broadcast_bw_DoWork;
            broadcast_bw.RunWorkerCompleted -= broadcast_bw_RunWorkerCompleted;
            broadcast_bw.Disposed -= broadcast_bw_Disposed;

            IXNEREN.Simuland4.Devices.EthIxnerenConnection.DeviceFound -= EthIxnerenConnection_DeviceFound;
            IXNEREN.Simuland4.Devices.EthIxnerenConnection.DeviceInBootFound -= EthIxnerenConnection_DeviceInBootFound;
        }

        /// <summary>
        /// The timer is stopped before Abort so that it does not fire a second time.
        /// </summary>
        private void searchTimeout_Expired(object sender, EventArgs e)
        {
            searchTimeout.Stop();
            Abort();
        }

        /// <summary>
        /// Thread.Abort failures are swallowed one by one, so a single thread that cannot be
        /// aborted does not stop the rest.
        /// </summary>
        public void Abort()
        {
            broadcast_bw?.Dispose();
            
            if (activeThreads.Any()){
                Parallel.ForEach(activeThreads, (thread) =>
                {
                    try
                    {
                        thread.Abort();
                    }
                    catch (Exception) { }
                });
                // Clearing after the loop means a later Abort does not target these threads again.
                activeThreads.Clear();
            }

            searchTimeout.Stop();
        }
        #endregion
        #region public properties
        public ObservableCollection<Cfg_DeviceIxnerenFound> FoudedDevices
        {
            get { return _foudedDevices; }
            private set
            {
                _foudedDevices = value;
                OnPropertyChanged("FoudedDevices");
            }
        }
        #endregion
    #region private methods

        /// <summary>
        /// Also called by StartAsync with -1 for listed devices; the isPGMUnsupported argument is
        /// not used and the read always runs as non-boot.
        /// </summary>
        protected void EthIxnerenConnection_DeviceFound(IPAddress ip, short dummy, bool isPGMUnsupported)
        {
            // The IP is captured in the closure, so each device is read on its own background
            // thread, which does not keep the process alive.
            var thread = new Thread(() => ReadStart2(ip, dummy, false));
            activeThreads.Add(thread);
            C_ShareGlobal.SetThreadLanguage(thread);

            thread.Name = "PGM Read Thread";
            thread.IsBackground = true;
            thread.Start();
        }
        /// <summary>
        /// The bootloader version is passed as btl_version, and the read uses the boot protocol.
        /// </summary>
        protected void EthIxnerenConnection_DeviceInBootFound(IPAddress ip, short btl_version, bool isPGMUnsupported)
        {
            var thread = new Thread(() => ReadStart2(ip, btl_version, true));
            activeThreads.Add(thread);
            C_ShareGlobal.SetThreadLanguage(thread);

            thread.Name = "PGM Read Thread";
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Builds a placeholder, swaps it into the list, then runs ReadPGM and copies the result
        /// into that same placeholder object.
        /// </summary>
        private void ReadStart2(IPAddress ip, short btl_version, bool inBoot)
        {
            C_ShareGlobal.SetThreadLanguage();

            Cfg_DeviceIxnerenFound device = new Cfg_DeviceIxnerenFound { Ip = ip, IxnerenVersion = btl_version };

            // -1 marks an unknown version: a boot device found with version 3 shows "3" until the
            // read completes, while a re-read started with -1 leaves the string unset.
            if (device.IxnerenVersion != -1)
            {
                device.FwVerDeviceString = device.IxnerenVersion.ToString();
            }
            // The list is changed on the dispatcher that owns it, before the read starts; an entry
            // for the same IP is replaced.
            searchTimeout.Dispatcher.Invoke(new Action(() =>
            {
                Cfg_DeviceIxnerenFound old = FoudedDevices.FirstOrDefault(d => ip.Equals(d.Ip));
                if (old != null)
                {
                    FoudedDevices.Remove(old);
                }
                FoudedDevices.Add(device);
            }));

            // LongRunning asks the default scheduler for a dedicated thread, so blocking
            // connection calls do not tie up pool threads.
            List<Task<Cfg_DeviceIxnerenFound>> result = new List<Task<Cfg_DeviceIxnerenFound>>
            {
                Task<Cfg_DeviceIxnerenFound>.Factory.StartNew(() => ReadPGM(ip, inBoot), TaskCreationOptions.LongRunning), //Crear la tarea off the default TaskScheduler
            };
            // WaitAny returns the index of the finished task (only 0 here) or -1 after 30000 ms;
            // on timeout the placeholder stays as it is and the task keeps running.
            int i = Task.WaitAny(result.ToArray(), 30000);

            if (i != -1)
            {
                // A null Result means ReadPGM caught an exception; the placeholder is then left
                // without ErrorLog or IsValid being changed.
                if (result[i].Result != null)
                {
                    // Copy is called on the instance that was added to FoudedDevices, so the
                    // listed object is the one that gets updated.
                    device.Copy(result[i].Result);
                    // Subscribers are notified before IsValid and ErrorLog are set below, so they
                    // see the values as they were before this check.
                    OnPgmReadingComplete(device);

                    if (IsResultValid(device))
                    {
                        device.ErrorLog = null;
                        device.IsValid = true;
                    }
                    else
                    {
                        device.ErrorLog = TM_Text.InformationNotLoaded;
                    }
                }

                result.RemoveAt(i);
            }
        }

        /// <summary>
        /// Boot-mode results are always accepted; any other result fails if it still holds a
        /// default marker.
        /// </summary>
        private bool IsResultValid(Cfg_DeviceIxnerenFound cfg_DeviceIxnerenFound)
        {
            if (cfg_DeviceIxnerenFound.InBoot)
            {
                return true;
            }

            // For example, firmware version 0 or a serial of "-" makes the result invalid, and
            // ReadStart2 sets ErrorLog to InformationNotLoaded.
            if (cfg_DeviceIxnerenFound.IxnerenVersion == 0 ||
                cfg_DeviceIxnerenFound.IpString.Equals("127.0.0.1")   ||
                cfg_DeviceIxnerenFound.Product.Equals("Unknown")      ||
                cfg_DeviceIxnerenFound.Serial.Equals("-")             ||
                cfg_DeviceIxnerenFound.IxnerenProduct == ProductIxneren.Unknown    ||
                cfg_DeviceIxnerenFound.FwVerDeviceString.Equals("-"))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns null on any exception; the boot path uses DeviceIxnerenBoot, and the normal path
        /// logs in anonymously over PGM.
        /// </summary>
        private Cfg_DeviceIxnerenFound ReadPGM(IPAddress ip, bool inBoot)
        {
            // Si no se pone un nombre al hilo, cuando peta genera una excepción que impide ejecutar el código.
            if (Thread.CurrentThread.Name == null)
            {
                Thread.CurrentThread.Name = "Read PGM Task"; 
            }

            DeviceIxneren device = null;
            try
            {
                Cfg_DeviceIxnerenFound cfg_DeviceIxnerenFound = new Cfg_DeviceIxnerenFound { Ip = ip, InBoot = inBoot };
                if (inBoot)
                {
                    // The boot device keeps its own connection; device stays null in this branch.
                    var btl_dev0 = new DeviceIxnerenBoot(cfg_DeviceIxnerenFound.Ip.ToString());
                    btl_dev0.Connect();
                    btl_dev0.CmdTest();
                    cfg_DeviceIxnerenFound.Product = Translate.GetEnumString(btl_dev0.Product);
                    cfg_DeviceIxnerenFound.Serial = btl_dev0.Serial;
                    cfg_DeviceIxnerenFound.Description = btl_dev0.Description;
                    btl_dev0.Disconnect();

                    // A boot device reports no firmware string, so "-" is stored, and Dev is set
                    // from device, which is still null here.
                    cfg_DeviceIxnerenFound.Protocol = E_Protocol.Btl;
                    cfg_DeviceIxnerenFound.FwVerDeviceString = "-";
                    cfg_DeviceIxnerenFound.IxnerenProduct = btl_dev0.Product;
                    cfg_DeviceIxnerenFound.Dev = device;
                }
                else
                {
                    BasicIxnerenConfig cfg = new BasicIxnerenConfig();

                    device = new DeviceIxneren(0, cfg_DeviceIxnerenFound.Ip.ToString());
                    // SNMP is skipped while connecting and logging in, and it is switched back on
                    // after Disconnect below.
                    device.Con.SkipSnmp = true;
                    device.Connect();
                    device.Login(LoginLevelIxnerenDevice.Anonymous, "");

                    // GetDevice gives the concrete device type, whose Basic may be a subclass of
                    // BasicIxnerenConfig.
                    device = (DeviceIxneren)device.GetDevice();

                    // A new instance of Basic's runtime type is created so that CopyFrom copies
                    // into an object of the same type.
                    if (cfg.GetType() != device.Basic.GetType())
                    {
                        cfg = (BasicIxnerenConfig)Activator.CreateInstance(device.Basic.GetType());
                    }

                    // Detail, HwId and Serial are assigned explicitly after CopyFrom as well.
                    cfg.CopyFrom(device.Basic, true);
                    cfg.Detail = device.Basic.Detail;
                    cfg.HwId = device.Basic.HwId;
                    cfg.Serial = device.Basic.Serial;
                    device.Disconnect();
                    device.Con.SkipSnmp = false;

                    cfg_DeviceIxnerenFound.Protocol = Cfg_DeviceIxneren.GetProtocol(device.Con.ProtocolDetected);

                    string fw_version_subversion = "0";
                    int fw_version = 0;
                    // dynamic is used here because FlashType is read from either of the two V61
                    // types through one expression.
                    if (cfg is BasicIxnerenConfigV61 || cfg is BasicIxnerenConfigV61withoutPoE)
                    {
                        cfg_DeviceIxnerenFound.FlashMemoryType = ((dynamic)cfg).FlashType;
                    }
                    if (cfg is BasicIxnerenConfigV54)
                    {
                        // Revision is a dotted string; for "5.2" the string is stored as is and
                        // fw_version takes the part before the first dot, 5, through Int32.Parse.
                        fw_version_subversion = ((BasicIxnerenConfigRevision)(cfg as BasicIxnerenConfigV54)).Revision;
                        fw_version = Int32.Parse(fw_version_subversion.Split('.')[0]);

                        cfg_DeviceIxnerenFound.CPU_Id = (HwModel)(cfg as BasicIxnerenConfigV54).CpuType;
                        cfg_DeviceIxnerenFound.Mac = (cfg as BasicIxnerenConfigV54).MacAddr.MacBytes;
                    }
                    else
                    {
                        // Older configs carry one integer version, used for both the text and the
                        // numeric value.
                        fw_version_subversion = cfg.Version.ToString();
                        fw_version = cfg.Version;
                    }

                    cfg_DeviceIxnerenFound.Description = cfg.Description;
                    cfg_DeviceIxnerenFound.Serial = cfg.Serial;
                    cfg_DeviceIxnerenFound.Product = (Translate.GetEnumString(cfg.Product));
                    cfg_DeviceIxnerenFound.FwVerDeviceString = fw_version_subversion;
                    cfg_DeviceIxnerenFound.IxnerenVersion = fw_version;
                    cfg_DeviceIxnerenFound.IxnerenProduct = (cfg.Product);
                    cfg_DeviceIxnerenFound.Dev = device;
                }

                return cfg_DeviceIxnerenFound;
            }
            catch (Exception)
            {
                try
                {
                    // In the boot path, or when the failure comes before the device is created,
                    // device is null; the exception this causes is swallowed too, and null is
                    // returned.
                    if (device.Con.IsConnected)
                        device.Disconnect();
                }
                catch { }
                return null;
            }
        }

        /// <summary>
        /// Static and separate from the broadcast search: returns null on any failure, or a result
        /// whose Dev is a virtual device with a new connection to the IP.
        /// </summary>
        public static Cfg_DeviceIxnerenFound ReadSNMP(IPAddress ip, string snmpV2readCommunity, string snmpV3userName, string snmpV3privPass, string snmpV3authPass)
        {
            try
            {
                Cfg_DeviceIxnerenFound cfg_DeviceIxnerenFound = new Cfg_DeviceIxnerenFound { Ip = ip };

                // Sobreescribe credenciales snmp por defecto por las proporcionadas.

                Cfg_AuthIxneren cfg_AuthIxneren = Cfg_AuthIxneren.Default;
                // These four values are written onto the object returned by
                // Cfg_AuthIxneren.Default before it is assigned to the result.
                cfg_AuthIxneren.Snmp2Read.Community = snmpV2readCommunity;
                cfg_AuthIxneren.Snmp3Master.User    = snmpV3userName;
                cfg_AuthIxneren.Snmp3Master.Priv    = snmpV3privPass;
                cfg_AuthIxneren.Snmp3Master.Auth    = snmpV3authPass;
                cfg_DeviceIxnerenFound.Authentification = cfg_AuthIxneren;

                DeviceIxneren device = new DeviceIxneren
                {
                    Con = new Simuland4.Devices.NewEthIxnerenConnection(cfg_DeviceIxnerenFound),
                };

                // The requests are split into groups so that older firmware lacking some OIDs can
                // still return what it has.
                VbCollection requestAll    = new VbCollection(new[] { PRODUCT_OID, SERIAL_OID, FIRMWARE_OID, DESCRIPTION_OID });
                VbCollection requestmacion = new VbCollection(new[] { FIRMWARE_SUBVERSION_OID });
                VbCollection requestmacion0 = new VbCollection(new[] { FIRMWARE_MAJORVERSION_OID });
                VbCollection requestmac = new VbCollection(new[] { MAC_ADDR_OID, CPU_ID_OID });
                VbCollection requestProd = new VbCollection(new[] { PRODUCT_ID_OID });
                

                try
                {
                    VbCollection response = new VbCollection();
                    // This first request must succeed; any exception from it ends the method with
                    // null.
                    response = device.Con.SnmpGet(requestAll);

                    cfg_DeviceIxnerenFound.Protocol = Cfg_DeviceIxneren.GetProtocol((device.Con as NewEthIxnerenConnection).SnmpVer);

                    // Text values arrive as OctetString bytes and are decoded as UTF-8, while the
                    // firmware version is an Integer32 used both as a number and as a string.
                    cfg_DeviceIxnerenFound.Product = Encoding.UTF8.GetString((response[PRODUCT_OID].Value as OctetString).GetData());
                    cfg_DeviceIxnerenFound.Serial = Encoding.UTF8.GetString((response[SERIAL_OID].Value as OctetString).GetData());
                    cfg_DeviceIxnerenFound.FwVerDeviceString = (response[FIRMWARE_OID].Value as Integer32).Value.ToString();
                    cfg_DeviceIxnerenFound.IxnerenVersion = (response[FIRMWARE_OID].Value as Integer32).Value;
                    // The product enum is first derived from the product text and may be replaced
                    // below from the product-id bytes.
                    cfg_DeviceIxnerenFound.IxnerenProduct = cfg_DeviceIxnerenFound.Product.ToProductIxneren();
                    cfg_DeviceIxnerenFound.Description = Encoding.UTF8.GetString((response[DESCRIPTION_OID].Value as OctetString).GetData()); ;

                    try
                    {
                        response = device.Con.SnmpGet(requestmacion);
                        // A negative subversion marks a release candidate: -2 becomes "2.rc",
                        // while 4 stays "4".
                        string subv = (response[FIRMWARE_SUBVERSION_OID].Value as Integer32).Value < 0 ? (((response[FIRMWARE_SUBVERSION_OID].Value as Integer32).Value) * -1).ToString() + ".rc" : (response[FIRMWARE_SUBVERSION_OID].Value as Integer32).Value.ToString();
                        string mainv = null;
                        try
                        {
                            response = device.Con.SnmpGet(requestmacion0);
                            // Any failure here leaves mainv null, and the version string is then
                            // built without a major part.
                            mainv = (response[FIRMWARE_MAJORVERSION_OID].Value as Integer32).Value.ToString();
                        }
                        catch(Exception)
                        {
                            // Firmware versions < 3.0 do not have the subversion for the MajorVersion
                        }

                        // Major 3, version 1, subversion -2 gives "3.1.2.rc"; with no major it
                        // gives "1.2.rc".
                        cfg_DeviceIxnerenFound.FwVerDeviceString = (String.IsNullOrEmpty(mainv) ? "" : mainv + ".") + cfg_DeviceIxnerenFound.IxnerenVersion.ToString() + "." + subv; 
                    }
                    catch (SnmpErrorStatusException)
                    {
                        // Old ixneren or slave, do not have the requestmacion OIDs. Return the read parameters.
                        return cfg_DeviceIxnerenFound;
                    }
                    try
                    {
                        // The MAC is stored as raw bytes and the CPU id is cast to HwModel.
                        response = device.Con.SnmpGet(requestmac);
                        cfg_DeviceIxnerenFound.Mac = (response[MAC_ADDR_OID].Value as OctetString).GetData();
                        cfg_DeviceIxnerenFound.CPU_Id = (HwModel)(response[CPU_ID_OID].Value as Integer32).Value;
                    }
                    catch (SnmpErrorStatusException)
                    {
                        // Without MAC and CPU data the result still gets a virtual device built
                        // from the product and version read so far.
                        cfg_DeviceIxnerenFound.Dev = DeviceIxneren.GetVirtualDevice(cfg_DeviceIxnerenFound.IxnerenProduct, cfg_DeviceIxnerenFound.IxnerenVersion);
                        cfg_DeviceIxnerenFound.Dev.Con = Connection.NewConnection(cfg_DeviceIxnerenFound.IpString);
                        return cfg_DeviceIxnerenFound;
                    }

                    try
                    {
                        response = device.Con.SnmpGet(requestProd);
                        // The product-id bytes decide the final product enum, which overrides the
                        // one parsed from the product text.
                        cfg_DeviceIxnerenFound.IxnerenProduct = PgmProtocol.GetProduct((response[PRODUCT_ID_OID].Value as OctetString).GetData());
                    }
                    catch (SnmpErrorStatusException)
                    {
                        cfg_DeviceIxnerenFound.Dev = DeviceIxneren.GetVirtualDevice(cfg_DeviceIxnerenFound.IxnerenProduct, cfg_DeviceIxnerenFound.IxnerenVersion);
                        cfg_DeviceIxnerenFound.Dev.Con = Connection.NewConnection(cfg_DeviceIxnerenFound.IpString);
                        return cfg_DeviceIxnerenFound;
                    }

                    cfg_DeviceIxnerenFound.Dev = DeviceIxneren.GetVirtualDevice(cfg_DeviceIxnerenFound.IxnerenProduct, cfg_DeviceIxnerenFound.IxnerenVersion);
                    cfg_DeviceIxnerenFound.Dev.Con = Connection.NewConnection(cfg_DeviceIxnerenFound.IpString);
                    return cfg_DeviceIxnerenFound;
                }
                catch (BadConSnmpException)
                {
                    // A failed SNMP connection is reported as null rather than as an exception.
                    return null;
                }
                catch (Exception ex)
                {
                    SnmpErrorStatusException sex = ex as SnmpErrorStatusException;
                    // Error status 2 is noSuchName in SNMP, so the device is treated as not found.
                    if (sex != null && sex.ErrorStatus == 2)
                    {
                        // Not found
                        return null;
                    }

                    // A rethrown exception is caught by the outer catch, so the caller still gets
                    // null.
                    throw ex;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        private Cfg_DeviceIxnerenFound ReadSNMPv3(IPAddress ip)
        {
            return null;
        }

        #endregion

        #region events

        private void OnPropertyChanged(string pn)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(pn));
        }


        /// <summary>
        /// Receives the device as the base type Cfg_DeviceIp and raises the event on the calling
        /// read thread.
        /// </summary>
        private void OnPgmReadingComplete(Cfg_DeviceIp device)
        {
            PgmReadingComplete?.Invoke(this, device);
        }

        #endregion
    }
}

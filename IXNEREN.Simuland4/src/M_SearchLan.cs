/*
 * Finds IXNEREN devices on the local network and reads their basic data for the search view.
 * InitDetect clears the address list, subscribes to EthIxnerenConnection.DeviceFound and sends a
 * broadcast; each reply lands once in ipf and, if flagged, in ipWithoutPGM, and GetIpAddressess
 * and GetIpAddressesWithoutPGM return copies under the same locks until DoneDetect unsubscribes.
 * StartSearch hands this model to a Thread_SearchLan and raises SearchDoneEvent once that object
 * reports IsFinished. ReadBasic reads over Ethernet and ReadBasicSnmp over SNMP; both fill a
 * Cfg_DeviceIxnerenFound and match it by serial against ProjectDevices to set IsInProject and
 * IsUpdateRequired. AddManualIp probes one entered address, picks the read path and raises
 * DeviceFoundEvent.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using IXNEREN.Projects;
using IXNEREN.Share;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Translates;
using DeviceProduct = DeviceGenerator.ProductIxneren;


namespace IXNEREN.Simuland4
{

    public class M_SearchLan : M_Base
    {

        #region Event
        /// <summary>
        /// Nalezení device.
        /// </summary>
        public event EventHandler<EA_DeviceIxnerenFound> DeviceFoundEvent;
        #endregion

        #region member

        /// <summary>
        /// Project devices that found devices are matched against by serial in ReadBasic and
        /// ReadBasicSnmp.
        /// </summary>
        private SynchronizedObservableCollection<Cfg_Device> _ProjectDevices = new SynchronizedObservableCollection<Cfg_Device>();

        protected Thread_SearchLan ThSearch;

        /// <summary>
        /// Distinct addresses that answered the broadcast; every access locks this list itself.
        /// </summary>
        protected List<IPAddress> ipf = new List<IPAddress>();

        /// <summary>
        /// Addresses whose reply was flagged isPGMUnsupported; locked the same way as ipf.
        /// </summary>
        protected List<IPAddress> ipWithoutPGM = new List<IPAddress>();

        #endregion

        #region public property
        public SynchronizedObservableCollection<Cfg_Device> ProjectDevices
        {
            get { return _ProjectDevices; }
            // Raising the change lets bindings pick up a replaced collection, not just changes
            // inside it.
            set
            {
                _ProjectDevices = value;
                DoPropertyChanged(nameof(ProjectDevices));
            }
        }

        #endregion

        #region publick function

        public void StartSearch()
        {
            // A new search object is made on each call; MyModel lets it call back into this model.
            ThSearch = new Thread_SearchLan();
            ThSearch.MyModel = this;
            ThSearch.PropertyChanged += ThSearch_PropertyChanged;
            ThSearch.Start();
        }        

        #endregion

        private void ThSearch_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every property change is checked against IsFinished, so only changes after the
            // thread finishes raise SearchDoneEvent.
            if (ThSearch.IsFinished) SearchDone();
        }

        public event EventHandler SearchDoneEvent;

        private void SearchDone()
        {
            // EventArgs is passed as null, so handlers must not read it.
            SearchDoneEvent?.Invoke(this,null);
        }

        public void DeviceFound(Cfg_DeviceIxnerenFound d)
        {
            DeviceFoundEvent?.Invoke(this, new EA_DeviceIxnerenFound(d));
        }

        public void InitDetect()
        {
            ipf.Clear();
            EthConnectionUtil.DisabledInterfaces = App_Global.NetConfig.BlockedIps.ToArray();
            // The handler is attached before the broadcast so early replies are recorded;
            // DoneDetect must be called to detach it.
            EthIxnerenConnection.DeviceFound += EthIxnerenConnection_DeviceFound;
            EthIxnerenConnection.SendIxnerenBroadcast();
        }

        public void DoneDetect()
        {
            EthIxnerenConnection.DeviceFound -= EthIxnerenConnection_DeviceFound;
        }

        private void EthIxnerenConnection_DeviceFound(IPAddress ip, short dummy, bool isPGMUnsupported = false)
        {
            lock (ipf)
            {
                // Duplicate replies are dropped here, and the return also skips the flag check, so
                // only the first reply from an address decides whether it enters ipWithoutPGM.
                if (ipf.Contains(ip)) return;

                ipf.Add(ip);
            }

            if (isPGMUnsupported)
            {
                lock (ipWithoutPGM)
                {
                    if (ipWithoutPGM.Contains(ip)) return;

                    ipWithoutPGM.Add(ip);

                }
            }
        }

        /// <summary>
        /// A copy is returned so callers can iterate while replies still arrive.
        /// </summary>
        public IPAddress[] GetIpAddressess()
        {
            lock (ipf)
            {
                return ipf.ToArray();
            }
        }

        public IPAddress[] GetIpAddressesWithoutPGM()
        {
            lock (ipWithoutPGM)
            {
                return ipWithoutPGM.ToArray();
            }
        }

        /// <summary>
        /// Connects with SNMP skipped, copies the basic config into d, then compares with the
        /// project; a failure anywhere marks d as "Error" and invalid, yet the project comparison
        /// still runs.
        /// </summary>
        public void ReadBasic(Cfg_DeviceIxnerenFound d)
        {
            try
            {
                DeviceIxneren dev = new DeviceIxneren(0, d.Ip.ToString());
                dev.Con.SkipSnmp = true;
                dev.Connect();
                dev = (DeviceIxneren)dev.GetDevice();

                #region sestavit config string a pripravit device
                var bcfg = new BasicIxnerenConfig();
                bcfg.CopyFrom(dev.Basic, false);
                bcfg.Detail = dev.Basic.Detail;
                // A revision config is copied again into the revision type so its Revision string
                // is kept for the firmware parsing below.
                if (dev.Basic is BasicIxnerenConfigRevision)
                {
                    bcfg = new BasicIxnerenConfigRevision();
                    bcfg.CopyFrom(dev.Basic, false);
                    bcfg.Detail = dev.Basic.Detail;
                }

                // SkipSnmp is reset because dev is kept in d.Dev for later use.
                dev.Disconnect();
                dev.Con.SkipSnmp = false;

                d.Protocol = Cfg_DeviceIxneren.GetProtocol(dev.Con.ProtocolDetected);

                var firmware = "0";

                var firmwareInt = default(int);

                // For revision devices the number before the first dot is taken: "3.12" gives
                // firmwareInt 3; a non-numeric part throws and ends in the catch.
                if (bcfg is BasicIxnerenConfigRevision)
                {
                    firmware = (bcfg as BasicIxnerenConfigRevision).Revision;
                    firmwareInt = Int32.Parse(firmware.Split('.')[0]);
                }
                else
                {
                    firmware = bcfg.Version.ToString();
                    firmwareInt = bcfg.Version;
                }
               
                d.Description = bcfg.Description;
                d.Serial = bcfg.Serial;
                d.Product = Translate.GetEnumString(bcfg.Product);
                d.ProductBaseString = bcfg.Product.ToString();
                d.FwVerDeviceString = firmware;
                d.IxnerenVersion = firmwareInt;
                d.IxnerenProduct = bcfg.Product;
                d.Dev = dev;
                d.IsDeviceInDevelopment = dev.IsInDevelopment();

                // Devices in development are shown as unsupported and invalid unless the
                // "pUpgrade" application argument is set.
                if (d.IsDeviceInDevelopment && !ApplicationArgs.Instance.IsArgSet("pUpgrade"))
                {
                    d.IxnerenProduct = DeviceProduct.Unknown;
                    d.Product = TM_Text.Device_Unsupported_InDevelopment;
                    d.IsValid = false;
                }

                #endregion
            }
            catch (Exception)
            {
                // Fields already set before the failure keep their values.
                d.Product = "Error";
                d.IsValid = false;
            }

            // SingleOrDefault throws if two project devices share a serial; that exception is
            // outside the try.
            var p = ProjectDevices
                .OfType<Cfg_DeviceIxneren>()
                .Where(w => w.Serial == d.Serial)
                .SingleOrDefault();

            if (p != null)
            {
                d.IsInProject = true;
                d.IsUpdateRequired = false;
                // Any difference in IP, protocol, firmware string or description requires an
                // update, e.g. the same serial at a new IP.
                if (!p.IpString.Equals(d.IpString)) d.IsUpdateRequired = true;
                if (!p.Protocol.Equals(d.Protocol)) d.IsUpdateRequired = true;
                if (!p.FwVerDeviceString.Equals(d.FwVerDeviceString)) d.IsUpdateRequired = true;
                if (!p.Description.Equals(d.Description)) d.IsUpdateRequired = true;
            }
            else
            {
                d.IsInProject = false;
                d.IsUpdateRequired = false;
            }
        }

        public void ReadBasicSnmp(Cfg_DeviceIxnerenFound d)
        {

            // A null result leaves d as it was, with no project flags set.
            Cfg_DeviceIxnerenFound temp = SearchingLAN.ReadSNMP(d.Ip, "read", "master", "mastermaster", "mastermaster");
            if (temp != null)
            {
                var p = ProjectDevices
                .OfType<Cfg_DeviceIxneren>()
                .Where(w => w.Serial == temp.Serial)
                .SingleOrDefault();

                if (p != null)
                {
                    temp.IsInProject = true;
                    temp.IsUpdateRequired = false;
                    // The flags are set on temp, whose values d.Copy(temp) below carries into
                    // d.
                    if (!p.IpString.Equals(d.IpString)) temp.IsUpdateRequired = true;
                    // Unlike ReadBasic, the SNMP path does not compare the protocol.
                    if (!p.FwVerDeviceString.Equals(temp.FwVerDeviceString)) temp.IsUpdateRequired = true;
                    if (!p.Description.Equals(temp.Description)) temp.IsUpdateRequired = true;
                }
                else
                {
                    temp.IsInProject = false;
                    temp.IsUpdateRequired = false;
                }

                d.Copy(temp);
            }

            var t = d.ToString();
        }

        /// <summary>
        /// Returns false only when the probe fails; otherwise d is read by the chosen path and
        /// DeviceFoundEvent is raised, all on a thread-pool thread, so UI handlers must marshal
        /// back.
        /// </summary>
        public async Task<bool> AddManualIp(IPAddress ip)
        {
            var newDevice = new Cfg_DeviceIxnerenFound
            {
                Ip = ip,
                IsValid = true
            };

            var task = await Task.Run(() =>
            {
                var res = IsPGMunsupported(ip);

                // false means a normal reply and an Ethernet read; true means the SNMP read.
                if (res == false)
                {
                    ReadBasic(newDevice);
                }
                else if (res == true)
                {
                    ReadBasicSnmp(newDevice);
                }
                else return false;

                DeviceFound(newDevice);

                return true;
            });
            return task;
        }

        /// <summary>
        /// Sends a fixed four-byte request and classifies the reply: true only for the first reply
        /// form with byte 6 equal to 27, false for short, empty or other replies, null when the
        /// connection or exchange throws.
        /// </summary>
        public static bool? IsPGMunsupported(IPAddress targetIp)
        {
            var GetIxnerenRequestPcol1Cmd = new List<byte>()
        {
            0x01,
            0x01,
            0x5A,
            0x01
        };

            try
            {
                Connection MySocket = new EthIxnerenConnection(targetIp);
                MySocket.WritePacket(GetIxnerenRequestPcol1Cmd);

                MySocket.ReadPacket(out List<byte> InDataBuff);

                // At least six bytes are needed before bytes 2 and 4 are read.
                if (InDataBuff == null || InDataBuff.Count <= 5) return false;

                //1.verze
                if (InDataBuff[2] == 0x5b && (InDataBuff[4] == 0xA5))
                {
                    // Byte 6 is read only when the reply is long enough to hold it.
                    if (InDataBuff.Count > 6)
                    {
                        if (InDataBuff[6] == 27)
                        {
                            return true;
                        }
                    }
                }

                //2.verze
                if (InDataBuff[2] == 0x5b && (InDataBuff[4] == 0x00))
                {
                    return false;
                }
            }
            catch
            {
                // Null lets AddManualIp reject an unreachable address instead of treating it as a
                // normal device.
                return null;
            }

            return false;
        }

    }
}

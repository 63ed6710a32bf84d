/*
 * Describes one device model by building its list of configuration entries. InitConfig runs the
 * base setup and then feeds a fixed sequence of creator objects into AddFromCreator, which adds
 * entries to Configs. After the IP watch switch entries exist, it wraps Configs in an IpWatchList,
 * and AddExtension then sizes the IP watch trap entries from that list. Virtual members for input
 * and output counts and names let a derived model change the per-channel entries without rewriting
 * the sequence.
 */
using System.Collections.Generic;
using System.Linq;


namespace IXNEREN.Simuland4.Devices
{
    public class DeviceVoIPA : DeviceIxnerenIp, IIpWatchList
    {
        private IpWatchList _ipWatch;
        /// <summary>
        /// Number of camera entries that AddExtension creates.
        /// </summary>
        private byte camCount = 8;
        public DeviceVoIPA()
        {
        }

        public DeviceVoIPA(int v)
            : base(v)
        {
        }

        public DeviceVoIPA(int v, string con)
            : base(v, con)
        {
        }

        public DeviceVoIPA(int v, Connection con)
            : base(v, con)
        {
        }

        /// <summary>
        /// The order of steps matters. Base entries come first. The IP watch list must be built
        /// before AddExtension runs, because AddExtension reads IpWatch.Count and would hit a null
        /// list otherwise.
        /// </summary>
        protected override void InitConfig()
        {
            base.InitConfig();

            CfgCreatorDnsIxneren creatorDns = new CfgCreatorDnsIxneren();
            AddFromCreator(creatorDns);
      
            CfgCreatorSnmp creatorSnmp = new CfgCreatorSnmp();
            AddFromCreator(creatorSnmp);

            CfgCreatorAudioV04 creatorAudio = new CfgCreatorAudioV04();
            AddFromCreator(creatorAudio);

            CfgCreatorMiosV04 creatorMios = new CfgCreatorMiosV04();
            AddFromCreator(creatorMios);

            CfgCreatorMiosDevices creatorMiosDevices = new CfgCreatorMiosDevices();
            AddFromCreator(creatorMiosDevices);

            // Creates 32 event entries and then 32 action entries, labelled Slot 1 through Slot 32
            // from zero-based indices.
            for (int i = 0; i < 32; i++)
            {
                CfgCreatorMiosEvent creatorMiosEvent = new CfgCreatorMiosEvent(i, $"Slot {i + 1}");
                AddFromCreator(creatorMiosEvent);
            }

            for (int i = 0; i < 32; i++)
            {
                CfgCreatorMiosAction creatorMiosAction = new CfgCreatorMiosAction(i, $"Slot {i + 1}");
                AddFromCreator(creatorMiosAction);
            }
       
            // Eight IP watch switch entries. They must be in Configs before the IpWatchList below
            // is built from it.
            for(int i = 0; i < 8; i++)
            {
                string griName = "";
                CfgCreatorIpWatchSwitch creatorIpWatchSwitch = new CfgCreatorIpWatchSwitch(i, false, griName);
                AddFromCreator(creatorIpWatchSwitch);
            }

            // Built from Configs at this point, after the switch entries above have been added.
            _ipWatch = new IpWatchList(Configs);

            for (int j = 0; j < IpWatch.Count; j++)
            {

                IpWatchBaseConfig ipWatch = IpWatch[j];
            }

            CfgCreatorSntpV49 creatorSntp = new CfgCreatorSntpV49();
            AddFromCreator(creatorSntp);

            CfgCreatorBusSwitchEV41 creatorBusSwitchEv = new CfgCreatorBusSwitchEV41();
            AddFromCreator(creatorBusSwitchEv);

            CfgCreatorEthernetSwitchBusIoV41 creatorEthernetSwitchBusIo = new CfgCreatorEthernetSwitchBusIoV41();
            AddFromCreator(creatorEthernetSwitchBusIo);
            

            AddExtension();
        }
      
        /// <summary>
        /// Adds the channel-dependent entries, and is virtual so a derived model can replace the
        /// whole set. With the default of three inputs and three outputs, it creates three each of
        /// digital input, alarm, digital output, input trap and alarm trap entries.
        /// </summary>
        protected virtual void AddExtension()
        {
            for (int i = 0; i < 5; i++)
            {
                CfgCreatorTrapDst creatorTrapDst = new CfgCreatorTrapDst(i, $"Line {i + 1}");
                AddFromCreator(creatorTrapDst);
            }

            // Input names come from GetInputName, so index 0 becomes IN1 unless a derived class
            // overrides it.
            for (int i = 0; i < TotalInputsDev; i++)
            {
                CfgCreatorDigin creatorDigin = new CfgCreatorDigin(i, GetInputName(i));
                AddFromCreator(creatorDigin);
            }

            for (int i = 0; i < TotalInputsDev; i++)
            {
                CfgCreatorEzs creatorEzs = new CfgCreatorEzs(i, $"ALARM{i + 1}");
                AddFromCreator(creatorEzs);
            }

            for (int i = 0; i < TotalOutputsDev; i++)
            {
                CfgCreatorDigout creatorDigout = new CfgCreatorDigout(i, GetOutputName(i));
                AddFromCreator(creatorDigout);
            }

            for (int i = 0; i < TotalInputsDev; i++)
            {
                CfgCreatorTrapDigin creatorTrapDigin = new CfgCreatorTrapDigin(i, GetInputName(i));
                AddFromCreator(creatorTrapDigin);
            }

            for (int i = 0; i < TotalInputsDev; i++)
            {
                CfgCreatorTrapEzsinAll creatorTrapEzsin = new CfgCreatorTrapEzsinAll(i, $"ALARM{i + 1}");
                AddFromCreator(creatorTrapEzsin);
            }

            // One trap entry per IP watch item, so this loop depends on _ipWatch having been set
            // in InitConfig.
            for (int i = 0; i < IpWatch.Count; i++)
            {
                CfgCreatorTrapIpWatch creatorTrap = new CfgCreatorTrapIpWatch(i, $"IP Watchdog {i + 1}");
                AddFromCreator(creatorTrap);
            }

            CfgCreatorTrapBoardV49 creatorTrapBoard = new CfgCreatorTrapBoardV49();
            AddFromCreator(creatorTrapBoard);
            // Remove it, Trap Board V49 includes Voltage Trap Config and it's described seperately.
            VoltageTrapConfigV49 voltCfg = Configs.
                                            OfType<VoltageTrapConfigV49>().Single();
            Configs.Remove(voltCfg);
          
            // Adds 64 remap rows, then camera, camera text, camera command and TCP pattern entries
            // in fixed counts of 8, 16, 8 and 8.
            for (int i = 0; i < 64; i++)
            {
                CfgCreatorRemap2 creatorRemap2 = new CfgCreatorRemap2(i, $"Row {i + 1}");
                AddFromCreator(creatorRemap2);
            }

            for (int i = 0; i < camCount; i++)
            {
                CfgCreatorCam creatorCam = new CfgCreatorCam(i, $"Camera {i + 1}");
                AddFromCreator(creatorCam);
            }

            for (int i = 0; i < 16; i++)
            {
                CfgCreatorCamText creatorCamText = new CfgCreatorCamText(i, $"Text {i + 1}");
                AddFromCreator(creatorCamText);
            }

            for (int i = 0; i < 8; i++)
            {
                CfgCreatorCamUrl creatorCamUrl = new CfgCreatorCamUrl(i, $"Command {i + 1}");
                AddFromCreator(creatorCamUrl);
            }

            for (int i = 0; i < 8; i++)
            {
                CfgCreatorTcpConnEventsV01 creatorTcpConnEvent = new CfgCreatorTcpConnEventsV01(i, "Global", $"Pattern {i + 1}");
                AddFromCreator(creatorTcpConnEvent);
            }

        }
        /// <summary>
        /// Default input count of 3, which sets the size of several loops in AddExtension.
        /// </summary>
        protected virtual int TotalInputsDev
        {
            get
            {
                return 3;
            }
        }
        protected virtual int TotalOutputsDev
        {
            get
            {
                return 3;
            }
        }
        /// <summary>
        /// Turns a zero-based index into a one-based label: idx 2 gives IN3.
        /// </summary>
        protected virtual string GetInputName(int idx)
        {
            return $"IN{idx + 1}";
        }
        protected virtual string GetOutputName(int idx)
        {
            return $"OUT{idx + 1}";
        }
        /// <summary>
        /// Exposes the list built in InitConfig; reading it before InitConfig runs returns null.
        /// </summary>
        public IpWatchList IpWatch
        {
            get
            {
                return _ipWatch;
            }
        }
    }
}

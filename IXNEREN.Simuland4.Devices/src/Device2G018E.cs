/*
 * Builds the configuration set for a nine-port switch with eight PoE ports, and the feature list
 * depends on the firmware Version. InitConfig runs the base setup and then adds config creators
 * tier by tier through AddFromCreator. The IP watchdog list is built from Configs right after the
 * watchdog creators run, and AddExtension, reached only from Version 40, reads that list to add
 * one trap per watchdog. Port creators come from NewPortCfgCreator, driven by the parallel
 * PortNames and PortRemap arrays. AddStaticMac is a separate step that adds static MAC entries and
 * wraps them in StaticMacList.
 */
using IXNEREN.Share;
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Medusa II 2G P1018E
    /// </summary>
    public class Device2G018E : DeviceIxnerenSwitch, IIpWatchList, ISupplyConfig
    {
        private IpWatchList _ipWatch;
        private StaticMacList _staticMac;
        /// <summary>
        /// Number of camera entries AddExtension creates; it starts at 16 and is lowered to 8 from
        /// Version 48, before the camera loop reads it.
        /// </summary>
        private byte camCount = 16;

        /// <summary>
        /// Default constructor
        /// </summary>
        public Device2G018E()
            : base()
        {
        }

        /// <summary>
        /// Constructor which takes a valid board Id.
        /// </summary>
        /// <param name="v"></param>
        public Device2G018E(int v)
            : base(v)
        {
        }

        /// <summary>
        /// Constructor which takes a valid board id and ip address
        /// </summary>
        /// <param name="v"></param>
        public Device2G018E(int v, string con)
            : base(v, con)
        {
        }

        public Device2G018E(int v, Connection con)
            : base(v, con)
        {
        }

        protected override bool EnabledMirror => Version >= 50;

        protected override bool NewRemap => Version >= 40;

        protected override void InitConfig()
        {
            base.InitConfig();

            if (Version >= 50)
            {
                for (int RAcnt = 0; RAcnt < 5; RAcnt++)
                {
                    // The old IP config is swapped for the V50 one on the first pass only; later
                    // passes find the new one and skip. SingleOrDefault throws if more than one
                    // IpIxnerenConfig is present.
                    if (Configs.OfType<IpIxnerenConfig>().Count() > 0)
                    {
                        Configs.Remove(Configs.OfType<IpIxnerenConfig>().SingleOrDefault());
                        CfgCreatorIpIxnerenV50 cc = new CfgCreatorIpIxnerenV50();
                        AddFromCreator(cc);
                    }

                    // Adds five remote-access IP entries, one per pass, labelled "Slot 1" to "Slot
                    // 5" for RAcnt 0 to 4.
                    CfgCreatorRAIpV01 aa = new CfgCreatorRAIpV01(RAcnt, $"Slot {RAcnt + 1}");
                    AddFromCreator(aa);
                }
            }
            // IGMP and DNS both start at Version 44, and IGMP is added before DNS.
            if (Version >= 44)
            {
                CfgCreatorIgmp cc = new CfgCreatorIgmp();
                AddFromCreator(cc);
            }

            if (Version >= 44)
            {
                CfgCreatorDnsIxneren cc = new CfgCreatorDnsIxneren();
                AddFromCreator(cc);
            }

            if (Version >= 40)
            {
                CfgCreatorSnmp ccapi = new CfgCreatorSnmp();
                AddFromCreator(ccapi);
            }
            // At most one SNTP creator is chosen: Version 51 and up gets V51, 50 gets V49, and 28
            // to 49 gets V28. Below 28 there is none; for example, Version 45 falls through to the
            // V28 branch.
            if (Version >= 51)
            {
                CfgCreatorSntpV51 cc = new CfgCreatorSntpV51();
                AddFromCreator(cc);
            }
            else if (Version >= 50)
            {
                CfgCreatorSntpV49 ccv49 = new CfgCreatorSntpV49();
                AddFromCreator(ccv49);
            }
            else if (Version >= 28)
            {
                CfgCreatorSntpV28 ccv28 = new CfgCreatorSntpV28();
                AddFromCreator(ccv28);
            }
            // SMTP follows the same pattern: from 50 the V12 creator with argument 5, from 28 to
            // 49 the V28 creator, and nothing below 28.
            if (Version >= 50)
            {
                CfgCreatorSmtpV12 cc = new CfgCreatorSmtpV12(5);
                AddFromCreator(cc);
            }
            else if (Version >= 28)
            {
                CfgCreatorSmtpV28 cc = new CfgCreatorSmtpV28();
                AddFromCreator(cc);
            }

            // The supply and dynamic MAC creators are added for every version; the Supply property
            // below needs exactly one SupplyPriSecStatus in Configs.
            CfgCreatorSupplyPriSec cs = new CfgCreatorSupplyPriSec();
            AddFromCreator(cs);

            CfgCreatorDynamicMac cc0 = new CfgCreatorDynamicMac(PortRemap, PortNames);
            AddFromCreator(cc0);

            if (Version >= 20)
            {
                // One watchdog is made per TotalIpWatchdogs (8 here). Only the first TotalPoEPorts
                // get a port name and a true PoE flag, and the rest get an empty name and false.
                // With both counts at 8, cnt 3 gets "P4" and true.
                for (int cnt = 0; cnt < TotalIpWatchdogs; cnt++)
                {
                    string portname = "";
                    if (cnt < TotalPoEPorts)
                    {
                        portname = PortNames[cnt];
                    }
                    CfgCreatorIpWatchSwitch ccip = new CfgCreatorIpWatchSwitch(cnt, cnt < TotalPoEPorts, portname);
                    AddFromCreator(ccip);
                }
                // Built only after every watchdog creator has run. Below Version 20 this line is
                // skipped, so IpWatch returns null.
                _ipWatch = new IpWatchList(Configs);
                for (int x = 0; x < IpWatch.Count; x++)
                {
                    IpWatchBaseConfig i = IpWatch[x];
                }
            }

            if (Version >= 40)
            {
                CfgCreatorEthernetSwitchIoV41 cce = new CfgCreatorEthernetSwitchIoV41();
                AddFromCreator(cce);
                // AddExtension must come after the watchdog block because its Version 48 trap loop
                // reads IpWatch.Count. Reaching this line needs Version 40, which also met the
                // Version 20 condition that set _ipWatch.
                AddExtension();
            }
        }

        /// <summary>
        /// Adds trap, remap, camera and TCP-event creators. It is called only from InitConfig at
        /// Version 40 and above, and it is virtual so a derived device can replace the set.
        /// </summary>
        protected virtual void AddExtension()
        {
            if (Version >= 48)
                camCount = 8;

            for (int cnt = 0; cnt < 5; cnt++)
            {
                CfgCreatorTrapDst cc1 = new CfgCreatorTrapDst(cnt, $"Line {cnt + 1}");
                AddFromCreator(cc1);
            }

            // Counts only ports whose PortRemap entry is not 99, so trap-port indices stay
            // contiguous; for example, a remap of {0, 99, 2} gives trap indices 0 and 1. Here no
            // entry is 99, so portIdx matches cnt for all nine ports. PortRemap and PortNames must
            // hold at least TotalPorts entries.
            int portIdx = 0;

            for (int cnt = 0; cnt < TotalPorts; cnt++)
            {
                if (PortRemap[cnt] != 99)
                {
                    if (Version >= 50)
                    {
                        CfgCreatorTrapPortV50 tp50 = new CfgCreatorTrapPortV50(portIdx, $"{PortNames[cnt]}");
                        AddFromCreator(tp50);
                    }
                    else
                    {
                        CfgCreatorTrapPort tp = new CfgCreatorTrapPort(portIdx, $"{PortNames[cnt]}");
                        AddFromCreator(tp);
                    }
                    portIdx++;
                }
            }

            if (Version >= 48)
            {
                for (int cnt = 0; cnt < IpWatch.Count; cnt++)
                {
                    CfgCreatorTrapIpWatch cc = new CfgCreatorTrapIpWatch(cnt, $"IP Watchdog {cnt + 1}");
                    AddFromCreator(cc);
                }
            }

            if (Version >= 50)
            {
                CfgCreatorTrapBoardV50 cc52pv = new CfgCreatorTrapBoardV50();
                AddFromCreator(cc52pv);
            }
            else
            {
                CfgCreatorTrapBoard cc52p = new CfgCreatorTrapBoard();
                AddFromCreator(cc52p);
            }

            // 64 remap rows labelled "Row 1" to "Row 64", whatever the port count.
            for (int cnt = 0; cnt < 64; cnt++)
            {
                CfgCreatorRemap2 cc5 = new CfgCreatorRemap2(cnt, $"Row {cnt + 1}");
                AddFromCreator(cc5);
            }

            // 16 camera entries for Versions 40 to 47, and 8 from Version 48.
            for (int cnt = 0; cnt < camCount; cnt++)
            {
                CfgCreatorCam cc9 = new CfgCreatorCam(cnt, $"Camera {cnt + 1}");
                AddFromCreator(cc9);
            }

            for (int cnt = 0; cnt < 16; cnt++)
            {
                CfgCreatorCamText cc9 = new CfgCreatorCamText(cnt, $"Text {cnt + 1}");
                AddFromCreator(cc9);
            }

            // Eight command entries; from Version 54 each uses the URL-mode creator instead.
            for (int cnt = 0; cnt < 8; cnt++)
            {
                if (Version >= 54)
                {
                    CfgCreatorCamUrlMode cc9 = new CfgCreatorCamUrlMode(cnt, $"Command {cnt + 1}");
                    AddFromCreator(cc9);
                }
                else
                {
                    CfgCreatorCamUrl cc9 = new CfgCreatorCamUrl(cnt, $"Command {cnt + 1}");
                    AddFromCreator(cc9);
                }
            }

            // TCP connection event patterns: eight V02 entries from Version 57, eight V01 entries
            // for 50 to 56, and none below 50.
            if (Version >= 57)
            {
                for (int cnt = 0; cnt < 8; cnt++)
                {
                    CfgCreatorTcpConnEventsV02 ccxx = new CfgCreatorTcpConnEventsV02(cnt, "Global", $"Pattern {cnt + 1}");
                    AddFromCreator(ccxx);
                }
            }
            else if (Version >= 50)
            {
                for (int cnt = 0; cnt < 8; cnt++)
                {
                    CfgCreatorTcpConnEventsV01 ccxx = new CfgCreatorTcpConnEventsV01(cnt, "Global", $"Pattern {cnt + 1}");
                    AddFromCreator(ccxx);
                }
            }
        }

        /// <summary>
        /// Eight static MAC entries from Version 20 and none before, so AddStaticMac adds nothing
        /// on older firmware.
        /// </summary>
        protected virtual int TotalStaticMac => Version >= 20 ? 8 : 0;

        /// <summary>
        /// Adds the static MAC creators, then gives each StaticMac6097Config a Memberships template
        /// with one named flag per port, and finally wraps Configs in StaticMacList. StaticMac
        /// stays null until this runs.
        /// </summary>
        protected void AddStaticMac()
        {
            for (int cnt = 0; cnt < TotalStaticMac; cnt++)
            {
                CfgCreatorStaticMac6097 cc2 = new CfgCreatorStaticMac6097(cnt, PortRemap);
                AddFromCreator(cc2);
            }

            foreach (var item in Configs.OfType<StaticMac6097Config>())
            {
                // GetStaticMacMultiBools runs once per config, so each entry gets its own
                // MultiBools. The foreach variable is fresh on each pass, so each lambda reads its
                // own item.
                item.SetTemplate(() => item.Memberships, GetStaticMacMultiBools());
            }
            _staticMac = new StaticMacList(Configs);
        }

        protected virtual MultiBools GetStaticMacMultiBools()
        {
            // One false flag per port, each named after PortNames at the same index.
            MultiBools mb3 = new MultiBools(new bool[TotalPorts]);
            for (int idx = 0; idx < mb3.Count; idx++)
            {
                mb3[idx].Name = $"{PortNames[idx]}";
            }

            return mb3;
        }

        /// <summary>
        /// Index 0 to 7 gives a 100TX PoE port in three version tiers (from 50, from 20, older),
        /// and index 8 gives the 1000T port. For example, idx 2 at Version 45 gets the v020
        /// creator; any other index returns null.
        /// </summary>
        protected override CfgCreatorPort NewPortCfgCreator(int idx)
        {
            CfgCreatorPort dd = null;

            if (idx >= 0 && idx <= 7)
            {
                if (Version >= 50)
                    dd = new CfgCreatorPort100TxPoe6097v050(idx, PortRemap);
                else if (Version >= 20)
                    dd = new CfgCreatorPort100TxPoe6097v020(idx, PortRemap);
                else
                    dd = new CfgCreatorPort100TxPoe6097(idx, PortRemap);
            }
            else if (idx == 8)
            {
                if (Version >= 50)
                    dd = new CfgCreatorPort1000T6097v050(idx, PortRemap);
                else
                    dd = new CfgCreatorPort1000T6097(idx, PortRemap);
            }
            return dd;
        }

        public override int TotalPorts => 9;//8*100tx poe + 1*1000tx non poe
        public override int TotalPoEPorts => 8;
        public override int TotalIpWatchdogs => 8;
        /// <summary>
        /// PortNames and PortRemap are parallel: P9 at index 8 maps to 9, so the remap value 8 is
        /// not used. Both arrays are new on each access.
        /// </summary>
        protected override string[] PortNames => new string[] { "P1", "P2", "P3", "P4", "P5", "P6", "P7", "P8", "P9" };
        protected override int[] PortRemap => new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 9 };
        protected override int CpuPortIdx => 10;
        public IpWatchList IpWatch => _ipWatch;
        public StaticMacList StaticMac => _staticMac;

        /// <summary>
        /// Single throws unless Configs holds exactly one SupplyPriSecStatus.
        /// </summary>
        public SupplyPriSecStatus Supply => Configs.Where(c => c is SupplyPriSecStatus).Single() as SupplyPriSecStatus;
    }
}

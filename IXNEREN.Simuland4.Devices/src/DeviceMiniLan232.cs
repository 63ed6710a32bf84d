/*
 * Builds configuration sets for two small serial-to-LAN devices, choosing blocks by Version.
 * DeviceLan232Mini takes one of two shapes. From version 32 it adds supply, DNS, SNMP, SNTP, SMTP,
 * two buses, two Ethernet blocks, a switch block and the trap, IP-watch and remap extension; below
 * 32 it adds older bus and Ethernet blocks and swaps the board temperature entry. Each list
 * wrapper is created right after its blocks are added. DeviceLan42Mini lets its base build first,
 * then replaces all bus and Ethernet blocks and adds per-bus traps.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
    public class DeviceLan232Mini : DeviceIxnerenIp, IBusList, ISupplyConfig, IPortsList
    {
        private IpWatchList _ipWatch;
        private BusList _buses;
        private EthernetList _eths;

        public DeviceLan232Mini()
        {

        }

        public DeviceLan232Mini(int v) : base(v)
        {

        }

        public DeviceLan232Mini(int v, string con) : base(v, con)
        {

        }

        public DeviceLan232Mini(int v, Connection con) : base(v, con)
        {

        }

        protected override void InitConfig()
        {
            base.InitConfig();

            // The Count check skips this block when the base added no IpIxnerenConfig. Otherwise
            // that entry is replaced and five slots named Slot 1 to Slot 5 are added.
            if (Version >= 37 && Configs.OfType<IpIxnerenConfig>().Count() > 0)
            {
                Configs.Remove(Configs.OfType<IpIxnerenConfig>().SingleOrDefault());
                var ipmetel = new CfgCreatorIpIxnerenV55();
                AddFromCreator(ipmetel);
                for (int i = 0; i < 5; i++)
                {
                    var rip = new CfgCreatorRAIpV01(i, string.Format("Slot {0}", i + 1));
                    AddFromCreator(rip);
                }
            }

            if (Version >= 32)
            {
                var supply = new CfgCreatorSupplyPriSec();
                AddFromCreator(supply);
                var dns = new CfgCreatorDnsIxneren();
                AddFromCreator(dns);
                var snmp = new CfgCreatorSnmp();
                AddFromCreator(snmp);

                // _ipWatch is set only in this branch, so below version 32 IpWatch returns null.
                // It must exist before AddExtension runs, which reads IpWatch.Count.
                _ipWatch = new IpWatchList(Configs);

                if (Version >= 35)
                {
                    var sntpV51 = new CfgCreatorSntpV51();
                    AddFromCreator(sntpV51);
                }
                else
                {
                    var sntp = new CfgCreatorSntpV49(false);
                    AddFromCreator(sntp);
                }

                if (Version >= 35)
                {
                    var smtpV12 = new CfgCreatorSmtpV12(5);
                    AddFromCreator(smtpV12);
                }
                else
                {
                    var smtp = new CfgCreatorSmtpV28();
                    AddFromCreator(smtp);
                }


                if (Version >= 33)
                {
                    // Bus indexes 0 and 1 are added before BusList is built, so both are already
                    // in Configs when it is made.
                    var bus = new CfgCreatorBusMiniLan232V33(0);
                    AddFromCreator(bus);
                    var bus1 = new CfgCreatorBusMiniLan232V33(1);
                    AddFromCreator(bus1);
                }
                else
                {
                    var bus = new CfgCreatorBusMiniLan232V32(0);
                    AddFromCreator(bus);
                    var bus1 = new CfgCreatorBusMiniLan232V32(1);
                    AddFromCreator(bus1);
                }
                _buses = new BusList(Configs);
                var eth = new CfgCreatorEthernetMiniLan232V31(0);
                AddFromCreator(eth);
                var eth1 = new CfgCreatorEthernetMiniLan232V31(1);
                AddFromCreator(eth1);
                _eths = new EthernetList(Configs);
                if (Version >= 37)
                {
                    var ss = new CfgCreatorEthernetSwitchIoV54SNMP();
                    AddFromCreator(ss);
                }
                else
                {
                    var ss = new CfgCreatorEthernetSwitchIoV41();
                    AddFromCreator(ss);
                }
                AddExtension();
            }
            else
            {
                // Buses and Eths are filled here from the V26 blocks.
                for (int i = 0; i < 2; i++)
                {
                    var bus = new CfgCreatorBusMiniLan232V26(i);
                    AddFromCreator(bus);
                }
                _buses = new BusList(Configs);
                for (int i = 0; i < 2; i++)
                {
                    var eth = new CfgCreatorEthernetMiniLan232V26(i);
                    AddFromCreator(eth);
                }
                _eths = new EthernetList(Configs);

                var sp = new CfgCreatorSupplyPriSec();
                AddFromCreator(sp);
                // Single throws unless exactly one TemperatureBoardStatus is present; it is
                // swapped for this model's board temperature block.
                Configs.Remove(Configs.OfType<TemperatureBoardStatus>().Single());
                var tl = new CfgCreatorTemperatureBoardLan485();
                AddFromCreator(tl);
            }
        }

        public IpWatchList IpWatch => _ipWatch;

        protected virtual void AddExtension()
        {
            for (int i = 0; i < 5; i++)
            {
                var td = new CfgCreatorTrapDst(i, string.Format("Line {0}", i + 1));
                AddFromCreator(td);
            }
            for (int i = 0; i < 8; i++)
            {
                var dstCc = "";
                var iwsw = new CfgCreatorIpWatchSwitch(i, false, dstCc);
                AddFromCreator(iwsw);
            }
            for (int i = 0; i < IpWatch.Count; i++)
            {
                var ti = new CfgCreatorTrapIpWatch(i, string.Format("IP Watchdog {0}", i + 1));
                AddFromCreator(ti);
            }
            var tb = new CfgCreatorTrapBoardV49();
            AddFromCreator(tb);
            for (int i = 0; i < 64; i++)
            {
                var r2 = new CfgCreatorRemap2(i, string.Format("Row {0}", i + 1));
                AddFromCreator(r2);
            }
        }

        /// <summary>
        /// Single throws if Configs holds none or more than one matching entry; Supply behaves the
        /// same way.
        /// </summary>
        public EthernetLan485V9Config Ethernet => Configs.Where(c => c is EthernetLan485V9Config).Single() as EthernetLan485V9Config;
        public SupplyPriSecStatus Supply => Configs.Where(c => c is SupplyPriSecStatus).Single() as SupplyPriSecStatus;
        public BusList Buses => _buses;
        public EthernetList Eths => _eths;
        public string[] PortNamesPublic => new string[] { "LAN" };
        /// <summary>
        /// Returns a new list built from the single name LAN on each read.
        /// </summary>
        public PortsList Ports => new PortsList(PortNamesPublic);
    }

    public class DeviceLan42Mini : DeviceLan485Mini
    {
        public DeviceLan42Mini()
        {
        }

        public DeviceLan42Mini(int v) : base(v)
        {
        }

        public DeviceLan42Mini(int v, string con) : base(v, con)
        {
        }

        public DeviceLan42Mini(int v, Connection con) : base(v, con)
        {
        }

        /// <summary>
        /// Runs the base build first, then removes every bus block it made. Bus 0 is re-added as a
        /// 485 block (V41 from version 41, V38 below) and bus 1 as a 232 V33 block.
        /// </summary>
        protected override void InitConfig()
        {
            base.InitConfig();
            Configs.RemoveAll(x => x is BusBaseConfig);

            if (Version >= 41)
            {
                var bus = new CfgCreatorBusMiniLan485V41(0);
                AddFromCreator(bus);
            }
            else
            {
                var bus = new CfgCreatorBusMiniLan485V38(0);
                AddFromCreator(bus);
            }
            var bus1 = new CfgCreatorBusMiniLan232V33(1);
            AddFromCreator(bus1);
            // All Ethernet bus blocks are cleared and rebuilt one per bus. With TotalBuses of 2
            // this gives Ethernet 0 and 1, plus bus and TCP traps named BUS 1 and BUS 2.
            Configs.RemoveAll(x => x is EthernetBusBaseConfig);

            for (int i = 0; i < TotalBuses; i++)
            {
                var eth = new CfgCreatorEthernetMiniLan485V37(i);
                AddFromCreator(eth);
            }
            for (int i = 0; i < TotalBuses; i++)
            {
                var td = new CfgCreatorTrapBus(i, string.Format("BUS {0}", i + 1));
                AddFromCreator(td);
            }

            for (int i = 0; i < TotalBuses; i++)
            {
                var td = new CfgCreatorTrapTcp(i, string.Format("BUS {0}", i + 1));
                AddFromCreator(td);
            }
        }

        protected override void AddExtension()
        {
            base.AddExtension();

        }

        /// <summary>
        /// Read by the three per-bus loops in InitConfig; changing it changes the number of
        /// Ethernet and trap blocks but not the two fixed bus blocks.
        /// </summary>
        public override int TotalBuses => 2;
    }
}

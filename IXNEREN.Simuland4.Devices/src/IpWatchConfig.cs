/*
 * Declares indexed watchdog entries with an Ip target and a Retry count, two Poe-restart variants,
 * and IpWatchList, which looks these entries up inside a mixed list of BaseConfig by their Index.
 * The list filters the same list object on every access, so entries added or removed later show up
 * at once. Order values 10 to 40 are spread across the base and the V055 subclass.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
    public class IpWatchBaseConfig : IndexConfig, ILabel_IpWatchdog, IEvent_IpWatchdog
    {
        [ValueDoNotDisplay]
        public string PortName { get; set; }
    }

    public class IpWatchList
    {
        /// <summary>
        /// Holds the caller's own list reference, not a copy; entries of other types may sit in it
        /// and are skipped by the filters below.
        /// </summary>
        List<BaseConfig> Configs;

        public IpWatchList(List<BaseConfig> cfg)
        {
            this.Configs = cfg;
        }

        public IpWatchBaseConfig this[int idx]
        {
            get
            {
                // Matches Index, not position, and Single throws InvalidOperationException on no
                // match or on duplicates: with entries indexed 1, 2 and 3, this[2] works but
                // this[0] throws.
                return Configs.Where(c => c is IpWatchBaseConfig && ((c as IpWatchBaseConfig).Index == idx)).Single() as IpWatchBaseConfig;
            }
        }

        public int Count
        {
           get
            {
                // Rescans the whole list on each call; with the 1, 2, 3 example, Count is 3 even
                // though no entry has Index 0.
                return Configs.Where(c => c is IpWatchBaseConfig).Count();
            }
        }
    }

    public class IpWatchSwitchConfig : IpWatchBaseConfig
    {
        [UnicastIp]
        [Order(10)]
        public IpAddr Ip
        {
            get { return (IpAddr)ReadProperty(() => Ip); }
            set { WriteProperty(() => Ip, value); }
        }

        [ValueMinValue(0)]
        [ValueMaxValue(255)]
        [Order(20)]
        public int Retry
        {
            get { return (int)ReadProperty(() => Retry); }
            set { WriteProperty(() => Retry, value); }
        }
    }

    public class IpWatchSwitchPoeBaseConfig : IpWatchSwitchConfig
    {
    }

    public class IpWatchSwitchPoeConfig : IpWatchSwitchPoeBaseConfig
    {
        public bool RestartPoe
        {
            get { return (bool)ReadProperty(() => RestartPoe); }
            set { WriteProperty(() => RestartPoe, value); }
        }
    }

    public class IpWatchSwitchPoeConfigV055 : IpWatchSwitchPoeBaseConfig
    {
        /// <summary>
        /// Order 30 and 40 continue after Ip at 10 and Retry at 20 in the base class.
        /// </summary>
        [Order(30)]
        public bool RestartPoeEnable
        {
            get { return (bool)ReadProperty(() => RestartPoeEnable); }
            set { WriteProperty(() => RestartPoeEnable, value); }
        }

        /// <summary>
        /// Virtual, with a range of 1 to 120; a subclass can override it.
        /// </summary>
        [ValueMinValue(1)]
        [ValueMaxValue(120)]
        [Order(40)]
        public virtual int RestartPoeTimeout
        {
            get { return (int)ReadProperty(() => RestartPoeTimeout); }
            set { WriteProperty(() => RestartPoeTimeout, value); }
        }
    }
}

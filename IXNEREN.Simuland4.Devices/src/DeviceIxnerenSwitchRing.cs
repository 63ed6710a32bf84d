/*
 * Adds a ring config on top of the base switch configuration. The V54 ring creator is used from
 * version 54 and the older creator below that. It exposes the same ring and topology query members
 * as the G switch class.
 */
using IXNEREN.Share;
using System;
using System.Diagnostics;
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
    public class DeviceIxnerenSwitchRing : DeviceIxnerenSwitch, IRingConfig
    {
        public DeviceIxnerenSwitchRing() { }
        public DeviceIxnerenSwitchRing(int v) : base(v) { }
        public DeviceIxnerenSwitchRing(int v, string con) : base(v, con) { }
        public DeviceIxnerenSwitchRing(int v, Connection con) : base(v, con) { }

        protected override void InitConfig()
        {
            base.InitConfig();
            if (Version >= 54)
            {
                var ringCreator = new CfgCreatorRingIxnerenV54();
                AddFromCreator(ringCreator);
            }
            else
            {
                var ringCreator = new CfgCreatorRingIxneren();
                AddFromCreator(ringCreator);
            }
        }

        /// <summary>
        /// Reading this throws NotImplementedException unless a subclass overrides it.
        /// </summary>
        public virtual IxnerenRing[] PortsForRing => throw new NotImplementedException($"File: {new StackTrace(true).GetFrame(0).GetFileName()}\r\nLine: {new StackTrace(true).GetFrame(0).GetFileLineNumber()}");
        /// <summary>
        /// Null when there is no ring config. Throws if there are several.
        /// </summary>
        public virtual RingBaseConfig RingConfig => (RingBaseConfig)Configs.Where(c => c is RingBaseConfig).SingleOrDefault();
        /// <summary>
        /// Returns null unless exactly one topology-mode config exists.
        /// </summary>
        public TopologyModeConfig TopologyMode
        {
            get
            {
                var topModeCfgCount = Configs.Where(c => c is TopologyModeConfig);
                if (topModeCfgCount.Count() != 1)
                {
                    return null;
                }
                return (TopologyModeConfig)topModeCfgCount.Single();
            }
        }
    }
}

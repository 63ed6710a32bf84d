/*
 * Selects one of three watchdog-switch config types from two flags and binds each to its accessor
 * for the stored Idx. NewIndexConfig picks the plain type when withPoe is false; otherwise it
 * picks the HiPP type if hasUsemiPoE is set, or the V063 type if not. SetConfigRW then dispatches
 * on the exact runtime type. Both PoE types are bound identically through PgmIpWatchdogSNMP
 * numbers 2 to 5, while the plain type uses PgmIpWatchdogSwitch.
 */
using ShareIxneren;
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorIpWatchSwitchV065:CfgCreatorIndex
    {
        bool WithPoe;
        bool HasUsemiPoE;
        string PortName;
        protected int[] Remap;

        public CfgCreatorIpWatchSwitchV065(int idx, bool withPoe, bool hasUsemiPoE, string pname):base(idx)
        {
            WithPoe = withPoe; HasUsemiPoE = hasUsemiPoE; PortName = pname;
        }

        /// <summary>
        /// HasUsemiPoE is not assigned here and stays false, so withPoe true yields the V063 PoE
        /// config with an empty port name.
        /// </summary>
        public CfgCreatorIpWatchSwitchV065(int idx, bool withPoe):base(idx)
        {
            WithPoe = withPoe;
            PortName = "";
        }

        protected override IndexConfig NewIndexConfig()
        {
            // The nested conditional reads as WithPoe ? (HasUsemiPoE ? HiPP : V063) : plain. For
            // example, withPoe true and hasUsemiPoE false gives an IpWatchSwitchPoeConfigV063
            // named after pname.
            return WithPoe ? HasUsemiPoE ? new IpWatchSwitchPoeConfigV065HiPP() { PortName = PortName } : new IpWatchSwitchPoeConfigV063() { PortName = PortName } : new IpWatchSwitchConfig() { PortName = "" };
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if(c.GetType().Equals(typeof(IpWatchSwitchConfig)))
            {
                IpWatchSwitchConfig cfg = (IpWatchSwitchConfig)c;
                SetCfgRW(() => cfg.Ip, new PgmIpWatchdogSwitch(Idx, 2));
                SetCfgRW(() => cfg.Retry, new PgmIpWatchdogSwitch(Idx, 1));

            }
            else if(c.GetType().Equals(typeof(IpWatchSwitchPoeConfigV063)))
            {
                 IpWatchSwitchPoeConfigV063 cfg = (IpWatchSwitchPoeConfigV063)c;
                SetCfgRW(() => cfg.Ip, new PgmIpWatchdogSNMP(Idx, 2, typeof(IpAddr)));
                SetCfgRW(() => cfg.Retry, new PgmIpWatchdogSNMP(Idx, 3));
                SetCfgRW(() => cfg.RestartPoeEnable, new PgmIpWatchdogSNMP(Idx, 4));
                SetCfgRW(() => cfg.RestartPoeTimeout, new PgmIpWatchdogSNMP(Idx, 5));
            }
            else if(c.GetType().Equals(typeof(IpWatchSwitchPoeConfigV065HiPP)))
            {
                IpWatchSwitchPoeConfigV065HiPP cfg = (IpWatchSwitchPoeConfigV065HiPP)c;
                SetCfgRW(() => cfg.Ip, new PgmIpWatchdogSNMP(Idx, 2, typeof(IpAddr)));
                SetCfgRW(() => cfg.Retry, new PgmIpWatchdogSNMP(Idx, 3));
                SetCfgRW(() => cfg.RestartPoeEnable, new PgmIpWatchdogSNMP(Idx, 4));
                SetCfgRW(() => cfg.RestartPoeTimeout, new PgmIpWatchdogSNMP(Idx, 5));
            }
            else 
                base.SetConfigRW(c);
        }
    }
}

/*
 * Gives the uS PoE port a V064 link-status type and, for HiPoE_PlusPlus, a V064 PoE control, and
 * binds both to SNMP and PgmPortPoeM programmers. The match in SetConfigRW is on the exact type.
 * So these new types never reach the PortStatus100Tx branch of v050 or the PortPoeHiPPConfig
 * branch of the base class, and this class repeats the HiPP bindings itself.
 */
using IXNEREN.Devices.Devices;
using IXNEREN.Share;
using System;
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
    internal class CfgCreatorPort100TxPoeuS6097V064 : CfgCreatorPort100TxPoeuS6097
    {
        public CfgCreatorPort100TxPoeuS6097V064 (int idx, int[] remap, PortPoeMType poeType = PortPoeMType.HiPoE_PlusPlus) : base(idx, remap, poeType) { }

        protected override PortBaseStatus NewStatus() { return new PortStatus100TxV064(); }

        /// <summary>
        /// For other PoE types the choice is left to the base class.
        /// </summary>
        protected override PortPoeBaseConfig NewPoeControl()
        {
            if (poeType == PortPoeMType.HiPoE_PlusPlus)
            { 
                return new PortPoeHiPPConfigV064(); 
            }
            return base.NewPoeControl();
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortStatus100TxV064)))
            {
                PortStatus100TxV064 cc = (PortStatus100TxV064)c;
                cc.SetReadCache(false);

                SetCfgRW(() => cc.Link, new PgmPortControlSNMP(PortIndex, 12));
                SetCfgRW(() => cc.AnDone, new PgmPortControlSNMP(PortIndex, 14));
                // MdiMdiX and Speed both pass a status value type. Speed reads field 15 here,
                // where v050's Speed reads 10.
                SetCfgRW(() => cc.MdiMdiX, new PgmPortControlSNMP(PortIndex, 13, typeof(PortMDIStatus)));
                SetCfgRW(() => cc.Speed, new PgmPortControlSNMP(PortIndex, 15, typeof(PortSpeedStatus)));
                return;
            }

            if (c.GetType().Equals(typeof(PortPoeHiPPConfigV064)))
            {
                PortPoeHiPPConfigV064 cc = (PortPoeHiPPConfigV064)c;

                SetCfgRW(() => cc.Enabled, new PgmPortPoeM(PortIndex, 2));
                SetCfgRW(() => cc.IgnoreDiscovery, new PgmPortPoeM(PortIndex, 3));
                SetCfgRW(() => cc.EnabledPoePlus, new PgmPortPoeM(PortIndex, 8));
                SetCfgRW(() => cc.UseDualPD, new PgmPortPoeM(PortIndex, 9));
                SetCfgRW(() => cc.DoRestart, new PgmPortPoeMRestart(PortIndex));
                SetCfgRW(() => cc.PoePowerLimit, new PgmPortPoeM(PortIndex, 107));
                // PsePairSwap on field 108 is the one HiPP binding that the base class does not
                // have.
                SetCfgRW(() => cc.PsePairSwap, new PgmPortPoeM(PortIndex, 108));
                SetCfgRW(() => cc.PoeTotalPowerLimit_F1, new PgmBasePoeM(20));
                // PortPoePowerLimits is dereferenced here, so it must already be set. The chip
                // count chooses the mock value in the same way as the base: more than one distinct
                // chip gives a range/total pair, otherwise null.
                if (PortPoePowerLimits.ChipIndexPerPort.Distinct().Count() > 1)
                {
                    SetCfgRW(() => cc.PoeChipTotalPowerLimit_F2, new PgmVirtual()
                    { 
                        MockVal = new object[] { GetPortRangesWithTheSamePoeChip(PortPoePowerLimits, PortIndex), PortPoePowerLimits.TotalPoePowerOnChip } 
                    });
                }
                else
                {
                    SetCfgRW(() => cc.PoeChipTotalPowerLimit_F2, new PgmVirtual()
                    {
                        MockVal = null
                    });
                }
                return;
            }

            base.SetConfigRW(c);
        }
    }
}

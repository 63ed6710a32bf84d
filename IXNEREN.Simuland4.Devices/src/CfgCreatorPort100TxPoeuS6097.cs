/*
 * Builds per-port config and status objects for a PoE variant whose PoE control depends on poeType
 * and whose power budget comes from PortPoePowerLimits. Only port 0 gets the device-wide power
 * config and power status objects; every other port gets null for both. The HiPP control binds its
 * per-port fields to PgmPortPoeM numbers. It also binds a total limit to PgmBasePoeM(20) and a
 * per-chip limit to a PgmVirtual whose mock value depends on how many PoE chips the ports are
 * spread over. PortPoePowerLimits must be assigned before NewPoePowerControl runs for port 0 and
 * before a PortPoeHiPPConfig is bound.
 */
using IXNEREN.Share;
using System;
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
    internal class CfgCreatorPort100TxPoeuS6097 : CfgCreatorPort100TxPoeM6097V057
    {
        public CfgCreatorPort100TxPoeuS6097 (int idx, int[] remap, PortPoeMType poeType = PortPoeMType.HiPoE_PlusPlus) : base(idx, remap, poeType) { }

        /// <summary>
        /// Shared power-limit description; it is read both when the power config is created and
        /// when the chip-limit binding is built.
        /// </summary>
        public Share.IPoePowerPerPortConfig PortPoePowerLimits { get; set; }

        protected override PortPoeBaseConfig NewPoeControl ()
        {
            // Other PoE types fall back to the control type chosen by the base class.
            if (poeType == PortPoeMType.HiPoE_PlusPlus)
            {
                return new PortPoeHiPPConfig();
            }
            return base.NewPoeControl();
        }
        protected override PoePowerBaseConfig NewPoePowerControl()
        {
            // The power objects describe the whole device, so only the port at index 0 creates
            // them.
            if (PortIndex == 0)
            {
                return new PoePowerBaseConfig(PortPoePowerLimits);
            }
            return null;
        }
        protected override PortPoeBaseStatus NewPoeStatus () { return new PortPoeuSStatus(); }
        protected override PoePowerBaseStatus NewPoePowerStatus () 
        {
            if (PortIndex == 0)
            {
                return new PoePowerBaseStatus();

            }
            return null;
        }

        protected override void SetConfigRW (BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortPoeuSStatus)))
            {
                PortPoeuSStatus cc = (PortPoeuSStatus)c;
                cc.SetReadCache(false);

                SetCfgRW(() => cc.Status, new PgmPortPoeM(PortIndex, 4));
                SetCfgRW(() => cc.Temperature, new PgmPortPoeM(PortIndex, 5));
                SetCfgRW(() => cc.Voltage, new PgmPortPoeM(PortIndex, 6));
                // Current, power and fail value use field numbers 104 to 106, apart from the 4 to
                // 6 used above.
                SetCfgRW(() => cc.Current, new PgmPortPoeM(PortIndex, 104));
                SetCfgRW(() => cc.Power, new PgmPortPoeM(PortIndex, 105));
                SetCfgRW(() => cc.PoeFailValue, new PgmPortPoeM(PortIndex, 106));
                return;
            }

            if (c.GetType().Equals(typeof(PortPoeHiPPConfig)))
            {
                PortPoeHiPPConfig cc = (PortPoeHiPPConfig)c;

                SetCfgRW(() => cc.Enabled, new PgmPortPoeM(PortIndex, 2));
                SetCfgRW(() => cc.IgnoreDiscovery, new PgmPortPoeM(PortIndex, 3));
                SetCfgRW(() => cc.EnabledPoePlus, new PgmPortPoeM(PortIndex, 8));
                SetCfgRW(() => cc.UseDualPD, new PgmPortPoeM(PortIndex, 9));
                SetCfgRW(() => cc.DoRestart, new PgmPortPoeMRestart(PortIndex));
                SetCfgRW(() => cc.PoePowerLimit, new PgmPortPoeM(PortIndex, 107));
                // The F1 total limit and PoePowerBaseConfig.PoeTotalPowerLimit below both bind to
                // PgmBasePoeM(20).
                SetCfgRW(() => cc.PoeTotalPowerLimit_F1, new PgmBasePoeM(20));
                // Counts distinct chip indices. {0,0,1,1} gives 2, so the mock value gets the port
                // ranges that share this port's chip plus the per-chip power total. {0,0,0,0}
                // gives 1 and an empty list gives 0, and both lead to a null mock value.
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

            if (c.GetType().Equals(typeof(PoePowerBaseConfig)))
            {
                PoePowerBaseConfig cc = (PoePowerBaseConfig)c;
                SetCfgRW(() => cc.PoeTotalPowerLimit, new PgmBasePoeM(20));
                return;
            }

            if (c.GetType().Equals(typeof(PoePowerBaseStatus)))
            {
                PoePowerBaseStatus cc = (PoePowerBaseStatus)c;
                // Current consumption reads base field 21, next to the total limit at 20.
                SetCfgRW(() => cc.CurrentPowerConsumption, new PgmBasePoeM(21));
                return;
            }

            base.SetConfigRW(c);
        }
    }
}

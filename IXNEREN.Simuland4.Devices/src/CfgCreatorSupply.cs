/*
 * Supplies power supply status tables and binds their voltage, current and statistics properties
 * to accessor objects selected by a number. Each creator adds one table to the base list, except
 * the V71 variant, which replaces the list. When SetConfigRW matches its table by exact type, it
 * calls SetReadCache(false) on it; any other config goes to the base. The PriSec and SecPri
 * variants bind the same table with the primary and secondary offsets swapped. The 16 variant uses
 * PgmSupply16 with the secondary block at 32.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorSupplyCurrent : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> x = base.GetConfigs();
            x.Add(new SupplyCurrent3ChStatus());
            return x;
           }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(SupplyCurrent3ChStatus)))
            {
                SupplyCurrent3ChStatus cc = (SupplyCurrent3ChStatus)c;
                cc.SetReadCache(false);
                // Supply numbers step by three per channel: 1, 4 and 7 for primary, secondary and
                // tertiary.
                SetCfgRW(() => cc.PrimaryVoltage, new Supply(1));
                SetCfgRW(() => cc.SecondaryVoltage, new Supply(4));
                SetCfgRW(() => cc.TertiaryVoltage, new Supply(7));
                return;
            }

            base.SetConfigRW(c);
        }
    }


    public class CfgCreatorSupplyCurrentV71 : CfgCreatorSupplyCurrent
    {
        public override List<BaseConfig> GetConfigs()
        {
            // This replaces the base list rather than extending it, so only the V71 table is
            // produced.
            return new List<BaseConfig> { new SupplyCurrent3ChStatusV71() };
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(SupplyCurrent3ChStatusV71)))
            {
                SupplyCurrent3ChStatusV71 cc = (SupplyCurrent3ChStatusV71)c;
                cc.SetReadCache(false);
                SetCfgRW(() => cc.PrimaryVoltage, new Supply(1));
                SetCfgRW(() => cc.SecondaryVoltage, new Supply(4));
                SetCfgRW(() => cc.TertiaryVoltage, new Supply(7));

                // Currents use Pwrmon items 10, 20 and 30, one per channel, and item 100 for the
                // total.
                SetCfgRW(() => cc.PrimaryCurrent, new Pwrmon(10));
                SetCfgRW(() => cc.SecondaryCurrent, new Pwrmon(20));
                SetCfgRW(() => cc.TertiaryCurrent, new Pwrmon(30));
                SetCfgRW(() => cc.PowerConsumptionTotal, new Pwrmon(100));
                return;
            }

            // Other configs reach CfgCreatorSupplyCurrent, which still binds a plain
            // SupplyCurrent3ChStatus if one is passed.
            base.SetConfigRW(c);
        }
    }

    public class CfgCreatorSupplyPriSec : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> x = base.GetConfigs();
            x.Add(new SupplyPriSecStatus());
            return x;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(SupplyPriSecStatus)))
            {
                SupplyPriSecStatus cc = (SupplyPriSecStatus)c;
                cc.SetReadCache(false);

                // Here primary reads the 16 to 18 block and secondary the 0 to 2 block;
                // CfgCreatorSupplySecPri uses the reverse.
                SetCfgRW(() => cc.PrimaryAvg, new PgmSupply(16));
                SetCfgRW(() => cc.PrimaryMin, new PgmSupply(17));
                SetCfgRW(() => cc.PrimaryMax, new PgmSupply(18));
                SetCfgRW(() => cc.SecondaryAvg, new PgmSupply(0));
                SetCfgRW(() => cc.SecondaryMin, new PgmSupply(1));
                SetCfgRW(() => cc.SecondaryMax, new PgmSupply(2));
                return;
            }
            base.SetConfigRW(c);
        }
    }

    public class CfgCreatorSupplyPriSec16 : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> x = base.GetConfigs();
            x.Add(new SupplyPriSecStatus());
            return x;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(SupplyPriSecStatus)))
            {
                SupplyPriSecStatus cc = (SupplyPriSecStatus)c;
                cc.SetReadCache(false);

                SetCfgRW(() => cc.PrimaryAvg, new PgmSupply16(16));
                SetCfgRW(() => cc.PrimaryMin, new PgmSupply16(17));
                SetCfgRW(() => cc.PrimaryMax, new PgmSupply16(18));
                // With PgmSupply16 the secondary block sits at 32 to 34 instead of 0 to 2, while
                // primary keeps 16 to 18.
                SetCfgRW(() => cc.SecondaryAvg, new PgmSupply16(32));
                SetCfgRW(() => cc.SecondaryMin, new PgmSupply16(33));
                SetCfgRW(() => cc.SecondaryMax, new PgmSupply16(34));
                return;
            }
            base.SetConfigRW(c);
        }
    }

    public class CfgCreatorSupplySecPri : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> x = base.GetConfigs();
            x.Add(new SupplyPriSecStatus());
            return x;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(SupplyPriSecStatus)))
            {
                SupplyPriSecStatus cc = (SupplyPriSecStatus)c;
                cc.SetReadCache(false);

                // These offsets mirror CfgCreatorSupplyPriSec: primary takes 0 to 2 and secondary
                // 16 to 18.
                SetCfgRW(() => cc.PrimaryAvg, new PgmSupply(0));
                SetCfgRW(() => cc.PrimaryMin, new PgmSupply(1));
                SetCfgRW(() => cc.PrimaryMax, new PgmSupply(2));
                SetCfgRW(() => cc.SecondaryAvg, new PgmSupply(16));
                SetCfgRW(() => cc.SecondaryMin, new PgmSupply(17));
                SetCfgRW(() => cc.SecondaryMax, new PgmSupply(18));
                return;
            }
            base.SetConfigRW(c);
        }
    }

    public class CfgCreatorSupplySNMP : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> x = base.GetConfigs();
            // This table holds just primary and secondary values, without the average, minimum and
            // maximum of the other supply tables.
            x.Add(new SupplyPriSecSimpleStatus());
            return x;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(SupplyPriSecSimpleStatus)))
            {
                SupplyPriSecSimpleStatus cc = (SupplyPriSecSimpleStatus)c;
                cc.SetReadCache(false);

                // Primary and secondary reuse Supply numbers 1 and 4, the same numbers as the
                // first two channels in CfgCreatorSupplyCurrent.
                SetCfgRW(() => cc.Primary, new Supply(1));
                SetCfgRW(() => cc.Secondary, new Supply(4));
                return;
            }
            base.SetConfigRW(c);
        }
    }
}

/*
 * Defines three creators for the per-port trap table. CfgCreatorTrapPort and CfgCreatorTrapPort16
 * both add a PortTrapTableConfig and bind the same five properties to first arguments 16 to 20,
 * through PgmTrap and PgmTrap16 respectively. CfgCreatorTrapPort16V40 adds a
 * PortTrapTableConfigV50 instead. It binds Link and the two limits with the same numbers, and
 * replaces the two total properties with four over- and under-limit flags on 21 to 24. All three
 * set Index and TrapName from their constructor before binding.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorTrapPort : CfgCreator
    {
        public int MyIdx;
        public string MyName;

        public CfgCreatorTrapPort(int idx, string n)
        {
            MyIdx = idx;
            MyName = n;
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> res = base.GetConfigs();
            res.Add(new PortTrapTableConfig());
            return res;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // Exact type match: any other config type, including PortTrapTableConfigV50 unless it
            // is this very type, is sent to CfgCreator.
            if (c.GetType().Equals(typeof(PortTrapTableConfig)))
            {
                PortTrapTableConfig cc = (PortTrapTableConfig)c;
                cc.Index = MyIdx;
                cc.TrapName = MyName;
                // Each property has its own first argument, from Link at 16 to TotalEgressLimit at
                // 20. The two classes below repeat these numbers rather than sharing them.
                SetCfgRW(() => cc.Link, new PgmTrap(16, MyIdx));
                SetCfgRW(() => cc.TotalIngress, new PgmTrap(17, MyIdx));
                SetCfgRW(() => cc.TotalEgress, new PgmTrap(18, MyIdx));
                SetCfgRW(() => cc.TotalIngressLimit, new PgmTrap(19, MyIdx));
                SetCfgRW(() => cc.TotalEgressLimit, new PgmTrap(20, MyIdx));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
    /// <summary>
    /// Differs from CfgCreatorTrapPort only in binding through PgmTrap16; the config type and the
    /// numbers 16 to 20 are the same.
    /// </summary>
    public class CfgCreatorTrapPort16 : CfgCreator
    {
        public int MyIdx;
        public string MyName;

        public CfgCreatorTrapPort16(int idx, string n)
        {
            MyIdx = idx;
            MyName = n;
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> res = base.GetConfigs();
            res.Add(new PortTrapTableConfig());
            return res;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // Only an exact PortTrapTableConfig is handled; anything else goes to CfgCreator.
            if (c.GetType().Equals(typeof(PortTrapTableConfig)))
            {
                PortTrapTableConfig cc = (PortTrapTableConfig)c;
                cc.Index = MyIdx;
                cc.TrapName = MyName;
                SetCfgRW(() => cc.Link, new PgmTrap16(16, MyIdx));
                SetCfgRW(() => cc.TotalIngress, new PgmTrap16(17, MyIdx));
                SetCfgRW(() => cc.TotalEgress, new PgmTrap16(18, MyIdx));
                SetCfgRW(() => cc.TotalIngressLimit, new PgmTrap16(19, MyIdx));
                SetCfgRW(() => cc.TotalEgressLimit, new PgmTrap16(20, MyIdx));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
    /// <summary>
    /// This creator builds and matches PortTrapTableConfigV50 despite its own V40 suffix, so a
    /// PortTrapTableConfig passed to its SetConfigRW goes to CfgCreator.
    /// </summary>
    public class CfgCreatorTrapPort16V40 : CfgCreator
    {
        public int MyIdx;
        public string MyName;

        public CfgCreatorTrapPort16V40(int idx, string n)
        {
            MyIdx = idx;
            MyName = n;
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> res = base.GetConfigs();
            res.Add(new PortTrapTableConfigV50());
            return res;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortTrapTableConfigV50)))
            {
                PortTrapTableConfigV50 cc = (PortTrapTableConfigV50)c;
                cc.Index = MyIdx;
                cc.TrapName = MyName;
                SetCfgRW(() => cc.Link, new PgmTrap16(16, MyIdx));
                // Numbers 21 to 24 cover the over- and under-limit flags for ingress and egress.
                // Numbers 17 and 18, used by the other two classes for TotalIngress and
                // TotalEgress, are not bound here.
                SetCfgRW(() => cc.TotalIngressOverLimit, new PgmTrap16(21, MyIdx));
                SetCfgRW(() => cc.TotalIngressUnderLimit, new PgmTrap16(22, MyIdx));
                SetCfgRW(() => cc.TotalEgressOverLimit, new PgmTrap16(23, MyIdx));
                SetCfgRW(() => cc.TotalEgressUnderLimit, new PgmTrap16(24, MyIdx));

                // The limit values keep 19 and 20, as in the other two port creators.
                SetCfgRW(() => cc.TotalIngressLimit, new PgmTrap16(19, MyIdx));
                SetCfgRW(() => cc.TotalEgressLimit, new PgmTrap16(20, MyIdx));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}

/*
 * Creates port-mirroring config objects for several switch firmware variants and binds their
 * ingress, egress and, where present, CPU mirroring properties to register accessors. Each class
 * adds one mirroring config to the base list in GetConfigs. SetConfigRW fills that config in only
 * when the object's runtime type exactly matches it, and passes any other object to the base
 * class. Classes that share a config type, such as MirroringV02Config, differ only in the
 * accessors bound to it, so the same config can be read and written through different register
 * layouts.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    //----------------------------------------------------------------------------------
    /// <summary>
    /// Configuration for FWX103del6S-V02
    /// </summary>
    public class CfgCreatorMirroring10SV02 : CfgCreator
    {
        private int CpuPortIdx;

        public CfgCreatorMirroring10SV02(int cpuPortIdx)
        {
            CpuPortIdx = cpuPortIdx;
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> configs = base.GetConfigs();
            configs.Add(new MirroringV02Config());
            return configs;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // With this exact type check, a subclass of MirroringV02Config would be passed to the
            // base class.
            if (c.GetType().Equals(typeof(MirroringV02Config)))
            {
                MirroringV02Config cc = (MirroringV02Config)c;

                //New firmware with Register Metadata Mapping
                SetCfgRW(() => cc.IngressPort, new PgmMirror107(0, 2));
                SetCfgRW(() => cc.EgressPort, new PgmMirror107(0, 3));
                // The CPU mirroring fields use PgmMirrorCpu107 with arguments 1 and 2, while
                // ingress and egress use PgmMirror107 with 0 and a second argument of 2 or 3.
                SetCfgRW(() => cc.CpuIngress, new PgmMirrorCpu107(1));
                SetCfgRW(() => cc.CpuEgress, new PgmMirrorCpu107(2));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
    //----------------------------------------------------------------------------------
    /// <summary>
    /// Configuration for FWX103del6S-V02
    /// </summary>
    public class CfgCreatorMirroring10SV02withoutCPU : CfgCreator
    {
        public CfgCreatorMirroring10SV02withoutCPU()
        {
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> configs = base.GetConfigs();
            // Only ingress and egress are bound for this config type; no CPU mirroring accessors
            // are set.
            configs.Add(new MirroringV02_withoutCPUConfig());
            return configs;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(MirroringV02_withoutCPUConfig)))
            {
                MirroringV02_withoutCPUConfig cc = (MirroringV02_withoutCPUConfig)c;
               
                //New firmware with Register Metadata Mapping
                SetCfgRW(() => cc.IngressPort, new PgmMirror107(0, 2));
                SetCfgRW(() => cc.EgressPort, new PgmMirror107(0, 3));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
    //----------------------------------------------------------------------------------
    /// <summary>
    /// Configuration for FWX103del6S-V02
    /// </summary>
    public class CfgCreatorMirroring6SV02 : CfgCreator
    {
        private int CpuPortIdx;
        private int CpuPortSlot;
        private string[] PortNames;
        private int[] PortRemap;

        /// <summary>
        /// Empty arrays are used rather than null, so this constructor always gives the config's
        /// PortNames and PortRemap an array.
        /// </summary>
        public CfgCreatorMirroring6SV02(int cpuPortIdx, int cpuPortSlot)
        {
            CpuPortIdx = cpuPortIdx;
            CpuPortSlot = cpuPortSlot;
            PortNames = new string[] { };
            PortRemap = new int[] { };
        }

        /// <summary>
        /// The arrays are stored by reference and handed to the config the same way, so a caller's
        /// later changes to them are visible there.
        /// </summary>
        public CfgCreatorMirroring6SV02(int cpuPortIdx, int cpuPortSlot, string[] portNames, int[] portRemap)
        {
            CpuPortIdx = cpuPortIdx;
            CpuPortSlot = cpuPortSlot;
            PortNames = portNames;
            PortRemap = portRemap;
        }

        public override List<BaseConfig> GetConfigs()
        {
            // This is the same config type that CfgCreatorMirroringV02 creates, so the choice of
            // creator decides which accessors get bound to it.
            List<BaseConfig> configs = base.GetConfigs();
            configs.Add(new MirroringV02Config());
            return configs;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(MirroringV02Config)))
            {
                MirroringV02Config cc = (MirroringV02Config)c;
                // PgmMirror6S takes one argument, 1 to 4, one per mirroring property.
                SetCfgRW(() => cc.IngressPort, new PgmMirror6S(1));
                SetCfgRW(() => cc.EgressPort, new PgmMirror6S(2));
                SetCfgRW(() => cc.CpuIngress, new PgmMirror6S(3));
                SetCfgRW(() => cc.CpuEgress, new PgmMirror6S(4));
                cc.PortNames = PortNames;
                cc.PortRemap = PortRemap;
                // This sets 0xFF as the config's empty value for port controls; the V03 configs
                // receive their empty value through the constructor instead.
                cc.PortValueControlEmptyValue = 0xFF;
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
    //----------------------------------------------------------------------------------
    /// <summary>
    /// Configuration for FWX103del6S-V02
    /// </summary>
    public class CfgCreatorMirroringUniV01 : CfgCreator
    {
        private const int CpuPortIdx = 0;

        public CfgCreatorMirroringUniV01()
        {
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> configs = base.GetConfigs();
            configs.Add(new MirroringV03Config(0xff)); //2 bytes, 255 epmty port value
            return configs;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(MirroringV03Config)))
            {
                MirroringV03Config cc = (MirroringV03Config)c;
                SetCfgRW(() => cc.IngressPort, new PgmMirrorUni(1));
                SetCfgRW(() => cc.EgressPort, new PgmMirrorUni(2));
                // The CPU fields use PgmRegUniSwitchPort(0, 8, 4) and PgmRegUniSwitchPort(0, 8,
                // 5), differing only in the last argument, the same pattern the V02 and V03
                // creators use with PgmRegSwitch.
                SetCfgRW(() => cc.CpuIngress, new PgmRegUniSwitchPort(0, 8, 4));
                SetCfgRW(() => cc.CpuEgress, new PgmRegUniSwitchPort(0, 8, 5));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
    //----------------------------------------------------------------------------------
    /// <summary>
    /// Configuration for for FWX103del6S-V01, FWX205del2e-V01 => old FW version
    /// </summary>
    public class CfgCreatorMirroringV01 : CfgCreator
    {
        /// <summary>
        /// This class has no constructor arguments and no CPU port index, and binds only ingress
        /// and egress.
        /// </summary>
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> configs = base.GetConfigs();
            configs.Add(new MirroringV01Config());
            return configs;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(MirroringV01Config)))
            {
                MirroringV01Config cc = (MirroringV01Config)c;
                // Ingress and egress share the first two arguments, 27 and 26, and differ only in
                // the last two: 15 and 12 versus 11 and 8.
                SetCfgRW(() => cc.IngressPort, new PgmRegSwitch(27, 26, 15, 12));
                SetCfgRW(() => cc.EgressPort, new PgmRegSwitch(27, 26, 11, 8));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
    //----------------------------------------------------------------------------------
    /// <summary>
    /// Configuration for FWX103del6S-V02, FWX205del2e-V02, FWXb211del6S, FWX205el2SV02
    /// </summary>
    public class CfgCreatorMirroringV02 : CfgCreator
    {
        private int CpuPortIdx;

        public CfgCreatorMirroringV02(int cpuPortIdx)
        {
            CpuPortIdx = cpuPortIdx;
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> configs = base.GetConfigs();
            configs.Add(new MirroringV02Config());
            return configs;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(MirroringV02Config)))
            {
                MirroringV02Config cc = (MirroringV02Config)c;
                // Ingress and egress use the same PgmRegSwitch arguments as
                // CfgCreatorMirroringV01.
                SetCfgRW(() => cc.IngressPort, new PgmRegSwitch(27, 26, 15, 12));
                SetCfgRW(() => cc.EgressPort, new PgmRegSwitch(27, 26, 11, 8));
                // The first argument is offset from the CPU port index: a cpuPortIdx of 2 gives
                // PgmRegSwitch(18, 8, 4) here and PgmRegSwitch(18, 8, 5) for CpuEgress.
                SetCfgRW(() => cc.CpuIngress, new PgmRegSwitch(16 + CpuPortIdx, 8, 4));
                SetCfgRW(() => cc.CpuEgress, new PgmRegSwitch(16 + CpuPortIdx, 8, 5));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
    //----------------------------------------------------------------------------------
    /// <summary>
    /// Configuration Creator for Mirroring V03 (FWX211dell e-V01) switch ports indexed from 0
    /// </summary>
    public class CfgCreatorMirroringV03 : CfgCreator
    {
        private int CpuPortIdx;

        public CfgCreatorMirroringV03(int cpuPortIdx)
        {
            CpuPortIdx = cpuPortIdx;
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> configs = base.GetConfigs();
            // This passes 31 to the config constructor, where CfgCreatorMirroringUniV01 passes
            // 0xff.
            configs.Add(new MirroringV03Config(31));
            return configs;
        }
        //---------------------
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(MirroringV03Config)))
            {
                MirroringV03Config cc = (MirroringV03Config)c;

                // Unlike V02, ingress and egress use different first two arguments (47, 48 versus
                // 28, 5) with the same last two, 4 and 0.
                SetCfgRW(() => cc.IngressPort, new PgmRegSwitch(47, 48, 4,0));
                SetCfgRW(() => cc.EgressPort, new PgmRegSwitch(28, 5, 4, 0));
                // These are the same CPU bindings as CfgCreatorMirroringV02; a cpuPortIdx of 0
                // gives a first argument of 16.
                SetCfgRW(() => cc.CpuIngress, new PgmRegSwitch(16 + CpuPortIdx, 8, 4));
                SetCfgRW(() => cc.CpuEgress, new PgmRegSwitch(16 + CpuPortIdx, 8, 5));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
    //----------------------------------------------------------------
}

/*
 * Defines config creators for several bus and serial interfaces. Each one appends its own config
 * objects to the list from base.GetConfigs() and then binds their properties to Pgm accessors in
 * SetConfigRW. Creators derived from CfgCreatorIndex take an index in the constructor, copy it
 * onto the config's Index and pass it to every accessor, so each accessor carries the same index
 * as the config it serves. SetConfigRW compares exact runtime types; a matched config is bound and
 * not passed on, and any other type goes to the base creator.
 */
using DeviceGenerator;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorBusBbV22 : CfgCreatorIndex
    {
        public CfgCreatorBusBbV22(int idx) : base(idx) { }

        public override List<BaseConfig> GetConfigs()
        {
            // Appends to the base list rather than replacing it, so configs produced by
            // CfgCreatorIndex stay in the result.
            List<BaseConfig> configs = base.GetConfigs();
            BusSwitchEV22Config busSwitchEV22Config = new BusSwitchEV22Config();
            // Index holds the constructor's idx, the same value later passed to every accessor in
            // SetConfigRW.
            busSwitchEV22Config.Index = Idx;
            configs.Add(busSwitchEV22Config);
            return configs;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(BusSwitchEV22Config)))
            {
                BusSwitchEV22Config config = (BusSwitchEV22Config)c;
                SetCfgRW(() => config.Mode, new PgmBusBb(Idx, 0));
                // DevExpcMap is the one property bound through PgmEthBb; the others use PgmBusBb
                // with second arguments 0, 1 and 2.
                SetCfgRW(() => config.DevExpcMap, new PgmEthBb(Idx, 1));
                SetCfgRW(() => config.Speed, new PgmBusBb(Idx, 1));
                SetCfgRW(() => config.DataBits, new PgmBusBb(Idx, 2));
                // The return keeps base.SetConfigRW from seeing a config bound here.
                return;
            }
            base.SetConfigRW(c);
        }
    }

    /// <summary>
    /// Declared without an access modifier, so it is internal and usable only inside this assembly;
    /// unlike the indexed creators it takes no index.
    /// </summary>
    class CfgCreatorBusEipi : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            // Adds four configs after the base ones; SetConfigRW below has one branch for each.
            List<BaseConfig> configs = base.GetConfigs();
            configs.Add(new BusEipiConfig());
            configs.Add(new EipiLampConfig());
            configs.Add(new EipiIoExpanderConfig());
            configs.Add(new EipiIecBasicConfig());
            return configs;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // Uses an if/else-if chain instead of early returns: only the final else reaches
            // base.SetConfigRW, so each of the four types is bound here and nowhere else.
            if (c.GetType().Equals(typeof(BusEipiConfig)))
            {
                BusEipiConfig config = (BusEipiConfig)c;
                SetCfgRW(() => config.Speed, new PgmBusEipi(1));
                SetCfgRW(() => config.DataBits, new PgmBusEipi(2));
                SetCfgRW(() => config.StopBits, new PgmBusEipi(3));
            }
            else if (c.GetType().Equals(typeof(EipiLampConfig)))
            {
                EipiLampConfig config = (EipiLampConfig)c;
                SetCfgRW(() => config.StartTestTime, new PgmBusEipi(17));
                SetCfgRW(() => config.TestLength, new PgmBusEipi(18));
            }
            else if (c.GetType().Equals(typeof(EipiIoExpanderConfig)))
            {
                EipiIoExpanderConfig config = (EipiIoExpanderConfig)c;
                // PgmBusEipi arguments are grouped per config: 1 to 3 for the bus, 17 and 18 for
                // the lamp, 33 to 40 for the I/O expander.
                SetCfgRW(() => config.Enabled, new PgmBusEipi(33));
                SetCfgRW(() => config.Address, new PgmBusEipi(34));
                SetCfgRW(() => config.TotalInputs, new PgmBusEipi(35));
                SetCfgRW(() => config.TotalOutputs, new PgmBusEipi(36));
                SetCfgRW(() => config.TimeRead, new PgmBusEipi(37));
                SetCfgRW(() => config.TimeSave, new PgmBusEipi(38));
                SetCfgRW(() => config.InputNegation, new PgmBusEipi(39));
                SetCfgRW(() => config.OutputNegation, new PgmBusEipi(40));
            }
            else if (c.GetType().Equals(typeof(EipiIecBasicConfig)))
            {
                EipiIecBasicConfig config = (EipiIecBasicConfig)c;
                // The IEC config uses its own accessor class, PgmEipiIec, so its arguments 1 to 4
                // go to a different class than PgmBusEipi's 1 to 3.
                SetCfgRW(() => config.Enabled, new PgmEipiIec(1));
                SetCfgRW(() => config.AreaNumber, new PgmEipiIec(2));
                SetCfgRW(() => config.ComponentNumber, new PgmEipiIec(3));
                SetCfgRW(() => config.TimeResend, new PgmEipiIec(4));
                // The six partners take consecutive arguments, so Partner1 maps to 81 and Partner6
                // to 86.
                SetCfgRW(() => config.Partner1, new PgmEipiIec(81));
                SetCfgRW(() => config.Partner2, new PgmEipiIec(82));
                SetCfgRW(() => config.Partner3, new PgmEipiIec(83));
                SetCfgRW(() => config.Partner4, new PgmEipiIec(84));
                SetCfgRW(() => config.Partner5, new PgmEipiIec(85));
                SetCfgRW(() => config.Partner6, new PgmEipiIec(86));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }

    /// <summary>
    /// No index: both configs are bound through PgmBusEva alone.
    /// </summary>
    public class CfgCreatorBusEva : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> configs = base.GetConfigs();
            configs.Add(new BusEvaConfig());
            configs.Add(new EthernetEvaConfig());
            return configs;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(BusEvaConfig)))
            {
                BusEvaConfig config = (BusEvaConfig)c;
                SetCfgRW(() => config.Speed, new PgmBusEva(0));
                SetCfgRW(() => config.DataBits, new PgmBusEva(1));
                SetCfgRW(() => config.StopBits, new PgmBusEva(2));
            }
            else if (c.GetType().Equals(typeof(EthernetEvaConfig)))
            {
                EthernetEvaConfig config = (EthernetEvaConfig)c;
                // TxAddr and RxAddr continue the PgmBusEva numbering at 4 and 5, after the bus
                // settings' 0 to 2.
                SetCfgRW(() => config.TxAddr, new PgmBusEva(4));
                SetCfgRW(() => config.RxAddr, new PgmBusEva(5));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }

    public class CfgCreatorBusObretoD3V14 : CfgCreatorIndex
    {
        public CfgCreatorBusObretoD3V14(int idx) : base(idx) { }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> configs = base.GetConfigs();
            BusObretoD3V14Config busObretoD3Ethernet = new BusObretoD3V14Config();
            busObretoD3Ethernet.Index = Idx;
            configs.Add(busObretoD3Ethernet);
            return configs;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(BusObretoD3V14Config)))
            {
                BusObretoD3V14Config config = (BusObretoD3V14Config)c;
                // PgmBusSNMP receives the property's type; for plain int properties a number
                // follows the type, here 3 for DataBits, before Idx.
                SetCfgRW(() => config.Mode, new PgmBusSNMP(typeof(BusModeLan232MiniV26), Idx));
                SetCfgRW(() => config.Speed, new PgmBusSNMP(typeof(BusSpeed57k6), Idx));
                SetCfgRW(() => config.DataBits, new PgmBusSNMP(typeof(int), 3, Idx));
                return;
            }
            base.SetConfigRW(c);
        }
    }

    public class CfgCreatorBusObretoD3V17 : CfgCreatorIndex
    {
        public CfgCreatorBusObretoD3V17(int idx) : base(idx) { }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> configs = base.GetConfigs();
            BusObretoD3V17Config busObretoD3Ethernet = new BusObretoD3V17Config();
            busObretoD3Ethernet.Index = Idx;
            configs.Add(busObretoD3Ethernet);
            return configs;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(BusObretoD3V17Config)))
            {
                BusObretoD3V17Config config = (BusObretoD3V17Config)c;
                // Follows the D3 V14 pattern with more properties: each enum-typed property passes
                // only its type and Idx, while ManualSpeed, DataBits and CheckTimeout pass
                // typeof(int) with 11, 3 and 6.
                SetCfgRW(() => config.Mode, new PgmBusSNMP(typeof(BusModeObreto232V17), Idx));
                SetCfgRW(() => config.Speed, new PgmBusSNMP(typeof(BusSpeed57k6), Idx));
                SetCfgRW(() => config.ManualSpeed, new PgmBusSNMP(typeof(int), 11, Idx));
                SetCfgRW(() => config.DataBits, new PgmBusSNMP(typeof(int), 3, Idx));
                SetCfgRW(() => config.Parity, new PgmBusSNMP(typeof(BusParity), Idx));
                SetCfgRW(() => config.StopBits, new PgmBusSNMP(typeof(BusStopBits), Idx));
                SetCfgRW(() => config.CheckTimeout, new PgmBusSNMP(typeof(int), 6, Idx));
                return;
            }
            base.SetConfigRW(c);
        }
    }

    public class CfgCreatorBusObretoV14 : CfgCreatorIndex
    {
        public CfgCreatorBusObretoV14(int idx) : base(idx) { }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> configs = base.GetConfigs();
            BusObretoV14Config busObretoEthernet = new BusObretoV14Config();
            busObretoEthernet.Index = Idx;
            configs.Add(busObretoEthernet);
            return configs;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(BusObretoV14Config)))
            {
                BusObretoV14Config config = (BusObretoV14Config)c;
                // These bindings equal CfgCreatorBusObretoD3V17's, except that Mode uses
                // BusModeObretoV14.
                SetCfgRW(() => config.Mode, new PgmBusSNMP(typeof(BusModeObretoV14), Idx));
                SetCfgRW(() => config.Speed, new PgmBusSNMP(typeof(BusSpeed57k6), Idx));
                SetCfgRW(() => config.ManualSpeed, new PgmBusSNMP(typeof(int), 11, Idx));
                SetCfgRW(() => config.DataBits, new PgmBusSNMP(typeof(int), 3, Idx));
                SetCfgRW(() => config.Parity, new PgmBusSNMP(typeof(BusParity), Idx));
                SetCfgRW(() => config.StopBits, new PgmBusSNMP(typeof(BusStopBits), Idx));
                SetCfgRW(() => config.CheckTimeout, new PgmBusSNMP(typeof(int), 6, Idx));
                return;
            }
            base.SetConfigRW(c);
        }
    }

    /// <summary>
    /// Single-instance creator with no index; every accessor receives the same trailing argument,
    /// 74.
    /// </summary>
    public class CfgCreatorBusLan485V20 : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> configs = base.GetConfigs();
            configs.Add(new BusLan485V20Config());
            return configs;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(BusLan485V20Config)))
            {
                BusLan485V20Config config = (BusLan485V20Config)c;
                // Mode, DevExpcMap and Speed all use PgmGlobal20 with 74 and differ only by the
                // type argument; DataBits uses PgmGlobal, whose number 5 comes before the type.
                SetCfgRW(() => config.Mode, new PgmGlobal20(typeof(BusModeLan485V20), 74));
                SetCfgRW(() => config.DevExpcMap, new PgmGlobal20(typeof(BusDevExpcMap), 74));
                SetCfgRW(() => config.Speed, new PgmGlobal20(typeof(BusSpeed57k6), 74));
                SetCfgRW(() => config.DataBits, new PgmGlobal(5, typeof(int), 74));
                return;
            }
            base.SetConfigRW(c);
        }
    }
}

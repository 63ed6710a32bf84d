/*
 * Picks the one temperature-status config class that fits a board's mix of sensor and fan flags,
 * then binds each field of that class to a data source. GetConfigs reads the two flag sets stored
 * by the constructor and counts the PoE sensors and PoE fans. It returns a one-element list, or
 * throws NotImplementedException when no class fits. SetConfigRW, given such a config, matches its
 * exact runtime type. It then attaches SNMP decimal readers for board and chip temperature,
 * per-port PoE readers for each PoE chip and SNMP enum readers for fan states; unmatched types go
 * to the V60 base.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorTemperatureBoardV72 : CfgCreatorTemperatureBoardV60
    {
        /// <summary>
        /// Bit flags of the temperature sensors present. GetConfigs tests each flag with a bitwise
        /// AND, so any mix of flags can be set at once.
        /// </summary>
        protected TemperatureSensors availableTemperatureSensors;
        /// <summary>
        /// Bit flags of the fans present, tested the same way. Apart from the chip fan, only the
        /// number of PoE fans affects which class is chosen.
        /// </summary>
        protected Fans availableFans;

        /// <summary>
        /// Stores both flag sets for GetConfigs. uSemiChipIndexPerPort goes to the base
        /// constructor, and SetConfigRW later searches it to find the port for each PoE chip.
        /// </summary>
        public CfgCreatorTemperatureBoardV72(
            TemperatureSensors availableTemperatureSensors,
            Fans availableFans,
            int[] uSemiChipIndexPerPort = null) : base(false, uSemiChipIndexPerPort)
        {
            this.availableTemperatureSensors = availableTemperatureSensors;
            this.availableFans = availableFans;
        }
        /// <summary>
        /// Builds a fresh list instead of calling base.GetConfigs(), so the result holds only the
        /// one status config chosen below and never any base configs.
        /// </summary>
        public override List<BaseConfig> GetConfigs()
        {
            var configs = new List<BaseConfig>();

            bool hasChip = (availableTemperatureSensors & TemperatureSensors.Chip) != 0;
            bool hasPoEChip1 = (availableTemperatureSensors & TemperatureSensors.PoE_Chip_1) != 0;
            bool hasPoEChip2 = (availableTemperatureSensors & TemperatureSensors.PoE_Chip_2) != 0;
            bool hasPoEChip3 = (availableTemperatureSensors & TemperatureSensors.PoE_Chip_3) != 0;
            bool hasChipFan = (availableFans & Fans.Chip_Fan) != 0;
            bool hasPoEFan1 = (availableFans & Fans.PoE_Fan_1) != 0;
            bool hasPoEFan2 = (availableFans & Fans.PoE_Fan_2) != 0;
            bool hasPoEFan3 = (availableFans & Fans.PoE_Fan_3) != 0;
            // Only the number of PoE sensors and fans matters, not which ones are set: PoE_Chip_2
            // alone gives poeSensorCount 1 and selects the same class as PoE_Chip_1 alone. Each
            // count lies between 0 and 3.
            int poeSensorCount = (hasPoEChip1 ? 1 : 0) + (hasPoEChip2 ? 1 : 0) + (hasPoEChip3 ? 1 : 0);
            int poeFanCount = (hasPoEFan1 ? 1 : 0) + (hasPoEFan2 ? 1 : 0) + (hasPoEFan3 ? 1 : 0);

            // Very simple version
            if (!hasChip && poeSensorCount == 0)
            {
                // Reached when neither the chip nor any PoE sensor is flagged. Fan flags are
                // ignored here, so the board-only status is returned even when fans are set.
                configs.Add(new TemperatureBoardStatus());
                return configs;
            }
            // USEMI channel versions without chip temperature
            if (!hasChip && poeSensorCount > 0)
            {
                // Without a chip sensor, only one or two PoE sensors have a class, and fans are
                // again ignored. Three sensors fall to the default case and throw.
                switch (poeSensorCount)
                {
                    case 1:
                        configs.Add(new TemperatureBoardStatusUsemi1());
                        break;
                    case 2:
                        configs.Add(new TemperatureBoardStatusUsemi2());
                        break;
                    default:
                        throw new System.NotImplementedException("There is no suitable class. PCB + PoE sensors (>2), no Chip");
                }
                return configs;
            }
            // Chip temperature sensor versions
            if (hasChip && !hasChipFan)
            {
                // Counts 0 to 3 are all covered, so this branch always adds exactly one config.
                // PoE fan flags are ignored because there is no chip fan.
                switch (poeSensorCount)
                {
                    case 0:
                        configs.Add(new TemperatureBoardStatusV02());
                        break;
                    case 1:
                        configs.Add(new TemperatureBoardStatusV02Usemi1());
                        break;
                    case 2:
                        configs.Add(new TemperatureBoardStatusV02Usemi2());
                        break;
                    case 3:
                        configs.Add(new TemperatureBoardStatusV02Usemi3());
                        break;
                }
                return configs;
            }
            // Chip temp sensor and Chip fan versions
            if (hasChip && hasChipFan)
            {
                // With a chip fan, the class depends on both counts. Traced: 0 sensors gives V03
                // whatever the fans; 1 sensor and 0 fans gives the chip-fan-only class; 1 sensor
                // and 2 fans gives PoE1Temp2Fans; equal counts of 1, 2 or 3 give V03Usemi1 to
                // V03Usemi3.
                if (poeSensorCount == 0)
                {
                    configs.Add(new TemperatureBoardStatusV03());
                    return configs;
                }
                if (poeSensorCount == 1 && poeFanCount == 0)
                {
                    configs.Add(new TemperatureBoardStatusV03Usemi1OnlyChipFan());
                    return configs;
                }
                // We can't configure V03 with sensor and fans cccording to sensorCount and fanCount
                if (poeSensorCount == 1 && poeFanCount == 2)
                {
                    configs.Add(new TemperatureBoardStatusV03PoE1Temp2Fans());
                    return configs;
                }
                // # sensors/fans: 1/1, 2/2, 3/3
                else
                if (poeSensorCount == poeFanCount)
                {
                    switch (poeSensorCount)
                    {
                        case 1:
                            configs.Add(new TemperatureBoardStatusV03Usemi1());
                            return configs;
                        case 2:
                            configs.Add(new TemperatureBoardStatusV03Usemi2());
                            return configs;
                        case 3:
                            configs.Add(new TemperatureBoardStatusV03Usemi3());
                            return configs;
                    }

                }
                // Any other pairing ends here, for example 2 sensors with 1 fan, or 1 sensor with
                // 3 fans.
                throw new System.NotImplementedException($"There is no suitable class. V03 with {poeSensorCount} PoE sensors and {poeFanCount} PoE fans");
            }   
            else
                throw new System.NotImplementedException($"There is no suitable class. hasChip={hasChip}, hasChipFan={hasChipFan}, " +
                                                         $"poeSensorCount={poeSensorCount}, poeFanCount={poeFanCount}");
        }
        /// <summary>
        /// Compares exact runtime types with GetType().Equals, so a subclass of any listed status
        /// class does not match its parent's branch and goes to the base instead. Board and chip
        /// readers use the same OIDs and extra arguments in every branch, so changing either
        /// reading means editing each branch that binds it.
        /// </summary>
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(TemperatureBoardStatus)))
            {
                var cc = (TemperatureBoardStatus)c;
                SetCfgRW(() => cc.Board, new PgmSnmpDecimal(".1.3.6.1.4.1.38616.1.2.1.1", 0, 10));
            }
            else
            if (c.GetType().Equals(typeof(TemperatureBoardStatusV02)))
            {
                var cc = (TemperatureBoardStatusV02)c;
                SetCfgRW(() => cc.Board, new PgmSnmpDecimal(".1.3.6.1.4.1.38616.1.2.1.1", 0, 10));
                SetCfgRW(() => cc.Chip, new PgmSnmpDecimal(".1.3.6.1.4.1.38616.1.2.1.3", 0, 10));
            }
            else
            if (c.GetType().Equals(typeof(TemperatureBoardStatusUsemi1)))
            {
                var cc = (TemperatureBoardStatusUsemi1)c;
                SetCfgRW(() => cc.Board, new PgmSnmpDecimal(".1.3.6.1.4.1.38616.1.2.1.1", 0, 10));
                // Array.IndexOf returns the first port whose entry in uSemiChipIndexPerPort equals
                // uSemiChipIndexes[0], or -1 when no port matches. For example, with
                // uSemiChipIndexPerPort {0, 0, 1, 1} and a chip index of 1, the reader is built
                // for port 2.
                SetCfgRW(() => cc.Usemi1, new PgmPortPoeM(Array.IndexOf(uSemiChipIndexPerPort, uSemiChipIndexes[0]), 5)); // port 0 - PScore1.1, port 1 - PScore1.2 ...
            }
            else
            if (c.GetType().Equals(typeof(TemperatureBoardStatusUsemi2)))
            {
                var cc = (TemperatureBoardStatusUsemi2)c;
                SetCfgRW(() => cc.Board, new PgmSnmpDecimal(".1.3.6.1.4.1.38616.1.2.1.1", 0, 10));
                SetCfgRW(() => cc.Usemi1, new PgmPortPoeM(Array.IndexOf(uSemiChipIndexPerPort, uSemiChipIndexes[0]), 5)); // port 0 - PScore1.1, port 1 - PScore1.2 ...
                // Each further PoE field uses the next entry of uSemiChipIndexes, so Usemi2 needs
                // at least two entries and Usemi3 needs three.
                SetCfgRW(() => cc.Usemi2, new PgmPortPoeM(Array.IndexOf(uSemiChipIndexPerPort, uSemiChipIndexes[1]), 5)); // port 0 - PScore2.1, port 1 - PScore2.2 ...

            }
            else
            if (c.GetType().Equals(typeof(TemperatureBoardStatusV02Usemi1)))
            {
                var cc = (TemperatureBoardStatusV02Usemi1)c;
                SetCfgRW(() => cc.Board, new PgmSnmpDecimal(".1.3.6.1.4.1.38616.1.2.1.1", 0, 10));
                SetCfgRW(() => cc.Chip, new PgmSnmpDecimal(".1.3.6.1.4.1.38616.1.2.1.3", 0, 10));
                SetCfgRW(() => cc.Usemi1, new PgmPortPoeM(Array.IndexOf(uSemiChipIndexPerPort, uSemiChipIndexes[0]), 5)); // port 0 - PScore1.1, port 1 - PScore1.2 ...

            }
            else
            if (c.GetType().Equals(typeof(TemperatureBoardStatusV02Usemi2)))
            {
                var cc = (TemperatureBoardStatusV02Usemi2)c;
                SetCfgRW(() => cc.Board, new PgmSnmpDecimal(".1.3.6.1.4.1.38616.1.2.1.1", 0, 10));
                SetCfgRW(() => cc.Chip, new PgmSnmpDecimal(".1.3.6.1.4.1.38616.1.2.1.3", 0, 10));
                SetCfgRW(() => cc.Usemi1, new PgmPortPoeM(Array.IndexOf(uSemiChipIndexPerPort, uSemiChipIndexes[0]), 5)); // port 0 - PScore1.1, port 1 - PScore1.2 ...
                SetCfgRW(() => cc.Usemi2, new PgmPortPoeM(Array.IndexOf(uSemiChipIndexPerPort, uSemiChipIndexes[1]), 5)); // port 0 - PScore2.1, port 1 - PScore2.2 ...
            }
            else
            if (c.GetType().Equals(typeof(TemperatureBoardStatusV02Usemi3)))
            {
                var cc = (TemperatureBoardStatusV02Usemi3)c;
                SetCfgRW(() => cc.Board, new PgmSnmpDecimal(".1.3.6.1.4.1.38616.1.2.1.1", 0, 10));
                SetCfgRW(() => cc.Chip, new PgmSnmpDecimal(".1.3.6.1.4.1.38616.1.2.1.3", 0, 10));
                SetCfgRW(() => cc.Usemi1, new PgmPortPoeM(Array.IndexOf(uSemiChipIndexPerPort, uSemiChipIndexes[0]), 5)); // port 0 - PScore1.1, port 1 - PScore1.2 ...
                SetCfgRW(() => cc.Usemi2, new PgmPortPoeM(Array.IndexOf(uSemiChipIndexPerPort, uSemiChipIndexes[1]), 5)); // port 0 - PScore2.1, port 1 - PScore2.2 ...
                SetCfgRW(() => cc.Usemi3, new PgmPortPoeM(Array.IndexOf(uSemiChipIndexPerPort, uSemiChipIndexes[2]), 5)); // port 0 - PScore3.1, port 1 - PScore3.2 ...
            }
            else
            if (c.GetType().Equals(typeof(TemperatureBoardStatusV03)))
            {
                var cc = (TemperatureBoardStatusV03)c;
                SetCfgRW(() => cc.Board, new PgmSnmpDecimal(".1.3.6.1.4.1.38616.1.2.1.1", 0, 10));
                SetCfgRW(() => cc.Chip, new PgmSnmpDecimal(".1.3.6.1.4.1.38616.1.2.1.3", 0, 10));
                // All fan states share one enum OID and differ only by the index argument: 0 is
                // the chip fan, then 1, 2 and 3 are the PoE fans in order.
                SetCfgRW(() => cc.ChipFanState, new PgmSnmpEnum(".1.3.6.1.4.1.38616.1.2.4.100.1.2", 0, typeof(FanState)));
            }
            else
                if (c.GetType().Equals(typeof(TemperatureBoardStatusV03Usemi1OnlyChipFan)))
            {
                var cc = (TemperatureBoardStatusV03Usemi1OnlyChipFan)c;
                SetCfgRW(() => cc.Board, new PgmSnmpDecimal(".1.3.6.1.4.1.38616.1.2.1.1", 0, 10));
                SetCfgRW(() => cc.Chip, new PgmSnmpDecimal(".1.3.6.1.4.1.38616.1.2.1.3", 0, 10));
                SetCfgRW(() => cc.Usemi1, new PgmPortPoeM(Array.IndexOf(uSemiChipIndexPerPort, uSemiChipIndexes[0]), 5)); // port 0 - PScore1.1, port 1 - PScore1.2 ...
                // Only the chip fan state is bound here, matching the selection case with one PoE
                // sensor and no PoE fans.
                SetCfgRW(() => cc.ChipFanState, new PgmSnmpEnum(".1.3.6.1.4.1.38616.1.2.4.100.1.2", 0, typeof(FanState)));
            }
            else
            if (c.GetType().Equals(typeof(TemperatureBoardStatusV03PoE1Temp2Fans)))
            {
                var cc = (TemperatureBoardStatusV03PoE1Temp2Fans)c;
                SetCfgRW(() => cc.Board, new PgmSnmpDecimal(".1.3.6.1.4.1.38616.1.2.1.1", 0, 10));
                SetCfgRW(() => cc.Chip, new PgmSnmpDecimal(".1.3.6.1.4.1.38616.1.2.1.3", 0, 10));
                SetCfgRW(() => cc.Usemi1, new PgmPortPoeM(Array.IndexOf(uSemiChipIndexPerPort, uSemiChipIndexes[0]), 5)); // port 0 - PScore1.1, port 1 - PScore1.2 ...
                SetCfgRW(() => cc.ChipFanState, new PgmSnmpEnum(".1.3.6.1.4.1.38616.1.2.4.100.1.2", 0, typeof(FanState)));
                // This class has one PoE temperature but two PoE fan states, read at indexes 1 and
                // 2.
                SetCfgRW(() => cc.Usemi1FanState, new PgmSnmpEnum(".1.3.6.1.4.1.38616.1.2.4.100.1.2", 1, typeof(FanState)));
                SetCfgRW(() => cc.Usemi2FanState, new PgmSnmpEnum(".1.3.6.1.4.1.38616.1.2.4.100.1.2", 2, typeof(FanState)));
            }
            else
            if (c.GetType().Equals(typeof(TemperatureBoardStatusV03Usemi1)))
            {
                var cc = (TemperatureBoardStatusV03Usemi1)c;
                SetCfgRW(() => cc.Board, new PgmSnmpDecimal(".1.3.6.1.4.1.38616.1.2.1.1", 0, 10));
                SetCfgRW(() => cc.Chip, new PgmSnmpDecimal(".1.3.6.1.4.1.38616.1.2.1.3", 0, 10));
                SetCfgRW(() => cc.Usemi1, new PgmPortPoeM(Array.IndexOf(uSemiChipIndexPerPort, uSemiChipIndexes[0]), 5)); // port 0 - PScore1.1, port 1 - PScore1.2 ...
                SetCfgRW(() => cc.ChipFanState, new PgmSnmpEnum(".1.3.6.1.4.1.38616.1.2.4.100.1.2", 0, typeof(FanState)));
                SetCfgRW(() => cc.Usemi1FanState, new PgmSnmpEnum(".1.3.6.1.4.1.38616.1.2.4.100.1.2", 1, typeof(FanState)));
            }
            else
            if (c.GetType().Equals(typeof(TemperatureBoardStatusV03Usemi2)))
            {
                var cc = (TemperatureBoardStatusV03Usemi2)c;
                SetCfgRW(() => cc.Board, new PgmSnmpDecimal(".1.3.6.1.4.1.38616.1.2.1.1", 0, 10));
                SetCfgRW(() => cc.Chip, new PgmSnmpDecimal(".1.3.6.1.4.1.38616.1.2.1.3", 0, 10));
                SetCfgRW(() => cc.Usemi1, new PgmPortPoeM(Array.IndexOf(uSemiChipIndexPerPort, uSemiChipIndexes[0]), 5)); // port 0 - PScore1.1, port 1 - PScore1.2 ...
                SetCfgRW(() => cc.Usemi2, new PgmPortPoeM(Array.IndexOf(uSemiChipIndexPerPort, uSemiChipIndexes[1]), 5)); // port 0 - PScore2.1, port 1 - PScore2.2 ...
                SetCfgRW(() => cc.ChipFanState, new PgmSnmpEnum(".1.3.6.1.4.1.38616.1.2.4.100.1.2", 0, typeof(FanState)));
                SetCfgRW(() => cc.Usemi1FanState, new PgmSnmpEnum(".1.3.6.1.4.1.38616.1.2.4.100.1.2", 1, typeof(FanState)));
                SetCfgRW(() => cc.Usemi2FanState, new PgmSnmpEnum(".1.3.6.1.4.1.38616.1.2.4.100.1.2", 2, typeof(FanState)));
            }
            else
            if (c.GetType().Equals(typeof(TemperatureBoardStatusV03Usemi3)))
            {
                var cc = (TemperatureBoardStatusV03Usemi3)c;
                SetCfgRW(() => cc.Board, new PgmSnmpDecimal(".1.3.6.1.4.1.38616.1.2.1.1", 0, 10));
                SetCfgRW(() => cc.Chip, new PgmSnmpDecimal(".1.3.6.1.4.1.38616.1.2.1.3", 0, 10));
                SetCfgRW(() => cc.Usemi1, new PgmPortPoeM(Array.IndexOf(uSemiChipIndexPerPort, uSemiChipIndexes[0]), 5)); // port 0 - PScore1.1, port 1 - PScore1.2 ...
                SetCfgRW(() => cc.Usemi2, new PgmPortPoeM(Array.IndexOf(uSemiChipIndexPerPort, uSemiChipIndexes[1]), 5)); // port 0 - PScore2.1, port 1 - PScore2.2 ...
                SetCfgRW(() => cc.Usemi3, new PgmPortPoeM(Array.IndexOf(uSemiChipIndexPerPort, uSemiChipIndexes[2]), 5)); // port 0 - PScore3.1, port 1 - PScore3.2 ...
                SetCfgRW(() => cc.ChipFanState, new PgmSnmpEnum(".1.3.6.1.4.1.38616.1.2.4.100.1.2", 0, typeof(FanState)));
                SetCfgRW(() => cc.Usemi1FanState, new PgmSnmpEnum(".1.3.6.1.4.1.38616.1.2.4.100.1.2", 1, typeof(FanState)));
                SetCfgRW(() => cc.Usemi2FanState, new PgmSnmpEnum(".1.3.6.1.4.1.38616.1.2.4.100.1.2", 2, typeof(FanState)));
                // Usemi3 reaches the highest fan index used, 3, matching three PoE sensors with
                // three PoE fans.
                SetCfgRW(() => cc.Usemi3FanState, new PgmSnmpEnum(".1.3.6.1.4.1.38616.1.2.4.100.1.2", 3, typeof(FanState)));
            }
            else
                base.SetConfigRW(c);
        }
    }
}

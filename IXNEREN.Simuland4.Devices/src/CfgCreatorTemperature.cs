/*
 * Supplies board temperature tables. Four creators add a TemperatureBoardStatus and differ only in
 * the accessor class bound to its Board property. The V60 creator chooses among several table
 * types from two constructor options. The first is whether to show the chip temperature. The
 * second is a per-port array of chip values, whose distinct entries decide how many Usemi readings
 * are exposed. Its SetConfigRW binds Board and Chip to TemperatureV60 items 1 and 3, and each
 * Usemi reading to PgmPortPoeM item 5 on a port chosen for that chip.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorTemperatureBoard : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> x = base.GetConfigs();
            x.Add(new TemperatureBoardStatus());
            return x;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(TemperatureBoardStatus)))
            {
                TemperatureBoardStatus cc = (TemperatureBoardStatus)c;
                // The four plain creators differ only here, binding PgmTemperature,
                // PgmTemperature16, PgmTemperatureBb22 or PgmTemperatureLan485.
                SetCfgRW(() => cc.Board, new PgmTemperature());
                return;
            }
            base.SetConfigRW(c);
        }
    }

    public class CfgCreatorTemperatureBoard16 : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> x = base.GetConfigs();
            x.Add(new TemperatureBoardStatus());
            return x;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(TemperatureBoardStatus)))
            {
                TemperatureBoardStatus cc = (TemperatureBoardStatus)c;
                SetCfgRW(() => cc.Board, new PgmTemperature16());
                return;
            }
            base.SetConfigRW(c);
        }
    }


    public class CfgCreatorTemperatureBoardBb22 : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> x = base.GetConfigs();
            x.Add(new TemperatureBoardStatus());
            return x;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(TemperatureBoardStatus)))
            {
                TemperatureBoardStatus cc = (TemperatureBoardStatus)c;
                SetCfgRW(() => cc.Board, new PgmTemperatureBb22());
                return;
            }
            base.SetConfigRW(c);
        }
    }

    public class CfgCreatorTemperatureBoardLan485 : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> x = base.GetConfigs();
            x.Add(new TemperatureBoardStatus());
            return x;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(TemperatureBoardStatus)))
            {
                TemperatureBoardStatus cc = (TemperatureBoardStatus)c;
                SetCfgRW(() => cc.Board, new PgmTemperatureLan485());
                return;
            }
            base.SetConfigRW(c);
        }
    }

    public class CfgCreatorTemperatureBoardV60 : CfgCreatorTemperatureBoard
    {
        protected bool showChipTemp = false;
        /// <summary>
        /// This holds the chip value for each port, by port position; when it is null, no Usemi
        /// readings are produced.
        /// </summary>
        protected int[] uSemiChipIndexPerPort;
        /// <summary>
        /// These are the distinct chip values from uSemiChipIndexPerPort. Their count picks the
        /// table type, and their order decides which chip becomes Usemi1, Usemi2 and Usemi3.
        /// </summary>
        protected int[] uSemiChipIndexes;

        public CfgCreatorTemperatureBoardV60(bool showChipTemp = false, int[] uSemiChipIndexPerPort = null)
        {
            this.showChipTemp = showChipTemp;
            this.uSemiChipIndexPerPort = uSemiChipIndexPerPort;

            // Distinct keeps first-seen order, so {4, 4, 7, 7} gives {4, 7}: two chips, with 4 as
            // Usemi1.
            if (this.uSemiChipIndexPerPort != null)
                uSemiChipIndexes = uSemiChipIndexPerPort.Distinct().ToArray();
            else
                uSemiChipIndexes = null;
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> config = new List<BaseConfig>();

            // With no chip array, or an empty one, only the chip flag matters:
            // TemperatureBoardStatusV02 if it is set, else the base TemperatureBoardStatus.
            if ((uSemiChipIndexes != null) && (uSemiChipIndexes.Count() > 0))
            {
                switch (uSemiChipIndexes.Count())
                {
                    case 1:
                        if (showChipTemp)
                            config.Add(new TemperatureBoardStatusV02Usemi1());
                        else
                            config.Add(new TemperatureBoardStatusUsemi1());
                        break;

                    case 2:
                        if (showChipTemp)
                            config.Add(new TemperatureBoardStatusV02Usemi2());
                        else
                            config.Add(new TemperatureBoardStatusUsemi2());
                        break;

                    // Three chips without the chip flag have no dedicated table, so the base list
                    // with TemperatureBoardStatus is returned and no Usemi reading is bound.
                    case 3:
                        if (showChipTemp)
                            config.Add(new TemperatureBoardStatusV02Usemi3());
                        else
                            return base.GetConfigs();
                        break;
                }
            }
            else
            {
                if (showChipTemp)
                    config.Add(new TemperatureBoardStatusV02());
                else
                    return base.GetConfigs();
            }

            return config;
        }

        /// <summary>
        /// Each branch matches an exact table type that GetConfigs can produce. The plain board
        /// table here binds Board to TemperatureV60 instead of the PgmTemperature used by the
        /// parent.
        /// </summary>
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(TemperatureBoardStatus)))
            {
                TemperatureBoardStatus cc = (TemperatureBoardStatus)c;
                SetCfgRW(() => cc.Board, new TemperatureV60(1));
                return;
            }
            else if (c.GetType().Equals(typeof(TemperatureBoardStatusV02)))
            {
                TemperatureBoardStatusV02 cc = (TemperatureBoardStatusV02)c;
                SetCfgRW(() => cc.Board, new TemperatureV60(1));
                // Chip temperature is TemperatureV60 item 3, alongside Board at item 1.
                SetCfgRW(() => cc.Chip, new TemperatureV60(3));
                return;
            }
            else if (c.GetType().Equals(typeof(TemperatureBoardStatusUsemi1)))
            {
                TemperatureBoardStatusUsemi1 cc = (TemperatureBoardStatusUsemi1)c;
                SetCfgRW(() => cc.Board, new TemperatureV60(1));
                // Array.IndexOf finds the first port whose entry equals the chip value, and that
                // port with item 5 stands for the chip. For {4, 4, 7, 7}, chip 4 maps to port 0
                // and chip 7 to port 2.
                SetCfgRW(() => cc.Usemi1, new PgmPortPoeM(Array.IndexOf(uSemiChipIndexPerPort, uSemiChipIndexes[0]), 5));
                return;
            }
            else if (c.GetType().Equals(typeof(TemperatureBoardStatusUsemi2)))
            {
                TemperatureBoardStatusUsemi2 cc = (TemperatureBoardStatusUsemi2)c;
                SetCfgRW(() => cc.Board, new TemperatureV60(1));
                SetCfgRW(() => cc.Usemi1, new PgmPortPoeM(Array.IndexOf(uSemiChipIndexPerPort, uSemiChipIndexes[0]), 5));
                // Usemi2 reads the second distinct chip value, which exists when GetConfigs chose
                // a two-chip table.
                SetCfgRW(() => cc.Usemi2, new PgmPortPoeM(Array.IndexOf(uSemiChipIndexPerPort, uSemiChipIndexes[1]), 5));
                return;
            }
            else if (c.GetType().Equals(typeof(TemperatureBoardStatusV02Usemi1)))
            {
                TemperatureBoardStatusV02Usemi1 cc = (TemperatureBoardStatusV02Usemi1)c;
                SetCfgRW(() => cc.Board, new TemperatureV60(1));
                SetCfgRW(() => cc.Chip, new TemperatureV60(3));
                SetCfgRW(() => cc.Usemi1, new PgmPortPoeM(Array.IndexOf(uSemiChipIndexPerPort, uSemiChipIndexes[0]), 5));
                return;
            }
            else if (c.GetType().Equals(typeof(TemperatureBoardStatusV02Usemi2)))
            {
                TemperatureBoardStatusV02Usemi2 cc = (TemperatureBoardStatusV02Usemi2)c;
                SetCfgRW(() => cc.Board, new TemperatureV60(1));
                SetCfgRW(() => cc.Chip, new TemperatureV60(3));
                SetCfgRW(() => cc.Usemi1, new PgmPortPoeM(Array.IndexOf(uSemiChipIndexPerPort, uSemiChipIndexes[0]), 5));
                SetCfgRW(() => cc.Usemi2, new PgmPortPoeM(Array.IndexOf(uSemiChipIndexPerPort, uSemiChipIndexes[1]), 5));
                return;
            }
            else if (c.GetType().Equals(typeof(TemperatureBoardStatusV02Usemi3)))
            {
                TemperatureBoardStatusV02Usemi3 cc = (TemperatureBoardStatusV02Usemi3)c;
                SetCfgRW(() => cc.Board, new TemperatureV60(1));
                SetCfgRW(() => cc.Chip, new TemperatureV60(3));
                SetCfgRW(() => cc.Usemi1, new PgmPortPoeM(Array.IndexOf(uSemiChipIndexPerPort, uSemiChipIndexes[0]), 5));
                SetCfgRW(() => cc.Usemi2, new PgmPortPoeM(Array.IndexOf(uSemiChipIndexPerPort, uSemiChipIndexes[1]), 5));
                // Usemi3 uses the third distinct chip value, so the per-port array must hold at
                // least three distinct values for this table.
                SetCfgRW(() => cc.Usemi3, new PgmPortPoeM(Array.IndexOf(uSemiChipIndexPerPort, uSemiChipIndexes[2]), 5));
                return;
            }
            // Any other type goes to CfgCreatorTemperatureBoard, whose TemperatureBoardStatus
            // branch is not reached from here because that type is handled above.
            base.SetConfigRW(c);
        }
    }
}

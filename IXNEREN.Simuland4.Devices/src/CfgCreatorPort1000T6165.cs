
/*
 * Decides, for each port of a 10/100/1000 copper device and for each of several variants, which
 * status, control, rate and statistics objects the port gets, and binds each of their properties
 * to the place it is read from or written to. The New* factory methods pick the object type.
 * SetConfigRW then receives that object, matches its exact runtime type and calls SetCfgRW once
 * per property, with a Pgm accessor built from PortIndex. Each class tests its own types first and
 * hands anything else to base.SetConfigRW, so a type handled in a subclass shadows the base
 * handling. Bindings move from PHY register accessors in the base class to SNMP accessors in the
 * v05x classes, while Jumbo stays on a register accessor.
 */
namespace IXNEREN.Simuland4.Devices
{
    #region Device 6165 ビルドイン(10/100/1000M Mb/s RJ45)

    /// <summary>
    /// Port10_100_1000_RJ45用 ConfigPgmCreatorV064 クラス（6097に仕様を合わせる場合をこちらにまとめ、必要に応じて派生クラスをつくる想定）
    /// </summary>
    public class CfgCreatorPort1000T6165 : CfgCreatorPort6097
    {
        /// <summary>
        /// Chooses between the plain and jumbo control object in NewControl, and
        /// CfgCreatorPort1000T6165v058 also reads it. It stays false when the two-argument
        /// constructor is used.
        /// </summary>
        protected bool JumboEnabled = false;

        /// <summary>
        /// CfgCreatorPort1000T6165：コンストラクタ0。
        /// </summary>
        /// <param name="idx">ポートインデックス</param>
        public CfgCreatorPort1000T6165(int idx, int[] remap)
            : base(idx, remap)
        {
        }
        /// <summary>
        /// CfgCreatorPort1000T6165：コンストラクタ。
        /// </summary>
        /// <param name="idx">ポートインデックス</param>
        public CfgCreatorPort1000T6165(int idx, int[] remap, bool jumboEna)
            : base(idx, remap)
        {
            JumboEnabled = jumboEna;
        }

        /// <summary>
        /// ポートステータス情報を生成する関数
        /// </summary>
        /// <returns>ポートステータス情報</returns>
        protected override PortBaseStatus NewStatus()
        {
            // Status objects from this class are PortStatus1000T, which is the exact type the
            // first branch of SetConfigRW tests for.
            return new PortStatus1000T();
        }

        /// <summary>
        /// ポートControl設定情報を生成する関数
        /// </summary>
        /// <returns>ポートControl設定情報</returns>
        protected override PortControlBaseConfig NewControl()
        {
            // When true, the control object is PortControl1000TJumboConfig, whose SetConfigRW
            // branch adds a Jumbo binding. Otherwise it is PortControl1000TConfig, which is bound
            // without one.
            if (JumboEnabled)
            {
                return new PortControl1000TJumboConfig();
            }
            else
            {
                return new PortControl1000TConfig();
            }
        }
        /// <summary>
        /// ポートRateIn設定情報を生成する関数
        /// </summary>
        /// <returns>ポートRateIn設定情報</returns>
        protected override PortRateInBaseConfig NewRateIn()
        {
            // Rate objects are the 6097 types. No branch in SetConfigRW here tests for them, so
            // they go to base.SetConfigRW.
            return new PortRateIn6097Config();
        }

        /// <summary>
        /// ポートRateOut設定情報を生成する関数
        /// </summary>
        /// <returns>ポートRateOut設定情報</returns>
        protected override PortRateOutBaseConfig NewRateOut()
        {
            return new PortRateOut6097Config();
        }

        /// <summary>
        /// 設定情報(R/W)のプログラム情報を更新する
        /// </summary>
        /// <param name="c">設定情報</param>
        protected override void SetConfigRW(BaseConfig c)
        {
            //--------------------------------------------------------------------
            //ポートステータス情報
            if (c.GetType().Equals(typeof(PortStatus1000T)))
            {
                PortStatus1000T csc = (PortStatus1000T)c;
                // Read caching is turned off for status values before binding. The control
                // branches below do not make this call.
                csc.SetReadCache(false);
                // Each PgmRegPhy gets the port's offset from GetPortOffset(PortIndex), then a
                // register and a bit. For example, Link is register 1 bit 2 and AnDone is register
                // 1 bit 5.
                SetCfgRW(() => csc.Link, new PgmRegPhy(GetPortOffset(PortIndex), 1, 2));  // v054
                SetCfgRW(() => csc.AnDone, new PgmRegPhy(GetPortOffset(PortIndex), 1, 5));  // v054
                SetCfgRW(() => csc.Mdi, new PgmRegPhy(GetPortOffset(PortIndex), 17, 6));  // v054
                // Speed is not bound as a single register bit. It uses a dedicated accessor type
                // that takes only the port offset.
                SetCfgRW(() => csc.Speed, new PgmRegPhyStatus1000TSpeed(GetPortOffset(PortIndex)));  // v054
            }

            //ポートControl設定情報
            else if (c.GetType().Equals(typeof(PortControl1000TConfig)))
            {
                // GetType().Equals is an exact match, so an object whose class derives from
                // PortControl1000TConfig would skip this branch and fall to base.SetConfigRW.
                PortControl1000TConfig csc = (PortControl1000TConfig)c;
                // AutoMdi and ForcedMdi sit in register 16 at bits 6 and 5. AutoNeg and PowerDown
                // sit in register 0 at bits 12 and 11.
                SetCfgRW(() => csc.AutoMdi, new PgmRegPhy(GetPortOffset(PortIndex), 16, 6));  // v054
                SetCfgRW(() => csc.ForcedMdi, new PgmRegPhy(GetPortOffset(PortIndex), 16, 5));  // v054
                SetCfgRW(() => csc.AutoNeg, new PgmRegPhy(GetPortOffset(PortIndex), 0, 12));  // v054
                SetCfgRW(() => csc.PowerDown, new PgmRegPhy(GetPortOffset(PortIndex), 0, 11));  // v054
                
                // The advertisement flags are 1000 Mb/s full and half duplex in register 9 at bits
                // 9 and 8, then 100 and 10 Mb/s full and half in register 4 at bits 8 down to 5.
                SetCfgRW(() => csc.ForcedSpeed, new PgmRegPhyControl1000TSpeed(GetPortOffset(PortIndex)));  // v054
                SetCfgRW(() => csc.Advertise1000Fdx, new PgmRegPhy(GetPortOffset(PortIndex), 9, 9));  // v054
                SetCfgRW(() => csc.Advertise1000Hdx, new PgmRegPhy(GetPortOffset(PortIndex), 9, 8));  // v054
                SetCfgRW(() => csc.Advertise100Fdx, new PgmRegPhy(GetPortOffset(PortIndex), 4, 8));  // v054
                SetCfgRW(() => csc.Advertise100Hdx, new PgmRegPhy(GetPortOffset(PortIndex), 4, 7));  // v054
                SetCfgRW(() => csc.Advertise10Fdx, new PgmRegPhy(GetPortOffset(PortIndex), 4, 6));  // v054
                SetCfgRW(() => csc.Advertise10Hdx, new PgmRegPhy(GetPortOffset(PortIndex), 4, 5));  // v054
            }
            else if (c.GetType().Equals(typeof(PortControl1000TJumboConfig)))
            {
                // This branch has the same bindings as the plain control branch plus Jumbo, so an
                // address changed in one list must be changed in the other.
                PortControl1000TJumboConfig csc = (PortControl1000TJumboConfig)c;
                SetCfgRW(() => csc.AutoMdi, new PgmRegPhy(GetPortOffset(PortIndex), 16, 6));  // v054
                SetCfgRW(() => csc.ForcedMdi, new PgmRegPhy(GetPortOffset(PortIndex), 16, 5));  // v054
                SetCfgRW(() => csc.AutoNeg, new PgmRegPhy(GetPortOffset(PortIndex), 0, 12));  // v054
                SetCfgRW(() => csc.PowerDown, new PgmRegPhy(GetPortOffset(PortIndex), 0, 11));  // v054
                // Jumbo uses PgmRegSwitchJumbo with only the port offset, not a PHY register and
                // bit pair.
                SetCfgRW(() => csc.Jumbo, new PgmRegSwitchJumbo(GetPortOffset(PortIndex)));  // v054
                SetCfgRW(() => csc.ForcedSpeed, new PgmRegPhyControl1000TSpeed(GetPortOffset(PortIndex)));  // v054
                SetCfgRW(() => csc.Advertise1000Fdx, new PgmRegPhy(GetPortOffset(PortIndex), 9, 9));  // v054
                SetCfgRW(() => csc.Advertise1000Hdx, new PgmRegPhy(GetPortOffset(PortIndex), 9, 8));  // v054
                SetCfgRW(() => csc.Advertise100Fdx, new PgmRegPhy(GetPortOffset(PortIndex), 4, 8));  // v054
                SetCfgRW(() => csc.Advertise100Hdx, new PgmRegPhy(GetPortOffset(PortIndex), 4, 7));  // v054
                SetCfgRW(() => csc.Advertise10Fdx, new PgmRegPhy(GetPortOffset(PortIndex), 4, 6));  // v054
                SetCfgRW(() => csc.Advertise10Hdx, new PgmRegPhy(GetPortOffset(PortIndex), 4, 5));  // v054
            }

            else
            {
                // Rate objects and any other types not tested above go to the CfgCreatorPort6097
                // handling.
                base.SetConfigRW(c);
            }
        }
    }
    #endregion
    #region Device 6165-v050 ビルドイン(10/100/1000M Mb/s RJ45)

    /// <summary>
    /// Port10_100_1000_RJ45用 ConfigPgmCreatorV064 クラス
    /// </summary>
    public class CfgCreatorPort1000T6165v050 : CfgCreatorPort1000T6165
    {
        /// <summary>
        /// CfgCreatorPort1000T6165v050：コンストラクタ0。
        /// </summary>
        /// <param name="idx">ポートインデックス</param>
        public CfgCreatorPort1000T6165v050(int idx, int[] remap)
            : base(idx, remap)
        {
        }
        /// <summary>
        /// CfgCreatorPort1000T6165v050：コンストラクタ。
        /// </summary>
        /// <param name="idx">ポートインデックス</param>
        public CfgCreatorPort1000T6165v050(int idx, int[] remap, bool jumboEna)
            : base(idx, remap, jumboEna)
        {
        }

        /// <summary>
        /// 設定情報(R/W)のプログラム情報を更新する
        /// </summary>
        /// <param name="c">設定情報</param>
        protected override void SetConfigRW(BaseConfig c)
        {
            //--------------------------------------------------------------------
            //ポートステータス情報
            if (c.GetType().Equals(typeof(PortStatus1000T)))
            {
                PortStatus1000T csc = (PortStatus1000T)c;
                csc.SetReadCache(false);
                // In this class the status properties move from PHY registers to
                // PgmPortControlSNMP, which takes PortIndex as is plus a field number: Link is 12,
                // Mdi is 13 and AnDone is 14.
                SetCfgRW(() => csc.Link, new PgmPortControlSNMP(PortIndex, 12));
                SetCfgRW(() => csc.AnDone, new PgmPortControlSNMP(PortIndex, 14));
                SetCfgRW(() => csc.Mdi, new PgmPortControlSNMP(PortIndex, 13));
                // The extra type argument makes field 10 read as PortSpeed1000T.
                // CfgCreatorPort1000T6165v057 binds ForcedSpeed to the same field number with the
                // same type.
                SetCfgRW(() => csc.Speed, new PgmPortControlSNMP(PortIndex, 10, typeof(PortSpeed1000T)));
            }

            else
            {
                // Control, rate and other objects keep the PHY register bindings of
                // CfgCreatorPort1000T6165.
                base.SetConfigRW(c);
            }
        }
    }
    #endregion
    #region Device 6165-v055 ビルドイン(10/100/1000M Mb/s RJ45)

    /// <summary>
    /// Port10_100_1000_RJ45用 ConfigPgmCreatorV064 クラス
    /// </summary>
    public class CfgCreatorPort1000T6165v055 : CfgCreatorPort1000T6165
    {
        /// <summary>
        /// CfgCreatorPort1000T6165v055：コンストラクタ0。
        /// </summary>
        /// <param name="idx">ポートインデックス</param>
        public CfgCreatorPort1000T6165v055(int idx, int[] remap)
            : base(idx, remap)
        {
        }
        /// <summary>
        /// CfgCreatorPort1000T6165v055：コンストラクタ。
        /// </summary>
        /// <param name="idx">ポートインデックス</param>
        public CfgCreatorPort1000T6165v055(int idx, int[] remap, bool jumboEna)
            : base(idx, remap, jumboEna)
        {
        }

        /// <summary>
        /// ポート統計情報を生成する関数
        /// </summary>
        /// <returns>ポート統計情報</returns>
        protected override PortStatsBaseStatus NewStats()
        {
            // Statistics become PortStats6097StatusSNMP, the type that SetConfigRW below tests
            // for. This class derives from CfgCreatorPort1000T6165, not from v050, so its status
            // object is still bound to PHY registers.
            return new PortStats6097StatusSNMP();
        }

        /// <summary>
        /// 設定情報(R/W)のプログラム情報を更新する
        /// </summary>
        /// <param name="c">設定情報</param>
        protected override void SetConfigRW(BaseConfig c)
        {
            //--------------------------------------------------------------------
            //ポート統計情報
            if (c.GetType().Equals(typeof(PortStats6097StatusSNMP)))
            {
                PortStats6097StatusSNMP csc = (PortStats6097StatusSNMP)c;
                // Counters are bound with read caching off, as the status objects are.
                csc.SetReadCache(false);
                // Each counter is a PgmPortStatsSNMP field of PortIndex. The totals are 2 and 4,
                // then broadcast is 6 and 7, multicast 8 and 9, and unicast 10 and 11, with In
                // always on the lower number.
                SetCfgRW(() => csc.TotalIn, new PgmPortStatsSNMP(PortIndex, 2));
                SetCfgRW(() => csc.TotalOut, new PgmPortStatsSNMP(PortIndex, 4));
                SetCfgRW(() => csc.BroadcastIn, new PgmPortStatsSNMP(PortIndex, 6));
                SetCfgRW(() => csc.BroadcastOut, new PgmPortStatsSNMP(PortIndex, 7));
                SetCfgRW(() => csc.MulticastIn, new PgmPortStatsSNMP(PortIndex, 8));
                SetCfgRW(() => csc.MulticastOut, new PgmPortStatsSNMP(PortIndex, 9));
                SetCfgRW(() => csc.UnicastIn, new PgmPortStatsSNMP(PortIndex, 10));
                SetCfgRW(() => csc.UnicastOut, new PgmPortStatsSNMP(PortIndex, 11));
            }

            else
            {
                // Status, control and rate objects follow CfgCreatorPort1000T6165.
                base.SetConfigRW(c);
            }
        }
    }
    #endregion
    #region Device 6165-v057 ビルドイン(10/100/1000M Mb/s RJ45)

    /// <summary>
    /// Port10_100_1000_RJ45用 ConfigPgmCreatorV064 クラス
    /// </summary>
    public class CfgCreatorPort1000T6165v057 : CfgCreatorPort1000T6165v055
    {
        /// <summary>
        /// NewStats reads this each time it runs to choose the extended or the plain statistics
        /// object. Through the constructor it defaults to true.
        /// </summary>
        public bool ExtensionStatistics
        {
            get;set;
        }
        /// <summary>
        /// CfgCreatorPort1000T6165v057：コンストラクタ0。
        /// </summary>
        /// <param name="idx">ポートインデックス</param>
        public CfgCreatorPort1000T6165v057(int idx, int[] remap, bool jumboEna = true, bool extensionStatistics = true)
            : base(idx, remap, jumboEna)
        {
            // Both constructor flags default to true. jumboEna reaches JumboEnabled through the
            // CfgCreatorPort1000T6165 constructor.
            ExtensionStatistics = extensionStatistics;
        }

        /// <summary>
        /// ポートControl設定情報を生成する関数
        /// </summary>
        /// <returns>ポートControl設定情報</returns>
        protected override PortControlBaseConfig NewControl()
        {
            // This always returns PortControl1000TConfigV2, whatever JumboEnabled holds.
            // CfgCreatorPort1000T6165v058 overrides it to act on the flag.
            return new PortControl1000TConfigV2();
        }

        /// <summary>
        /// ポート統計情報を生成する関数
        /// </summary>
        /// <returns>ポート統計情報</returns>
        protected override PortStatsBaseStatus NewStats()
        {
            // True gives PortStats6097StatusV057, which is bound in SetConfigRW below. False gives
            // PortStats6097StatusSNMP, which matches no branch here and reaches the v055 branch,
            // so extensionStatistics false yields only the eight SNMP counters.
            if (ExtensionStatistics)
            {
                return new PortStats6097StatusV057();
            }
            else
            {
                return new PortStats6097StatusSNMP();
            }
        }
        /// <summary>
        /// 設定情報(R/W)のプログラム情報を更新する
        /// </summary>
        /// <param name="c">設定情報</param>
        protected override void SetConfigRW(BaseConfig c)
        {
            //--------------------------------------------------------------------
            //ポートControl設定情報
            if (c.GetType().Equals(typeof(PortControl1000TConfigV2)))
            {
                PortControl1000TConfigV2 csc = (PortControl1000TConfigV2)c;
                // Control now goes through PgmPortControlSNMP fields: PowerDown is 2, the
                // advertisement flags are 3 to 8 from 1000 full down to 10 half, AutoNeg is 9,
                // ForcedSpeed is 10 read as PortSpeed1000T, and Mdi is 11. A single Mdi property
                // is bound in place of AutoMdi and ForcedMdi, and Jumbo is not bound here.
                SetCfgRW(() => csc.Mdi, new PgmPortControlSNMP(PortIndex, 11));
                SetCfgRW(() => csc.PowerDown, new PgmPortControlSNMP(PortIndex, 2));
                SetCfgRW(() => csc.AutoNeg, new PgmPortControlSNMP(PortIndex, 9));
                SetCfgRW(() => csc.ForcedSpeed, new PgmPortControlSNMP(PortIndex, 10, typeof(PortSpeed1000T)));
                SetCfgRW(() => csc.Advertise1000Fdx, new PgmPortControlSNMP(PortIndex, 3));
                SetCfgRW(() => csc.Advertise1000Hdx, new PgmPortControlSNMP(PortIndex, 4));
                SetCfgRW(() => csc.Advertise100Fdx, new PgmPortControlSNMP(PortIndex, 5));
                SetCfgRW(() => csc.Advertise100Hdx, new PgmPortControlSNMP(PortIndex, 6));
                SetCfgRW(() => csc.Advertise10Fdx, new PgmPortControlSNMP(PortIndex, 7));
                SetCfgRW(() => csc.Advertise10Hdx, new PgmPortControlSNMP(PortIndex, 8));
            }
            //--------------------------------------------------------------------
            //ポート統計情報
            else if (c.GetType().Equals(typeof(PortStats6097StatusV057)))
            {
                PortStats6097StatusV057 csc = (PortStats6097StatusV057)c;
                csc.SetReadCache(false);
                // The first eight counters use the same field numbers as the v055 branch.
                SetCfgRW(() => csc.TotalIn, new PgmPortStatsSNMP(PortIndex, 2));
                SetCfgRW(() => csc.TotalOut, new PgmPortStatsSNMP(PortIndex, 4));
                SetCfgRW(() => csc.BroadcastIn, new PgmPortStatsSNMP(PortIndex, 6));
                SetCfgRW(() => csc.BroadcastOut, new PgmPortStatsSNMP(PortIndex, 7));
                SetCfgRW(() => csc.MulticastIn, new PgmPortStatsSNMP(PortIndex, 8));
                SetCfgRW(() => csc.MulticastOut, new PgmPortStatsSNMP(PortIndex, 9));
                SetCfgRW(() => csc.UnicastIn, new PgmPortStatsSNMP(PortIndex, 10));
                SetCfgRW(() => csc.UnicastOut, new PgmPortStatsSNMP(PortIndex, 11));
                // Discard and error counters come from PgmIfTableSNMP with PortIndex + 1, while
                // the lines above pass PortIndex as is. For PortIndex 0 that gives row 1, read at
                // columns 13, 14 and 15 for inbound and 19 and 20 for outbound.
                SetCfgRW(() => csc.DiscardsIn, new PgmIfTableSNMP(PortIndex + 1, 13));
                SetCfgRW(() => csc.ErrorIn, new PgmIfTableSNMP(PortIndex + 1, 14));
                SetCfgRW(() => csc.UnknownProtosIn, new PgmIfTableSNMP(PortIndex + 1, 15));
                SetCfgRW(() => csc.DiscardsOut, new PgmIfTableSNMP(PortIndex + 1, 19));
                SetCfgRW(() => csc.ErrorsOut, new PgmIfTableSNMP(PortIndex + 1, 20));
            }
            else
            {
                // Status objects still reach the PHY register branch of CfgCreatorPort1000T6165,
                // and PortStats6097StatusSNMP reaches the v055 branch.
                base.SetConfigRW(c);
            }
        }
    }
    #endregion
    #region Device 6165-v058 ビルドイン(10/100/1000M Mb/s RJ45)

    /// <summary>
    /// Port10_100_1000_RJ45用 ConfigPgmCreatorV064 クラス
    /// </summary>
    public class CfgCreatorPort1000T6165v058 : CfgCreatorPort1000T6165v057
    {
        /// <summary>
        /// CfgCreatorPort1000T6165v058：コンストラクタ0。
        /// </summary>
        /// <param name="idx">ポートインデックス</param>
        public CfgCreatorPort1000T6165v058(int idx, int[] remap, bool jumboEna = true, bool extensionStatistics = true)
            : base(idx, remap, jumboEna, extensionStatistics)
        {
        }
        /// <summary>
        /// ポートControl設定情報を生成する関数
        /// </summary>
        /// <returns>ポートControl設定情報</returns>
        protected override PortControlBaseConfig NewControl()
        {
            // With JumboEnabled true, which is the constructor default, the object is
            // PortControl1000TJumboConfigV2. Otherwise base.NewControl gives
            // PortControl1000TConfigV2, which is bound by the v057 branch.
            if (JumboEnabled)
            {
                return new PortControl1000TJumboConfigV2();
            }
            else
            {
                return base.NewControl();
            }
        }
        /// <summary>
        /// 設定情報(R/W)のプログラム情報を更新する
        /// </summary>
        /// <param name="c">設定情報</param>
        protected override void SetConfigRW(BaseConfig c)
        {
            //--------------------------------------------------------------------
            //ポートControl設定情報
            if (c.GetType().Equals(typeof(PortControl1000TJumboConfigV2)))
            {
                PortControl1000TJumboConfigV2 csc = (PortControl1000TJumboConfigV2)c;
                // These bindings repeat the v057 V2 control list field for field, and only Jumbo
                // is added.
                SetCfgRW(() => csc.Mdi, new PgmPortControlSNMP(PortIndex, 11));
                SetCfgRW(() => csc.PowerDown, new PgmPortControlSNMP(PortIndex, 2));
                SetCfgRW(() => csc.AutoNeg, new PgmPortControlSNMP(PortIndex, 9));
                SetCfgRW(() => csc.ForcedSpeed, new PgmPortControlSNMP(PortIndex, 10, typeof(PortSpeed1000T)));
                SetCfgRW(() => csc.Advertise1000Fdx, new PgmPortControlSNMP(PortIndex, 3));
                SetCfgRW(() => csc.Advertise1000Hdx, new PgmPortControlSNMP(PortIndex, 4));
                SetCfgRW(() => csc.Advertise100Fdx, new PgmPortControlSNMP(PortIndex, 5));
                SetCfgRW(() => csc.Advertise100Hdx, new PgmPortControlSNMP(PortIndex, 6));
                SetCfgRW(() => csc.Advertise10Fdx, new PgmPortControlSNMP(PortIndex, 7));
                SetCfgRW(() => csc.Advertise10Hdx, new PgmPortControlSNMP(PortIndex, 8));
                // Jumbo stays on the register accessor built from GetPortOffset(PortIndex), while
                // every other control property here goes through SNMP.
                SetCfgRW(() => csc.Jumbo, new PgmRegSwitchJumbo(GetPortOffset(PortIndex)));
            }
            else
            {
                // PortControl1000TConfigV2 and both statistics types are handled by
                // CfgCreatorPort1000T6165v057.
                base.SetConfigRW(c);
            }
        }
    }
    #endregion
}

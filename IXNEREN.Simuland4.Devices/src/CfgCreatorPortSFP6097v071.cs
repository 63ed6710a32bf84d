
/*
 * Declares two v071 SFP port creators with identical bodies that extend different bases,
 * CfgCreatorPortSFP6097v064 and CfgCreatorPortSFP6097v064_UNI. Each replaces the SFP status object
 * with PortSfpStatusV071 and the diagnostic config with PortSfpDiagnosticConfig. SetConfigRW then
 * binds each property of those two types to an accessor keyed by PortIndex. Objects of any other
 * type go to the base class's SetConfigRW, so everything not overridden keeps the v064 or v064_UNI
 * bindings. A change to one class's mapping has to be copied into the other to keep the two in
 * step.
 */
namespace IXNEREN.Simuland4.Devices
{
    #region Device 6097-v071 ビルドイン(SFP)

    /// <summary>
    /// PortSFP用 ConfigPgmCreatorV071 クラス
    /// </summary>
    public class CfgCreatorPortSFP6097v071 : CfgCreatorPortSFP6097v064
    {
        /// <summary>
        /// CfgCreatorPortSFP6097v071：コンストラクタ。
        /// </summary>
        /// <param name="idx">ポートインデックス</param>
        public CfgCreatorPortSFP6097v071(int idx, int[] remap)
            : base(idx, remap)
        {
        }

        /// <summary>
        /// SFPステータス情報を生成する関数
        /// </summary>
        /// <returns>SFPステータス情報</returns>
        protected override PortSfpBaseStatus NewSfpStatus()
        {
            // The type created here must be the exact type tested in SetConfigRW, or its
            // properties fall through to the base bindings.
            return new PortSfpStatusV071();
        }

        /// <summary>
        /// ポートDiagnostic設定情報を生成する関数
        /// </summary>
        /// <returns>ポートDiagnostic設定情報</returns>
        protected override PortDiagnosticBaseConfig NewDiagnosticConfig()
        {
            return new PortSfpDiagnosticConfig();
        }

        /// <summary>
        /// 設定情報(R/W)のプログラム情報を更新する
        /// </summary>
        /// <param name="c">設定情報</param>
        protected override void SetConfigRW(BaseConfig c)
        {
            //--------------------------------------------------------------------
            //ポートDiagnostic設定情報
            if (c.GetType().Equals(typeof(PortSfpDiagnosticConfig)))
            {
                PortSfpDiagnosticConfig csc = (PortSfpDiagnosticConfig)c;
                // The flag is a PgmSnmpBool built from a fixed OID string and PortIndex, and the
                // _UNI class below uses the same string.
                SetCfgRW(() => csc.DiagnosticMgmtInterfaceEnabled, new PgmSnmpBool(@".1.3.6.1.4.1.38616.1.1.50.2.1.201", PortIndex));
            }

            //--------------------------------------------------------------------
            //SFPステータス情報
            else if (c.GetType().Equals(typeof(PortSfpStatusV071)))
            {
                PortSfpStatusV071 csc = (PortSfpStatusV071)c;
                // The second argument picks the field and the third gives the type the value is
                // read as. Field 12 is bound twice, once as PortSfpBaudrate and once as
                // PortSfpBaudrateExt.
                SetCfgRW(() => csc.Baudrate, new PgmPortSfpStatus(PortIndex, 12, typeof(PortSfpBaudrate)));
                SetCfgRW(() => csc.BaudrateExt, new PgmPortSfpStatus(PortIndex, 12, typeof(PortSfpBaudrateExt)));
                // The identification fields are read as strings for VendorName, ProductName,
                // Revision, Serial and DateCode. They are read as int for VendorOUI, WaveLength,
                // DiagMonMode and EnhancedOpt.
                SetCfgRW(() => csc.VendorName, new PgmPortSfpStatus(PortIndex, 20, typeof(string)));
                SetCfgRW(() => csc.VendorOUI, new PgmPortSfpStatus(PortIndex, 37, typeof(int)));
                SetCfgRW(() => csc.ProductName, new PgmPortSfpStatus(PortIndex, 40, typeof(string)));
                SetCfgRW(() => csc.Revision, new PgmPortSfpStatus(PortIndex, 56, typeof(string)));
                SetCfgRW(() => csc.WaveLength, new PgmPortSfpStatus(PortIndex, 60, typeof(int)));
                SetCfgRW(() => csc.Serial, new PgmPortSfpStatus(PortIndex, 68, typeof(string)));
                SetCfgRW(() => csc.DateCode, new PgmPortSfpStatus(PortIndex, 84, typeof(string)));
                SetCfgRW(() => csc.DiagMonMode, new PgmPortSfpStatus(PortIndex, 92, typeof(int)));
                SetCfgRW(() => csc.EnhancedOpt, new PgmPortSfpStatus(PortIndex, 93, typeof(int)));

                // State comes from field 10, read as PortSfpState.
                SetCfgRW(() => csc.State, new PgmPortSfpStatus(PortIndex, 10, typeof(PortSfpState)));

                // Monitoring values use the consecutive fields 220 to 227. DMIStatus is read as
                // PortSfpDMIStatus and the seven measurements as decimal, with Tx and Rx power
                // each given both plain and in dB.
                SetCfgRW(() => csc.DMIStatus, new PgmPortSfpStatus(PortIndex, 220, typeof(PortSfpDMIStatus)));
                SetCfgRW(() => csc.DMITemperature, new PgmPortSfpStatus(PortIndex, 221, typeof(decimal)));
                SetCfgRW(() => csc.DMIVoltage, new PgmPortSfpStatus(PortIndex, 222, typeof(decimal)));
                SetCfgRW(() => csc.DMITxBiasCurrent, new PgmPortSfpStatus(PortIndex, 223, typeof(decimal)));
                SetCfgRW(() => csc.DMITxPower, new PgmPortSfpStatus(PortIndex, 224, typeof(decimal)));
                SetCfgRW(() => csc.DMITxPower_dB, new PgmPortSfpStatus(PortIndex, 225, typeof(decimal)));
                SetCfgRW(() => csc.DMIRxPower, new PgmPortSfpStatus(PortIndex, 226, typeof(decimal)));
                SetCfgRW(() => csc.DMIRxPower_dB, new PgmPortSfpStatus(PortIndex, 227, typeof(decimal)));
            }

            else
            {
                // Other types keep the CfgCreatorPortSFP6097v064 bindings.
                base.SetConfigRW(c);
            }
        }
    }
    #endregion
    #region Device 6097-v071_UNI ビルドイン(SFP)

    /// <summary>
    /// PortSFP用 ConfigPgmCreatorV071 クラス
    /// </summary>
    public class CfgCreatorPortSFP6097v071_UNI : CfgCreatorPortSFP6097v064_UNI
    {
        /// <summary>
        /// CfgCreatorPortSFP6097v071_UNI：コンストラクタ。
        /// </summary>
        /// <param name="idx">ポートインデックス</param>
        public CfgCreatorPortSFP6097v071_UNI(int idx, int[] remap)
            : base(idx, remap)
        {
        }

        /// <summary>
        /// SFPステータス情報を生成する関数
        /// </summary>
        /// <returns>SFPステータス情報</returns>
        protected override PortSfpBaseStatus NewSfpStatus()
        {
            // This makes the same object choice as CfgCreatorPortSFP6097v071, so both classes bind
            // PortSfpStatusV071 in the same way.
            return new PortSfpStatusV071();
        }

        /// <summary>
        /// ポートDiagnostic設定情報を生成する関数
        /// </summary>
        /// <returns>ポートDiagnostic設定情報</returns>
        protected override PortDiagnosticBaseConfig NewDiagnosticConfig()
        {
            return new PortSfpDiagnosticConfig();
        }

        /// <summary>
        /// 設定情報(R/W)のプログラム情報を更新する
        /// </summary>
        /// <param name="c">設定情報</param>
        protected override void SetConfigRW(BaseConfig c)
        {
            //--------------------------------------------------------------------
            //ポートDiagnostic設定情報
            if (c.GetType().Equals(typeof(PortSfpDiagnosticConfig)))
            {
                PortSfpDiagnosticConfig csc = (PortSfpDiagnosticConfig)c;
                // This uses the same OID string and PortIndex as the non-UNI class.
                SetCfgRW(() => csc.DiagnosticMgmtInterfaceEnabled, new PgmSnmpBool(@".1.3.6.1.4.1.38616.1.1.50.2.1.201", PortIndex));
            }

            //--------------------------------------------------------------------
            //SFPステータス情報
            else if (c.GetType().Equals(typeof(PortSfpStatusV071)))
            {
                PortSfpStatusV071 csc = (PortSfpStatusV071)c;
                // The field numbers and value types match CfgCreatorPortSFP6097v071 line for line,
                // including the double use of field 12.
                SetCfgRW(() => csc.Baudrate, new PgmPortSfpStatus(PortIndex, 12, typeof(PortSfpBaudrate)));
                SetCfgRW(() => csc.BaudrateExt, new PgmPortSfpStatus(PortIndex, 12, typeof(PortSfpBaudrateExt)));
                SetCfgRW(() => csc.VendorName, new PgmPortSfpStatus(PortIndex, 20, typeof(string)));
                SetCfgRW(() => csc.VendorOUI, new PgmPortSfpStatus(PortIndex, 37, typeof(int)));
                SetCfgRW(() => csc.ProductName, new PgmPortSfpStatus(PortIndex, 40, typeof(string)));
                SetCfgRW(() => csc.Revision, new PgmPortSfpStatus(PortIndex, 56, typeof(string)));
                SetCfgRW(() => csc.WaveLength, new PgmPortSfpStatus(PortIndex, 60, typeof(int)));
                SetCfgRW(() => csc.Serial, new PgmPortSfpStatus(PortIndex, 68, typeof(string)));
                SetCfgRW(() => csc.DateCode, new PgmPortSfpStatus(PortIndex, 84, typeof(string)));
                SetCfgRW(() => csc.DiagMonMode, new PgmPortSfpStatus(PortIndex, 92, typeof(int)));
                SetCfgRW(() => csc.EnhancedOpt, new PgmPortSfpStatus(PortIndex, 93, typeof(int)));

                SetCfgRW(() => csc.State, new PgmPortSfpStatus(PortIndex, 10, typeof(PortSfpState)));

                // The monitoring fields are 220 to 227, as in the non-UNI class.
                SetCfgRW(() => csc.DMIStatus, new PgmPortSfpStatus(PortIndex, 220, typeof(PortSfpDMIStatus)));
                SetCfgRW(() => csc.DMITemperature, new PgmPortSfpStatus(PortIndex, 221, typeof(decimal)));
                SetCfgRW(() => csc.DMIVoltage, new PgmPortSfpStatus(PortIndex, 222, typeof(decimal)));
                SetCfgRW(() => csc.DMITxBiasCurrent, new PgmPortSfpStatus(PortIndex, 223, typeof(decimal)));
                SetCfgRW(() => csc.DMITxPower, new PgmPortSfpStatus(PortIndex, 224, typeof(decimal)));
                SetCfgRW(() => csc.DMITxPower_dB, new PgmPortSfpStatus(PortIndex, 225, typeof(decimal)));
                SetCfgRW(() => csc.DMIRxPower, new PgmPortSfpStatus(PortIndex, 226, typeof(decimal)));
                SetCfgRW(() => csc.DMIRxPower_dB, new PgmPortSfpStatus(PortIndex, 227, typeof(decimal)));
            }

            else
            {
                // Unmatched types go to CfgCreatorPortSFP6097v064_UNI rather than the non-UNI
                // base, which is the only difference from the class above.
                base.SetConfigRW(c);
            }
        }
    }
    #endregion
}

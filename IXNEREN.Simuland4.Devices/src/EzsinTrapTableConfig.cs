/*
 * Holds eight independent on/off flags, one per sensor line state: sabotage short, low resistance,
 * normal, high resistance, alarm, failure, masking and sabotage ground short. Together they choose
 * which state changes raise a trap. Each flag is read and written by its own name through the
 * inherited property store. Unlike the bulk alarm config, this class implements no label
 * interface.
 */
using System.Security.Policy;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// イーゼロシリーズ用トラップテーブルコンフィグ
    /// </summary>
    public class EzsinTrapTableConfig : TrapTableBaseConfig
    {
        #region プロパティ

        /// <summary>
        /// 破壊配線短絡
        /// </summary>
        public bool SabotageShort
        {
            // Flags do not affect one another; enabling SabotageShort leaves SabotageGround and
            // every other state flag as it was.
            get { return (bool)ReadProperty(() => SabotageShort); }
            set { WriteProperty(() => SabotageShort, value); }
        }

        /// <summary>
        /// 低抵抗
        /// </summary>
        public bool LowResistance
        {
            get { return (bool)ReadProperty(() => LowResistance); }
            set { WriteProperty(() => LowResistance, value); }
        }

        /// <summary>
        /// 正常
        /// </summary>
        public bool NormalState
        {
            // NormalState is a flag like the rest, so a trap on return to normal is chosen
            // separately from the fault states.
            get { return (bool)ReadProperty(() => NormalState); }
            set { WriteProperty(() => NormalState, value); }
        }

        /// <summary>
        /// 高抵抗
        /// </summary>
        public bool HighResistance
        {
            get { return (bool)ReadProperty(() => HighResistance); }
            set { WriteProperty(() => HighResistance, value); }
        }

        /// <summary>
        /// 警報
        /// </summary>
        public bool Alarm
        {
            get { return (bool)ReadProperty(() => Alarm); }
            set { WriteProperty(() => Alarm, value); }
        }

        /// <summary>
        /// 異常
        /// </summary>
        public bool Failure
        {
            get { return (bool)ReadProperty(() => Failure); }
            set { WriteProperty(() => Failure, value); }
        }

        /// <summary>
        /// マスキング
        /// </summary>
        public bool Masking
        {
            get { return (bool)ReadProperty(() => Masking); }
            set { WriteProperty(() => Masking, value); }
        }

        /// <summary>
        /// 破壊配線対地短絡
        /// </summary>
        public bool SabotageGround
        {
            get { return (bool)ReadProperty(() => SabotageGround); }
            set { WriteProperty(() => SabotageGround, value); }
        }
        #endregion
    }
}

/*
 * Holds a single enable flag that switches the alarm-state trap on or off for all alarm items
 * together.
 */
using System.Security.Policy;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// イーゼロシリーズ用トラップテーブルコンフィグ
    /// アラーム状態　一括
    /// </summary>
    public class EzsinAllTrapTableConfig : TrapTableBaseConfig, ILabel_Alarm
    {
        #region プロパティ
        public bool Enabled
        {
            get { return (bool)ReadProperty(() => Enabled); }
            set { WriteProperty(() => Enabled, value); }
        }
        #endregion
    }
}

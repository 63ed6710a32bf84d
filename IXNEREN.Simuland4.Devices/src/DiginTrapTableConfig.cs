/*
 * Carries one enable flag for a digital input trap entry, kept in the inherited property store
 * like the other trap table configs.
 */
using System.Security.Policy;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// デジタル入力用トラップテーブルコンフィグクラス
    /// DiginTrapTableConfig.xml
    /// </summary>
    public class DiginTrapTableConfig : TrapTableBaseConfig, ILabel_Digital
    {
        #region プロパティ
        /// <summary>
        /// 有効無効
        /// </summary>
        public bool Enabled
        {
            get { return (bool)ReadProperty(() => Enabled); }
            set { WriteProperty(() => Enabled, value); }
        }                
        #endregion
    }
}

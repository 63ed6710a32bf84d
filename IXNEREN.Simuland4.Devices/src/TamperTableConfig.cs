/*
 * Holds one enable flag for the tamper trap entry, read and written by name through the inherited
 * ReadProperty and WriteProperty pair.
 */
using System.Security.Policy;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// タンパー用トラップテーブルコンフィグ
    /// </summary>
    public class TamperTableConfig : TrapTableBaseConfig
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

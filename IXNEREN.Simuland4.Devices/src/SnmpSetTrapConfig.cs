/*
 * Holds one enable flag for the SNMP set trap; it derives from TrapBaseConfig rather than the
 * table base most trap configs here use.
 */
using System.Security.Policy;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// SNMPセットトラップコンフィグクラス
    /// SnmpSetTrapConfig.xml
    /// </summary>
    public class SnmpSetTrapConfig : TrapBaseConfig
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

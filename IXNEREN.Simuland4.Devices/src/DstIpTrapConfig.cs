/*
 * Describes one trap destination: an enable flag, the receiving IP address, the UDP port and a
 * user name, all held in the inherited property store.
 */
using System.Security.Policy;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// トラップ送信先IPアドレス用トラップテーブルコンフィグクラス
    /// DstIpTrapConfig.xml
    /// </summary>
    public class DstIpTrapConfig : TrapTableBaseConfig, ILabel_TrapDstIp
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

        /// <summary>
        /// 送信先IPアドレス
        /// </summary>
        public IpAddr DstIp
        {
            get { return (IpAddr)ReadProperty(() => DstIp); }
            set { WriteProperty(() => DstIp, value); }
        }

        /// <summary>
        /// 送信先UDPポート番号
        /// </summary>
        [ValueMinValue(0)]
        [ValueMaxValue(65535)]
        public int DstPort
        {
            // The declared range of 0 to 65535 covers the full unsigned 16-bit span of a UDP port
            // number.
            get { return (int)ReadProperty(() => DstPort); }
            set { WriteProperty(() => DstPort, value); }
        }

        /// <summary>
        /// v2cユーザー名
        /// </summary>
        [TextValueControlMaxLength(32)]
        public string Username
        {
            // The attribute caps the text at 32 characters; casting a stored null to string simply
            // yields null rather than throwing.
            get { return (string)ReadProperty(() => Username); }
            set { WriteProperty(() => Username, value); }
        }
        #endregion
    }
}

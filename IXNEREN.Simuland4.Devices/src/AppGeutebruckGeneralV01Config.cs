/*
 * Holds the general Geutebruck settings: an enable flag and a server IP address and port. Each
 * value is stored through ReadProperty and WriteProperty in the inherited property store, and the
 * hidden app name and the NoUsbConfig marking come from AppGeutebruckBaseConfig.
 */
using IXNEREN.Share;
using System;

namespace IXNEREN.Simuland4.Devices
{
    //-----------------------------------------------------------------------------
    /// <summary>設定クラス</summary>
    public class AppGeutebruckGeneralV01Config : AppGeutebruckGeneralBaseConfig
    {
        /// <summary>有効化</summary>
        public Boolean Enable
        {
            get { return (Boolean)ReadProperty(() => Enable); }
            set { WriteProperty(() => Enable, value); }
        }

        /// <summary>サーバー IPアドレス</summary>
        public IpAddr ServerIp
        {
            get { return (IpAddr)ReadProperty(() => ServerIp); }
            set { WriteProperty(() => ServerIp, value); }
        }

        /// <summary>サーバー ポート 番号</summary>
        public Int32 ServerPort
        {
            // The (Int32) cast unboxes, so the stored value must be a boxed Int32; no range
            // attribute limits the port.
            get { return (Int32)ReadProperty(() => ServerPort); }
            set { WriteProperty(() => ServerPort, value); }
        }
    }

    //-----------------------------------------------------------------------------
}

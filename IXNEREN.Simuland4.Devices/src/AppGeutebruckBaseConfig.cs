using System;


namespace IXNEREN.Simuland4.Devices
{
    //-----------------------------------------------------------------------------
    /// <summary>geutebruck の基本設定クラス</summary>
    [NoUsbConfig]   // アプリケーションは、指定されていないと、Usb設定をデフォルト設定ファイルに生成しない
    public class AppGeutebruckBaseConfig : BaseConfig
    {
        /// <summary>アプリ名称</summary>
        /// <remarks>名称はコード上でバインドされるため非表示</remarks>
        [ValueDoNotDisplay]
        public String Name { get; set; }
    }

    //-----------------------------------------------------------------------------
}

using System;


namespace IXNEREN.Simuland4.Devices
{
    //-----------------------------------------------------------------------------
    /// <summary>設定クラスの基底クラス</summary>
    [NoUsbConfig] // テーブルは、指定されていないと、Usb設定をデフォルト設定ファイルに生成しない
    public class AppGeutebruckTableBaseConfig : IndexConfig
    {
        /// <summary>アプリ名称</summary>
        /// <remarks>名称はコード上でバインドされるため非表示</remarks>
        [ValueDoNotDisplay]
        public String Name { get; set; }
    }

    //-----------------------------------------------------------------------------
}

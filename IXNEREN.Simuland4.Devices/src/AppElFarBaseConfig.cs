using System;


namespace IXNEREN.Simuland4.Devices
{
    //-----------------------------------------------------------------------------
    /// <summary>elfarの基本設定クラス</summary>
    public class AppElFarBaseConfig : BaseConfig
    {
        /// <summary>アプリ名称</summary>
        /// <remarks>名称はコード上でバインドされるため非表示</remarks>
        [ValueDoNotDisplay]
        public String Name { get; set; }
    }

    //-----------------------------------------------------------------------------
}

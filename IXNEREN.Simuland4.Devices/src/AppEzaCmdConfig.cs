using IXNEREN.Share;
using System;

namespace IXNEREN.Simuland4.Devices
{
    //-----------------------------------------------------------------------------
    /// <summary>設定クラス</summary>
    /// <remarks>操作のためのボタンコントロール表示</remarks>
    public class AppEzaCmdConfig : AppEzaCmdBaseConfig
    {
        /// <summary>アドレス設定</summary>
        [ValueDoNotDisplay]
        [ValueButton(ValueButtonEnum.AppEzaCmdAddr)]
        [ValueControlWidth(120)]
        public Boolean CmdSetAddr { get { return true; } set { } }
        /// <summary>速度設定</summary>
        [ValueDoNotDisplay]
        [ValueButton(ValueButtonEnum.AppEzaCmdSpeed)]
        [ValueControlWidth(120)]
        public Boolean CmdSetSpeed { get { return true; } set { } }
        /// <summary>スキャン</summary>
        [ValueDoNotDisplay]
        [ValueButton(ValueButtonEnum.AppEzaCmdScan)]
        [ValueControlWidth(120)]
        public Boolean CmdScan { get { return true; } set { } }
    }

    //-----------------------------------------------------------------------------
}

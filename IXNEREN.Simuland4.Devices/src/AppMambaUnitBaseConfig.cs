using IXNEREN.Share;
using System;

namespace IXNEREN.Simuland4.Devices
{
    ///<summary>設定クラスの基底クラス</summary>
    [ValueDoNotDisplay]
    public class AppMambaUnitBaseConfig : IndexConfig, ILabel_AppMambaUnit, IEvent_AppMambaUnit
    {
        /// <summary>アプリ名称</summary>
        /// <remarks>名称はコード上でバインドされるため非表示</remarks>
        [ValueDoNotDisplay]
        public String Name { get; set; }
    }
}

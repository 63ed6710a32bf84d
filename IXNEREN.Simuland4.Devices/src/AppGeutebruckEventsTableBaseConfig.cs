using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    //-----------------------------------------------------------------------------
    /// <summary>security event table設定クラスの基底クラス</summary>
    public class AppGeutebruckEventsTableBaseConfig : AppGeutebruckTableBaseConfig, ILabel_AppGeutebruckEvent
    {
    }

    //-----------------------------------------------------------------------------
}

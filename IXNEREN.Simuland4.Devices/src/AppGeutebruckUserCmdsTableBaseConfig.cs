using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    //-----------------------------------------------------------------------------
    /// <summary>user command table設定クラスの基底クラス</summary>
    public class AppGeutebruckUserCmdsTableBaseConfig : AppGeutebruckTableBaseConfig, ILabel_AppGeutebruckUserCmd
    {
    }

    //-----------------------------------------------------------------------------
}

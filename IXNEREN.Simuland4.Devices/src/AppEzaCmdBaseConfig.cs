using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    //-----------------------------------------------------------------------------
    /// <summary>EZA 操作クラスの基底クラス</summary>
    public class AppEzaCmdBaseConfig : BaseConfig
    {
    }

    //-----------------------------------------------------------------------------
}

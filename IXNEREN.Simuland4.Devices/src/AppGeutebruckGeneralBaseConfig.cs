
namespace IXNEREN.Simuland4.Devices
{
    //-----------------------------------------------------------------------------
    /// <summary>geutebruck general設定クラスの基底クラス</summary>
    public class AppGeutebruckGeneralBaseConfig : AppGeutebruckBaseConfig
    {
    }

    //-----------------------------------------------------------------------------
}

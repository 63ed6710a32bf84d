
namespace IXNEREN.Simuland4.Devices
{
    //-----------------------------------------------------------------------------
    /// <summary>elfar general設定クラスの基底クラス</summary>
    public class AppElFarGeneralBaseConfig : AppElFarBaseConfig
    {
    }

    //-----------------------------------------------------------------------------
}

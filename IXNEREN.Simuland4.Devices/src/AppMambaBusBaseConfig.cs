
namespace IXNEREN.Simuland4.Devices
{
    //-----------------------------------------------------------------------------
    ///<summary>設定クラスの基底クラス</summary>
    public abstract class AppMambaBusBaseConfig : IndexConfig
    {
    }

    //-----------------------------------------------------------------------------
}

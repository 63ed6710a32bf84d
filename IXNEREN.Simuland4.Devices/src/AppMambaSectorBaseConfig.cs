using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    ///<summary>設定クラスの基底クラス</summary>
    public abstract class AppMambaSectorBaseConfig : IndexConfig, IEvent_AppMambaSector, ILabel_AppMambaSector
    {
    }
}

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>PeridectPlusUnit Trap table設定クラスの基底クラス</summary>
    public class AppPeridectPlusUnitTrapBaseTableConfig : TrapTableBaseConfig
    {
    }
}

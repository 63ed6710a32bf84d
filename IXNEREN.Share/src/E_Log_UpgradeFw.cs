/*
 * Event codes for firmware-upgrade logging, numbered 2004001 through 2004005 above the Unknown
 * base.
 */
namespace IXNEREN.Share
{
    public enum E_Log_UpgradeFw
    {
        Unknown = 2000000,
        DevUpgradeStart = 2004001,
        DevUpgradeWaitForReboot = 2004002,
        DevUpgradeReboot = 2004003,
        DevUpgradeFail = 2004004,
        DevUpgradeComplete = 2004005,
    }
}

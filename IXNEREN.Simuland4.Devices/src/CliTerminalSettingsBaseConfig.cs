/*
 * Adds no members to BaseConfig; CliTerminalSettingsV02Config derives from it.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class CliTerminalSettingsBaseConfig : BaseConfig
    {
    }
}

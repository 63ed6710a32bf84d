/*
 * Abstract indexed row type implementing IEditableTable, with no members of its own.
 */
namespace IXNEREN.Simuland4.Devices
{
    public abstract class CliTerminalTableBaseConfig : IndexConfig, IEditableTable
    {
    }
}

/*
 * Event codes for user commands. The thousands block groups them: 2001xxx for projects, 2002xxx
 * for searches and 2003xxx for device configuration.
 */
namespace IXNEREN.Share {
    public enum E_Log_UserCommand {
        Unknown = 2000000,
        ProjectOpen = 2001001,
        ProjectClose = 2001002,
        ProjectSave = 2001003,
        SearchLan = 2002001,
        SearchMios = 2002002,
        DevConfigRead = 2003001,
        DevConfigWrite = 2003002,
        DevConfigRunningBootSync = 2003003,
    }
}

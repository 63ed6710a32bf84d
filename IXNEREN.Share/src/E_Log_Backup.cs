/*
 * Numeric event codes for backup logging, with Unknown at base 2000000.
 */
namespace IXNEREN.Share {
    public enum E_Log_Backup {
        Unknown = 2000000,
        BackupConfigStarted = 2001001,
        BackupConfigReport = 2001002,
        BackupConfigDeviceReport = 2001001,
    }
}

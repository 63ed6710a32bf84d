/*
 * Where firmware data was parsed from: database, path or device, with None at zero.
 */
namespace IXNEREN.Share{
    public enum FwParsedFrom {
        None = 0,
        DB,
        Path,
        Device
    }
}

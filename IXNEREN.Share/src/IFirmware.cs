/*
 * Internal contracts for a firmware file with its version and source, and for a version made of
 * numerals with latest-found and RC flags.
 */
using System.IO;

namespace IXNEREN.Share
{
    internal interface IFirmware
    {
        FileInfo File { get; }
        FwVersion Version { get; }
        FwParsedFrom FwParsedFrom { get; }
    }

    internal interface IFirmwareVersion
    {
        int[] VersionNumerals { get; }
        bool IsLatestFound { get; }
        bool IsRCVersion { get; }
    }
}

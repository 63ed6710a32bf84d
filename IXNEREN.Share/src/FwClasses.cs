using System;

namespace IXNEREN.Share
{
    /// <summary>
    /// Generators can select "Firmware types" to adjust available items to generate
    /// <para>example: Pluggable generator has no access to PoE FW type</para>
    /// </summary>
    public enum FwType
    {
        None,
        NoCpuModule,
        CpuModule,
        ZaltanorMios,
        ZaltanorModbus,
        Application,
        /// <summary>
        /// A firmware type can be withheld from a generator, so some generators never offer every
        /// value.
        /// </summary>
        MPoE,
        uSemi,
    }

    /// <summary>
    /// When firmware is parsed, it is decided which CPU it contains
    /// </summary>
    public enum TargetCPU
    {
        None,
        Main,
        /// <summary>
        /// PoE marks firmware for the separate PoE controller rather than the main CPU.
        /// </summary>
        PoE
    }

    public enum FwVersionStatus
    {
        None,

        /// <summary>
        /// All is good, nothing to upgrade
        /// </summary>
        LatestVersion,

        /// <summary>
        /// There is firmware with Major, Minor version available
        /// Recommended to update
        /// </summary>
        MajorVersionAvailable,

        /// <summary>
        /// There is firmware with Minor version available
        /// </summary>
        MinorVersionAvailable,

        /// <summary>
        /// There is fix-patch version available
        /// Recommended to update
        /// </summary>
        CriticalVersionAvailable,

        /// <summary>
        /// Current version is the highest number version
        /// High risk of the lack of supported capabilities, CLI/SLI bugs
        /// </summary>
        UnsupportedVersion,

        /// <summary>
        /// The device firmware is in fail-safe condition
        /// </summary>
        RecoveryVersion,

        /// <summary>
        /// Release candidate version, used for beta testing
        /// </summary>
        RcVersion,
    }
}

namespace IXNEREN.Share.FirmwareHandler.Firmware
{
    /// <summary>
    /// Flags to indicate why did the file path fail to register
    /// </summary>
    [Flags]
    public enum FirmwarePathValidationError
    {
        /// <summary>
        /// Flags, so several failure reasons can be combined for one path; None means it
        /// registered.
        /// </summary>
        None = 0,
        PathInvalid = 1,
        NoFirmwareFound = 2,
        FirmwareFoundIncompatible = 4,
        FirmwareWasFiltered = 8
    }
}

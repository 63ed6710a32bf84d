/*
 * Carries the two kinds of data a migration load can yield: either a finished migration with its
 * device configuration, source and destination product and version, and file and device
 * identifiers, or an error with a caption and text. Callers read Kind first and then only the
 * matching group of properties. MigrationLoadProgress is an immutable step count with a label;
 * neither type refers to the other.
 */
using System.Windows;
using DeviceGenerator;
using IXNEREN.Projects;
using IXNEREN.Simuland4.Devices.Migration;
using IXNEREN.Devices;

namespace IXNEREN.Controls;

/// <summary>
/// Reine Result->Outcome-Projektion des
/// Migrations-Ergebnisses, entkoppelt von UI und WPF-Reports.
/// </summary>
public sealed class MigrationLoadOutcome
{
    /// <summary>
    /// Instances are created only through Migrated or Error. Only the fields for Kind are set; the
    /// others keep their defaults.
    /// </summary>
    private MigrationLoadOutcome(MigrationLoadOutcomeKind kind) { Kind = kind; }

    public MigrationLoadOutcomeKind Kind { get; }

    // Migrated
    public MigrationResult? Result { get; private set;}
    /// <summary>
    /// Stays null for an Error outcome, even though Migrated requires a device.
    /// </summary>
    public Dev_ConfigIxneren? Dev { get; private set;}
    public ProductIxneren SourceProduct { get; private set;}
    public int SourceVersion { get; private set;}
    public ProductIxneren DestProduct { get; private set;}
    public int DestVersion { get; private set;}
    public string? FileSerial { get; private set; }
    public string? FileMac { get; private set; }
    public string? DeviceSerial { get; private set; }
    public string? DeviceMac { get; private set; }
    public bool ShowFullReport { get; private set; }

    /// <summary>
    /// Defaults to false when Migrated is called without this argument.
    /// </summary>
    public bool HasSchemaMismatch { get; private set; }

    // Error
    public string? ErrorCaption { get; private set; }
    public string? ErrorText { get; private set; }

    public static MigrationLoadOutcome Migrated(
        MigrationResult result, Dev_ConfigIxneren dev,
        ProductIxneren sourceProduct, int sourceVersion,
        ProductIxneren destProduct, int destVersion,
        string? fileSerial, string? fileMac,
        string? deviceSerial, string? deviceMac,
        bool showFullReport,
        bool hasSchemaMismatch = false)
        => new(MigrationLoadOutcomeKind.Migrated)
        {
            Result = result, Dev = dev,
            SourceProduct = sourceProduct, SourceVersion = sourceVersion,
            DestProduct = destProduct, DestVersion = destVersion,
            FileSerial = fileSerial, FileMac = fileMac,
            DeviceSerial = deviceSerial, DeviceMac = deviceMac,
            ShowFullReport = showFullReport,
            HasSchemaMismatch = hasSchemaMismatch
        };

    /// <summary>
    /// Leaves Result and Dev null, both versions at 0 and both products at their default value.
    /// </summary>
    public static MigrationLoadOutcome Error(string caption, string text)
        => new(MigrationLoadOutcomeKind.Error)
        {
            ErrorCaption = caption, ErrorText = text
        };
}

/// <summary>
/// Progress report for a migration load: step Step of Total, with a display Label.
/// </summary>
public readonly struct MigrationLoadProgress
{
    /// <summary>
    /// Values are stored as given; nothing checks that Step lies within Total.
    /// </summary>
    public MigrationLoadProgress(int step, int total, string label)
    {
        Step = step;
        Total = total;
        Label = label;
    }

    /// <summary>
    /// A default instance has Step and Total 0 and a null Label.
    /// </summary>
    public int Step { get; }
    public int Total { get; }
    public string Label { get; }
}

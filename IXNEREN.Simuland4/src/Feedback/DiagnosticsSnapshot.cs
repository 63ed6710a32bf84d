/*
 * Capture reads the OS version, runtime description, CPU count, memory figures and culture names
 * once into string properties. Each value comes through SafeGet, so a probe that throws leaves
 * only its own field null. ApplyTo later copies all five onto a Report. Numbers are formatted with
 * the invariant culture, so the text does not vary with the user's locale.
 */
namespace IXNEREN.Simuland4.Feedback;

using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;
using IXNEREN.Feedback;

/// Captures technical metadata (OS/runtime/memory).
internal sealed class DiagnosticsSnapshot
{
    /// <summary>
    /// 1024 × 1024. Integer division truncates, so 1.9 MB is reported as 1.
    /// </summary>
    private const int BYTES_PER_MB = 1048576;

    /// <summary>
    /// The null! initialisers only silence nullable warnings; any of these can still be null when
    /// its getter threw during Capture.
    /// </summary>
    public string OsVersion { get; private set; } = null!;
    public string RuntimeVersion { get; private set; } = null!;
    public string MemoryMb { get; private set; } = null!;
    public string CpuCount { get; private set; } = null!;
    public string Culture { get; private set; } = null!;

    public static DiagnosticsSnapshot Capture()
    {
        return new DiagnosticsSnapshot
        {
            OsVersion = SafeGet(() => Environment.OSVersion.VersionString),
            RuntimeVersion = SafeGet(() => RuntimeInformation.FrameworkDescription),
            CpuCount = SafeGet(() => Environment.ProcessorCount.ToString(CultureInfo.InvariantCulture)),
            MemoryMb = SafeGet(CaptureMemory),
            Culture = SafeGet(() => string.Format(CultureInfo.InvariantCulture, "{0} / {1}", CultureInfo.CurrentCulture.Name, CultureInfo.CurrentUICulture.Name)),
        };
    }

    /// <summary>
    /// A null report is ignored instead of throwing.
    /// </summary>
    public void ApplyTo(Report report)
    {
        if (report == null)
            return;

        report.OsVersion = OsVersion;
        report.RuntimeVersion = RuntimeVersion;
        report.MemoryMb = MemoryMb;
        report.CpuCount = CpuCount;
        report.Culture = Culture;
    }

    private static string CaptureMemory()
    {
        using var process = Process.GetCurrentProcess();
        // forceFullCollection false returns the current estimate without triggering a collection.
        // Typical output is "managed=12, private=80, workingSet=95".
        long managed = GC.GetTotalMemory(forceFullCollection: false) / BYTES_PER_MB;
        long privateBytes = process.PrivateMemorySize64 / BYTES_PER_MB;
        long workingSet = process.WorkingSet64 / BYTES_PER_MB;
        return string.Format(
            CultureInfo.InvariantCulture,
            "managed={0}, private={1}, workingSet={2}",
            managed,
            privateBytes,
            workingSet);
    }

    /// <summary>
    /// Catches every exception type and turns it into null, which ends up as that field's value.
    /// </summary>
    private static string? SafeGet(Func<string> getter)
    {
        try
        {
            return getter();
        }
        catch
        {
            return null;
        }
    }
}

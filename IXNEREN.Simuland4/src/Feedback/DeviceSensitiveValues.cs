/*
 * Gathers device descriptions and serials from the current project's device list and from its
 * backup-report log rows into one set. Values are trimmed and deduplicated case-insensitively. An
 * exception anywhere ends collection early, and whatever was gathered up to that point is
 * returned.
 */
namespace IXNEREN.Simuland4.Feedback;

using System;
using System.Collections.Generic;
using System.Linq;
using IXNEREN.Projects;

/// Collects device-sensitive values (Cfg_Device.Description and device serials) for masking.
internal static class DeviceSensitiveValues
{
    public static IReadOnlyList<string> Collect()
    {
        // Case-insensitive comparison means "AB12" and "ab12" count as one entry, and the casing
        // seen first is the one kept.
        var set = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        try
        {
            Cfg_Project? project = App_Global.CurrentProject;
            if (project == null)
                return Array.Empty<string>();

            var devices = project.Devices2;
            if (devices != null)
            {
                foreach (Cfg_Device device in devices)
                {
                    Add(set, device?.Description);

                    if (device is Cfg_DeviceIxneren ixneren)
                        Add(set, ixneren.Serial);
                }
            }

            var logRows = project.Logs?.Rows;
            if (logRows != null)
            {
                foreach (var backup in logRows.OfType<IXNEREN.Share.Log_BackupConfigDeviceReport>())
                {
                    Add(set, backup.Serial);
                    Add(set, backup.Dev_Description);
                }
            }
        }
        catch
        {
            // Best-effort.
        }

        // Returns the shared empty array when nothing was found. Otherwise it returns a new list
        // whose order follows the set's enumeration, so it is not guaranteed to match the order in
        // which values were found.
        return set.Count == 0 ? Array.Empty<string>() : set.ToList();
    }

    private static void Add(HashSet<string> set, string? value)
    {
        // Null, empty and whitespace-only values are skipped, and others are trimmed before
        // insertion, so " X1 " and "x1" collapse into one entry.
        if (!string.IsNullOrWhiteSpace(value))
            set.Add(value.Trim());
    }
}

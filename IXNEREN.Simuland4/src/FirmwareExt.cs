/*
 * Narrows a firmware list to the images a found device may be upgraded with, splitting on major
 * version 69. A device below that major version keeps only firmwares below it, and a device at or
 * above it keeps only those at or above it. A MIOS device keeps a copy of the whole list.
 */
using DeviceGenerator;
using IXNEREN.Share;
using Syncfusion.Data.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Simuland4
{
    public static class FirmwareExt
    {
        const int NEW_UPGRADE_VERSION_CUTOFF = 69;

        public static List<FwBase> FilterFwForEncrUpgrade(this IEnumerable<FwBase> fws, Projects.Cfg_DeviceIxnerenFound dmf)
        {
            List<FwBase> fwTempList = new List<FwBase>();
            // Tested before the general case, so MIOS devices skip the version split entirely.
            if (dmf is Projects.Cfg_DeviceMiosFound)
            {
                return fws.ToList();
            }
            else if (dmf is Projects.Cfg_DeviceIxnerenFound dmf2)
            {
                var project = dmf2.IxnerenProduct.GetProjectFromProduct();
                // The device's firmware is compared with 69.0 by the comparer, which is also given
                // the project of the device's product. For example, device 68.x gives -1, so
                // firmwares 68.x and 67.x are kept and 69.x and 70.x are dropped, while device
                // 69.x or 72.x keeps only 69.x and above. Any result other than -1, 0 or 1 throws.
                switch (FwVersionPositionalComparer.Default.CompareMajorVersion(dmf2.FwVerDevice, new FwVersion(new int[]{ NEW_UPGRADE_VERSION_CUTOFF, 0 }), project))
                {
                    case -1:

                        // Each firmware is checked on its first version numeral directly, not
                        // through the comparer.
                        fws.ForEach(x => { if (x.Version.VersionNumerals[0] < NEW_UPGRADE_VERSION_CUTOFF) fwTempList.Add(x); });
                        break;
                    case 0:
                    case 1:
                        fws.ForEach(x => { if (x.Version.VersionNumerals[0] >= NEW_UPGRADE_VERSION_CUTOFF) fwTempList.Add(x); });
                        break;
                    default:
                        throw new NotImplementedException();
                }
                return fwTempList;
            }
            // Reached only when dmf is null, since any non-null value passes the type test above;
            // the result is then an empty list.
            return fwTempList;
        }
    }
}

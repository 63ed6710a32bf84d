/*
 * Builds the device tree for configuration. GetAllDevicesTree asks
 * Cfg_DeviceTreeItem.GetAllDevicesList for the items and passes it a predicate. The predicate is
 * true for a device whose ToString text matches a name in the in-development list, which is
 * fetched lazily, and it is always false when the pUpgrade argument is set.
 */
using System;
using System.Collections.ObjectModel;
using IXNEREN.Share;
using IXNEREN.Simuland4.Devices;
using DeviceGenerator;

namespace IXNEREN.Projects.Device
{
    public class Cfg_DeviceTree
    {
        #region "Filter in development devices"
        private static string[] s_devicesToFilter;

        public static string[] DevicesToFilter
        {
            get
            {
                // The list is fetched on first read and kept for later reads; if the call returns
                // null, the next read calls it again.
                if (s_devicesToFilter == null)
                    s_devicesToFilter = DeviceIxneren.GetInDevelopmentDeviceNames();

                return s_devicesToFilter;
            }
        }
        #endregion filter in development devices
        public static Cfg_DeviceTree GetAllDevicesTree()
        {
            Cfg_DeviceTree ans = new Cfg_DeviceTree();
            ans.Tree = Cfg_DeviceTreeItem.GetAllDevicesList(DeviceInDevelopmentFilter);
            return ans;
        }

        private static bool DeviceInDevelopmentFilter(ProductIxneren device )
        {
            // With pUpgrade set, no device matches, so the list is not consulted at all.
            if(ApplicationArgs.Instance.IsArgSet("pUpgrade"))
                return false;

            foreach (string d in DevicesToFilter)
            {
                if (device.ToString().Equals(d))
                    return true;
            }
            return false;
        }

        private Cfg_DeviceTree() { }

        public ObservableCollection<Cfg_DeviceTreeItem> Tree { get; set; }

    }
}

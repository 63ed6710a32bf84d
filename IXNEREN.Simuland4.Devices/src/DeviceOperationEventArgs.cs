/*
 * Carries a configuration object and a property name as event data for device operations.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    public class DeviceOperationEventArgs : EventArgs
    {
        public BaseConfig Conf { get; set; }
        public string PropName { get; set; }
    }
}

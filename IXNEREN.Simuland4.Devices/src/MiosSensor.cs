/*
 * Plain data holder for a sensor: its product, a version number, and an IsVirtual flag that starts
 * as true.
 */
using System;
using System.Xml.Serialization;

using DeviceGenerator;
using IXNEREN.Devices;
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Simuland4.Devices
{
    #region MiosSensor
    public class MiosSensor
    {
        public ProductMios Product;
        public int Version;
        public bool IsVirtual = true;

        public MiosSensor()
        {
        }
    }
    #endregion
}

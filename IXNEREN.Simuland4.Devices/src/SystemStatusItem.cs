/*
 * Exposes the PoE firmware version only after string support is switched on, creating the item
 * from the flag's setter.
 */
using IXNEREN.Simuland4.SnmpSharpNet;
using ShareIxneren.Devices;
using IXNEREN.Share;
using IXNEREN.Devices;
using System;

namespace IXNEREN.Simuland4.Devices
{
    public class SystemStatusItem : StatusItemBase
    {
        bool                        _isPoeVersionStringSupported;

        public SystemStatusItem() { }

        public RWItem<FwVersion>    PoeVersion                  { get; set; }
        public bool                 IsPoeVersionStringSupported 
        { 
            get { return _isPoeVersionStringSupported; }
            set
            {
                // Assigning the current value does nothing. Each change builds a new PoeVersion
                // item read through a string-to-version converter, so PoeVersion stays null until
                // the flag is first set to true.
                if (value != _isPoeVersionStringSupported)
                {
                    _isPoeVersionStringSupported = value;
                    PoeVersion = new RWItem<FwVersion>() { Oid = new Oid(_oidBase + ".1.6.11.0"), Converter = new StringToFwVersionConverter() };
                }
            }
        }
    }
}

/*
 * Reports that no default configuration exists for a product and version, where the product is
 * either an Ixneren or a Mios enum value. Each constructor stores the given product and sets the
 * other one to enum value 0, which Message treats as unset. Message then formats translated text
 * from whichever product is set, plus the version.
 */
using DeviceGenerator;
using IXNEREN.Translates;
using System;

namespace IXNEREN.Simuland4.Devices
{
    public class DeviceNoDefaultConfigException : Exception
    {
        private ProductIxneren DeviceIxneren { get; set; }
        private ProductMios DeviceMios { get; set; }
        private int Version { get; set; }

        public DeviceNoDefaultConfigException(ProductIxneren device, int version)
        {
            DeviceIxneren = device;
            DeviceMios = (ProductMios)0;
            Version = version;
        }

        public DeviceNoDefaultConfigException(ProductMios device, int version)
        {
            DeviceMios = device;
            DeviceIxneren = (ProductIxneren)0;
            Version = version;
        }

        public override string Message
        {
            get
            {
                // A product passed as enum value 0 also counts as unset here, so such an exception
                // falls through to the next branch or to the unformatted text.
                if (!Equals(DeviceIxneren, (ProductIxneren)0))
                {
                    return string.Format(TM_Text.DeviceNoDefaultConfig_F2, Translates.Translate.GetEnumString(DeviceIxneren), Version.ToString());
                }
                else if (!Equals(DeviceMios, (ProductMios)0))
                {
                    return string.Format(TM_Text.DeviceNoDefaultConfig_F2, Translates.Translate.GetEnumString(DeviceMios), Version.ToString());
                }
                else
                {
                    return TM_Text.DeviceNoDefaultConfig;
                }
            }
        }
    }


}

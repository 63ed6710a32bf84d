/*
 * Builds the configuration of an Ixneren device with three items. These are a ping flag that is
 * true as both default and project value, a description with a fixed default text, and a serial
 * defaulting to that of the device.
 */
namespace IXNEREN.Projects
{
    public class FactoryConfig_Ixneren : FactoryConfig_Base
    {
        /// <summary>
        /// Hides the base Create; the base calls it for Ixneren devices.
        /// </summary>
        public static new DeviceConfig_Base Create(Cfg_DeviceIxneren d)
        {
            DeviceConfig_Ixneren deviceConfig = new DeviceConfig_Ixneren(d);

            CK_Base CK = new CK_Base { StringKey = "ip.pingEnabled" };
            deviceConfig.MyItems.Add(new CI_Bool { DefaultValue = true, ProjectValue = true, MyKey = CK });

            CK = new CK_Base { StringKey = "basic.description" };
            deviceConfig.MyItems.Add(new CI_String { DefaultValue = "Example Company", MyKey = CK });

            CK = new CK_Base { StringKey = "basic.serial" };
            deviceConfig.MyItems.Add(new CI_String { DefaultValue = d.Serial, MyKey = CK });

            return deviceConfig;
        }
    }
}

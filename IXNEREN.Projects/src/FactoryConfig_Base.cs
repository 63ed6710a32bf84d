namespace IXNEREN.Projects
{
    public class FactoryConfig_Base
    {
        /// <summary>
        /// Devices other than Ixneren get an empty base configuration.
        /// </summary>
        public static DeviceConfig_Base Create(Cfg_Device d) {
            if(d is Cfg_DeviceIxneren) {
                return FactoryConfig_Ixneren.Create((Cfg_DeviceIxneren)d);
            }

            return new DeviceConfig_Base(); 
        }
    }
}

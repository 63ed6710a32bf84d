/*
 * Offers a hidden button that lists devices; the property stores nothing, reading always true.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class MiosDevicesV01Config : MiosDevicesBaseConfig
    {
        [ValueDoNotDisplay]
        [ValueButton(ValueButtonEnum.MiosDeviceList)]
        public bool DeviceList
        {
            get => true;
            // ReSharper disable once ValueParameterNotUsed
            set { }
        }
    }
}

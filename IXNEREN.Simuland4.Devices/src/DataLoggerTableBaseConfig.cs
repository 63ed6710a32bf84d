/*
 * Indexed row type marked NoUsbConfig, with a hidden Name auto-property kept outside ReadProperty
 * storage.
 */
namespace IXNEREN.Simuland4.Devices
{
    [NoUsbConfig]
    public class DataLoggerTableBaseConfig : IndexConfig
    {
        [ValueDoNotDisplay()]
        public string Name { get; set; }
    }
}

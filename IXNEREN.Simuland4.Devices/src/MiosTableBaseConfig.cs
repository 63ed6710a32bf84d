/*
 * Marks table configs NoUsbConfig; MiosName is a plain hidden auto-property, not stored through
 * ReadProperty.
 */
namespace IXNEREN.Simuland4.Devices
{
    [NoUsbConfig()]
    public class MiosTableBaseConfig : IndexConfig
    {
        [ValueDoNotDisplay]
        public string MiosName { get; set; }
    }
}

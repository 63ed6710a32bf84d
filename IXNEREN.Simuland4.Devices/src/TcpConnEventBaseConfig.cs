/*
 * Indexed TCP event base with a plain Name, tagged NoUsbConfig.
 */
namespace IXNEREN.Simuland4.Devices
{
    [NoUsbConfig]
    public class TcpConnEventBaseConfig : IndexConfig
    {
        [ValueDoNotDisplay]
        public string Name { get; set; }
    }
}

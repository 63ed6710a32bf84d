/*
 * Base for per-port settings that holds the port index and name. It appends the index to the
 * inherited key, so base key K with PortIndex 3 becomes K[3].
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PortBaseConfig : BaseConfig, IPortConfig
    {
        [ValueDoNotDisplay]
        public int PortIndex { get; set; }

        [ValueDoNotDisplay]
        public string PortName { get; set; }

        [ValueDoNotDisplay]
        public override string Key => $"{base.Key}[{PortIndex}]";
    }
}

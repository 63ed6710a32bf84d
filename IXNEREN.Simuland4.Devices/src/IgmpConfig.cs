/*
 * Declares an empty Igmp base on BaseConfig and a V24 subclass with one stored Enabled flag.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class IgmpBaseConfig : BaseConfig
    {
    }

    public class IgmpV24Config : IgmpBaseConfig
    {
        public bool Enabled
        {
            get { return (bool)ReadProperty(() => Enabled); }
            set { WriteProperty(() => Enabled, value); }
        }
    }
}

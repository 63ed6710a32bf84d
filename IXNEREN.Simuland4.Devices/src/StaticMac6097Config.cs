
/*
 * Holds one static MAC entry: an enable flag, a MultiBools membership set and a MacAddr, each cast
 * from ReadProperty and written through WriteProperty.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class StaticMac6097Config : StaticMacBaseConfig
    {
        public bool Enabled { get => (bool)ReadProperty(() => Enabled); set => WriteProperty(() => Enabled, value); }

        public MultiBools Memberships { get => (MultiBools)ReadProperty(() => Memberships); set => WriteProperty(() => Memberships, value); }

        public MacAddr Mac { get => (MacAddr)ReadProperty(() => Mac); set => WriteProperty(() => Mac, value); }
    }
}

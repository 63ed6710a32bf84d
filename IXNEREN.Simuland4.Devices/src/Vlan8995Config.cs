/*
 * VLAN entry configuration whose fields are read and written through the base ReadProperty and
 * WriteProperty, keyed by a lambda that names each property. Vid is declared with range 0 to 4095;
 * Fid carries no range attributes.
 */
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Simuland4.Devices
{
    public class Vlan8995Config : VlanBaseConfig
    {

        [ValueMinValue(0)]
        [ValueMaxValue(4095)]
        public int Vid { get { return ((int)(ReadProperty(() => this.Vid))); } set { WriteProperty(() => this.Vid, value); } }   // int

        public int Fid { get { return ((int)(ReadProperty(() => this.Fid))); } set { WriteProperty(() => this.Fid, value); } }   // int

        public bool Enabled { get { return ((bool)(ReadProperty(() => this.Enabled))); } set { WriteProperty(() => this.Enabled, value); } }   // bool

        public MultiEnums Memberships { get { return ((MultiEnums)(ReadProperty(() => this.Memberships))); } set { WriteProperty(() => this.Memberships, value); } }   // arrayEnum
    }
}

/*
 * VLAN configuration classes whose values live in the base-class property store, reached through
 * ReadProperty and WriteProperty. Vlan107Config holds a VLAN id, an enable flag and memberships.
 * Vlan6097Config adds a priority override flag and a priority declared 0 to 7, and Vlan6393Config
 * inherits all of it unchanged. Both VLAN ids are declared 0 to 4095.
 */
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Simuland4.Devices
{
    public class Vlan107Config : VlanBaseConfig
    {

        [ValueMinValue(0)]
        [ValueMaxValue(4095)]
        public int Vid { get { return ((int)(ReadProperty(() => this.Vid))); } set { WriteProperty(() => this.Vid, value); } }   // int

        public bool Enabled { get { return ((bool)(ReadProperty(() => this.Enabled))); } set { WriteProperty(() => this.Enabled, value); } }   // bool

        public MultiEnums Memberships { get { return ((MultiEnums)(ReadProperty(() => this.Memberships))); } set { WriteProperty(() => this.Memberships, value); } }   // arrayEnum

    }

    public class Vlan6097Config : VlanBaseConfig
    {

        [ValueMinValue(0)]
        [ValueMaxValue(4095)]
        public int Vid { get { return ((int)(ReadProperty(() => this.Vid))); } set { WriteProperty(() => this.Vid, value); } }   // int

        public bool Enabled { get { return ((bool)(ReadProperty(() => this.Enabled))); } set { WriteProperty(() => this.Enabled, value); } }   // bool

        /// <summary>
        /// Assigning null is ignored and keeps the stored memberships; Vlan107Config has no such
        /// check.
        /// </summary>
        public MultiEnums Memberships { get { return ((MultiEnums)(ReadProperty(() => this.Memberships))); } set { if(value == null) return; WriteProperty(() => this.Memberships, value); } }   // arrayEnum
        public bool OverridePriority { get { return ((bool)(ReadProperty(() => this.OverridePriority))); } set { WriteProperty(() => this.OverridePriority, value); } }   // bool

        [ValueMinValue(0)]
        [ValueMaxValue(7)]
        public int Priority { get { return ((int)(ReadProperty(() => this.Priority))); } set { WriteProperty(() => this.Priority, value); } }   // int
    }

    public class Vlan6393Config : Vlan6097Config
    {
        /// <summary>
        /// Adds nothing to base construction; every field comes from Vlan6097Config.
        /// </summary>
        public Vlan6393Config(): base()
        {
        }
    }
}

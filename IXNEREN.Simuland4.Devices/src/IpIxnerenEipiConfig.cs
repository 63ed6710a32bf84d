/*
 * Adds DHCP and VLAN settings to IpIxnerenConfig, each stored through ReadProperty and
 * WriteProperty. VlanId and VlanPriority carry no min or max attributes, so unlike Vid and Pid in
 * the V55 class no range is declared here.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class IpIxnerenEipiConfig : IpIxnerenConfig
    {
        public bool UseDhcp
        {
            get => (bool)ReadProperty(() => UseDhcp);
            set => WriteProperty(() => UseDhcp, value);
        }
        public bool VlanEnabled
        {
            get => (bool)ReadProperty(() => VlanEnabled);
            set => WriteProperty(() => VlanEnabled, value);
        }
        public int VlanId
        {
            get => (int)ReadProperty(() => VlanId);
            set => WriteProperty(() => VlanId, value);
        }
        public int VlanPriority
        {
            get => (int)ReadProperty(() => VlanPriority);
            set => WriteProperty(() => VlanPriority, value);
        }
    }
}

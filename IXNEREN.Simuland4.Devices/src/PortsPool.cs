/*
 * Port options for initial priority, jumbo size, MDI control and status, egress mode, scheduling,
 * speeds and SFP compatibility. A second namespace block adds the speed enums to the same
 * namespace, and several of them take their numbers from other enums.
 */
using System.Net.Sockets;
using IXNEREN.Share;


namespace IXNEREN.Simuland4.Devices
{
	public enum PortInitialPriority
	{
		PortDefaults,
		TagOnly,
		IPOnly,
		Both_Mix,
		Both_Tag
	}
    public enum PortJumbo
    {
        Normal,
        Jumbo2k,
        Jumbo10k
    }

    /// <summary>
    /// Starts at 1, so the default value 0 of a PortMDIControl field has no name.
    /// </summary>
    public enum PortMDIControl
    {
        ForceMDI = 1,
        ForceMDIX = 2,
        AutoMDI = 3
    }
    public enum PortMDIStatus
    {
        MDI = 0,
        MDIX = 1
    }

    public enum PortAtu6097EgressMode
    {
        NoUnknownDa = 0,
        NoMulticastDa = 1,
        NoUnicastDa = 2,
        All = 3
    }

    public enum PortPriority6097Inital
    {
        Port = 0,
        Tag = 1,
        IP = 2,
        TagIP = 3
    }

    public enum PortPriority6097Schedule
    {
        RoundRobin = 0,
        Strict3 = 1,
        Strict32 = 2,
        StrictAll = 3
    }
}
namespace IXNEREN.Simuland4.Devices
{
    public enum PortSpeedSfp
    {
        /// <summary>
        /// Values come from PortSpeed100Tx: Speed1000X is 0, Speed100Fx is 1 and None is 2.
        /// </summary>
        Speed1000X = (int)Devices.PortSpeed100Tx.Speed100Fdx,
        Speed100Fx = (int)Devices.PortSpeed100Tx.Speed100Hdx,
        None = (int)Devices.PortSpeed100Tx.Speed10Fdx,
    }
    public enum PortSpeedSfp1000T
    {
        Speed1000Fdx = (int)PortSpeed1000T.Speed1000Fdx,
        Speed1000Hdx = (int)PortSpeed1000T.Speed1000Hdx,

        /// <summary>
        /// Follows Speed1000Hdx = 1 as 2, so Speed100Fdx is 3 here but 2 in PortSpeed1000T; only
        /// the first two members are tied to that enum.
        /// </summary>
        Speed1000X,
        Speed100Fdx = 3,
        Speed100Hdx = 4,

        Speed100Fx,
        Speed10Fdx = 6,
        Speed10Hdx = 7,

        /// <summary>
        /// Implicitly 8, after Speed10Hdx = 7.
        /// </summary>
        None,
    }

    public enum PortSpeed100Tx
    {
        Speed100Fdx = 0,
        Speed100Hdx = 1,
        Speed10Fdx = 2,
        Speed10Hdx = 3,
    }
    public enum PortSpeed1000T
    {
        Speed1000Fdx = 0,
        [ValueDoNotDisplay]
        Speed1000Hdx = 1,

        Speed100Fdx = 2,
        Speed100Hdx = 3,

        Speed10Fdx = 4,
        Speed10Hdx = 5,
    }

    public enum PortSfp10GCompatibility
    {
        Auto = 0,
        Force100 = 1,
        Force1000 = 2,
        Force10000 = 3
    }
    public enum PortSfpCompatibility
    {
        Auto = 0,
        Force100 = 1,
        Force1000 = 2
    }
}

using System.Linq.Expressions;
using IXNEREN.Simuland4.Devices.Operation;

namespace IXNEREN.Simuland4.Devices
{
	/// <summary>
	/// Marker type that adds no fields to the fiber link status.
	/// </summary>
	public class PortStatusSfp10S : PortFiberStatus
	{
	}
}

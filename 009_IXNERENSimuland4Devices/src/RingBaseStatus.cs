using System.Linq.Expressions;
using IXNEREN.Simuland4.Devices.Operation;

namespace IXNEREN.Simuland4.Devices
{
	/// <summary>
	/// Empty base for ring status that is not indexed.
	/// </summary>
	public class RingBaseStatus : BaseStatus
	{
	}
	
}

/*
 * Adds no members to PortBaseStatus; the twisted-pair, fiber and SFP-combo port status classes
 * derive from it.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
	public class PortBasicStatus : PortBaseStatus
	{

	}
}

/*
 * Adds no members to PortBaseStatus and serves only as a distinct type.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
	public class PortStatsBaseStatus : PortBaseStatus
	{
	}
}

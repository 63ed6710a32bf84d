/*
 * Adds no members to BaseStatus; RingIxnerenStatus derives from it.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
	public class RingBaseStatus : BaseStatus
	{
	}
	
}

/*
 * Combines IndexStatus with the ILabel_Ring interface and adds no members of its own.
 */
using System.Linq.Expressions;


namespace IXNEREN.Simuland4.Devices
{
	public class RingBaseIdxStatus : IndexStatus, ILabel_Ring
	{
				
	}
}

/*
 * Adds nothing to PortFiberStatus and carries only the inherited Link flag.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
	public class PortStatus100FxBb : PortFiberStatus
	{		
	}
}

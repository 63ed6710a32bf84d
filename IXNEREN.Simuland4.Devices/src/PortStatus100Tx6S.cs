/*
 * Same members as PortStatus100Tx: the inherited twisted-pair flags plus a PortSpeed100Tx Speed
 * with no attributes.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{	
	public class PortStatus100Tx6S : PortTwistStatus
	{
		#region Properties
		public PortSpeed100Tx Speed
		{
			get { return (PortSpeed100Tx)this.ReadProperty(() => this.Speed); }
			set { this.WriteProperty(() => this.Speed, value); }
		}

		#endregion
	}

}

/*
 * Same members as PortStatus1000T: the inherited twisted-pair flags plus a PortSpeed1000T Speed
 * marked ValueReadOnly.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
	public class PortStatus1000TBb : PortTwistStatus
	{
		#region Properties
		[ValueReadOnly]
		public PortSpeed1000T Speed
		{
			get { return (PortSpeed1000T)this.ReadProperty(() => this.Speed); }
			set { this.WriteProperty(() => this.Speed, value); }
		}
		#endregion

	}

}

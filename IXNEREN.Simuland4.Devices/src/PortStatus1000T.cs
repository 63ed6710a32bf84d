/*
 * Adds a PortSpeed1000T Speed marked ValueReadOnly to the link, MDI and auto-negotiation flags
 * inherited from PortTwistStatus.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
	public class PortStatus1000T : PortTwistStatus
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

/*
 * Adds a PortSpeedStatus Speed marked ValueReadOnly at Order 20 and an AnDone flag at Order 40 to
 * the fiber Link at Order 10. Order 30 is taken by MdiMdiX in PortStatusComboV064.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
	public class PortStatusSFPV064 : PortFiberStatus
	{
		#region Properties

		[Order(20)]
		[ValueReadOnly]
		public PortSpeedStatus Speed
		{
			get { return (PortSpeedStatus)this.ReadProperty(() => this.Speed); }
			set { this.WriteProperty(() => this.Speed, value); }
		}

		[Order(40)]
		public bool AnDone
		{
			get { return (bool)this.ReadProperty(() => this.AnDone); }
			set { this.WriteProperty(() => this.AnDone, value); }
		}
		#endregion
	}
}

/*
 * Has the same members as PortStatus1000TV064: a PortSpeedStatus Speed at Order 20, and MdiMdiX at
 * Order 30 in place of the inherited Mdi.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
	public class PortStatus100TxV064 : PortTwistStatus
	{
		#region Properties

		[Order(20)]
		public PortSpeedStatus Speed
		{
			get { return (PortSpeedStatus)this.ReadProperty(() => this.Speed); }
			set { this.WriteProperty(() => this.Speed, value); }
		}

		[ValueDoNotDisplay]
	    public override bool Mdi { get { return base.Mdi; } set { } }

		[Order(30)]
		[ValueRadioButton] //values must be mdi/mdix , else port's Mdi mask doesn't work !
		public virtual PortMDIStatus MdiMdiX
		{
			get { return (PortMDIStatus)this.ReadProperty(() => this.MdiMdiX); }
			set { this.WriteProperty(() => this.MdiMdiX, value); }
		}

		#endregion
	}
}

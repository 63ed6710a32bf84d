/*
 * Hides the inherited bool Mdi, exposes a radio-button MdiMdiX at Order 30 in its place, and adds
 * a PortSpeedStatus Speed at Order 20.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
	public class PortStatus1000TV064 : PortTwistStatus
	{
		#region Properties
		
		[Order(20)]
		public PortSpeedStatus Speed
		{
			get { return (PortSpeedStatus)this.ReadProperty(() => this.Speed); }
			set { this.WriteProperty(() => this.Speed, value); }
		}

		[ValueDoNotDisplay]
	    public override bool Mdi
	    {
		    // Reads return the base property's stored value and writes are discarded, so assigning
		    // Mdi changes nothing, and ValueDoNotDisplay hides it.
		    get { return base.Mdi; } set { }
	    }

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

/*
 * Adds a radio-button MdiMdiX to the SFP V064 status, so the Order values become Link 10, Speed
 * 20, MdiMdiX 30 and AnDone 40.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
	public class PortStatusComboV064 : PortStatusSFPV064
	{
		#region Properties

		[Order(30)]
		[ValueRadioButton] 
		public virtual PortMDIStatus MdiMdiX
		{
			get { return (PortMDIStatus)this.ReadProperty(() => this.MdiMdiX); }
			set { this.WriteProperty(() => this.MdiMdiX, value); }
		}
		#endregion
	}
}

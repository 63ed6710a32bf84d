/*
 * Adds an SfpMode SfpModule and a PortSpeedSfp1000T Speed, both marked ValueReadOnly, to the
 * inherited link, MDI and auto-negotiation flags.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
	public class PortStatus1000TSfp6S : PortTwistStatus
	{
		[ValueReadOnly]
		public SfpMode SfpModule
		{
			get { return (SfpMode)this.ReadProperty(() => this.SfpModule); }
			set { this.WriteProperty(() => this.SfpModule, value); }
		}

		[ValueReadOnly]
		public PortSpeedSfp1000T Speed
		{
			get { return (PortSpeedSfp1000T)this.ReadProperty(() => this.Speed); }
			set { this.WriteProperty(() => this.Speed, value); }
		}
	}
}

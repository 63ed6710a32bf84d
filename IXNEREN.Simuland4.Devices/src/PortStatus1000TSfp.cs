/*
 * Holds link, MDI, auto-negotiation, SFP module and speed status directly on PortBasicStatus
 * rather than through PortTwistStatus; SfpModule and Speed are marked ValueReadOnly.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
	public class PortStatus1000TSfp : PortBasicStatus
	{

		/// <summary>
		/// Port Link Status.
		/// </summary>
		public bool Link
		{
			get { return (bool)this.ReadProperty(() => this.Link); }
			set { this.WriteProperty(() => this.Link, value); }
		}

		/// <summary>
		/// This Mdi is a PortMDIStatus shown as radio buttons, not the bool Mdi of the twisted-pair
		/// classes, so values from the two kinds of Mdi cannot be assigned to each other.
		/// </summary>
		[ValueRadioButton]
		public PortMDIStatus Mdi
		{
			get { return (PortMDIStatus)this.ReadProperty(() => this.Mdi); }
			set { this.WriteProperty(() => this.Mdi, value); }
		}
		/// <summary>
		/// Auto Negotiation Done
		/// </summary>
		public bool AnDone
		{
			get { return (bool)this.ReadProperty(() => this.AnDone); }
			set { this.WriteProperty(() => this.AnDone, value); }
		}
		[ValueReadOnly]
		public SfpMode SfpModule
		{
			get { return (SfpMode)this.ReadProperty(() => this.SfpModule); }
			set { this.WriteProperty(() => this.SfpModule, value); }
		}
		[ValueReadOnly]
		public PortSpeed1000T Speed
		{
			get { return (PortSpeed1000T)this.ReadProperty(() => this.Speed); }
			set { this.WriteProperty(() => this.Speed, value); }
		}
	}
}

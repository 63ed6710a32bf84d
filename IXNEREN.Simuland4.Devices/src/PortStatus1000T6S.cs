/*
 * Declares its own Link, Mdi, AnDone and Speed on top of PortBasicStatus instead of inheriting
 * them from PortTwistStatus. None of them has an Order value, and its Mdi is neither virtual nor
 * overridable.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
	public class PortStatus1000T6S : PortBasicStatus
	{

		#region Properties
		/// <summary>
		/// Port Link Status.
		/// </summary>
		public bool Link
		{
			get { return (bool)this.ReadProperty(() => this.Link); }
			set { this.WriteProperty(() => this.Link, value); }
		}
		/// <summary>
		/// Port Link MDI.
		/// </summary>
		public bool Mdi
		{
			get { return (bool)this.ReadProperty(() => this.Mdi); }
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
		public PortSpeed1000T Speed
		{
			get { return (PortSpeed1000T)this.ReadProperty(() => this.Speed); }
			set { this.WriteProperty(() => this.Speed, value); }
		}

		#endregion
	}
}

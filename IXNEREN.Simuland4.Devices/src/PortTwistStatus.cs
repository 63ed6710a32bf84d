/*
 * Holds the link, MDI and auto-negotiation flags that the twisted-pair port statuses share, at
 * Order values 10, 25 and 40.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
	public class PortTwistStatus : PortBasicStatus
	{
		[Order(10)]
		public bool Link
		{
			get { return (bool)this.ReadProperty(() => this.Link); }
			set { this.WriteProperty(() => this.Link, value); }
		}

		/// <summary>
		/// Virtual so that the V064 subclasses can override it with a setter that drops writes and
		/// show MdiMdiX at Order 30 instead.
		/// </summary>
		[Order(25)]
		public virtual bool Mdi
		{
			get { return (bool)this.ReadProperty(() => this.Mdi); }
			set { this.WriteProperty(() => this.Mdi, value); }
		}

		[Order(40)]
		public bool AnDone
		{
			get { return (bool)this.ReadProperty(() => this.AnDone); }
			set { this.WriteProperty(() => this.AnDone, value); }
		}
	}

}

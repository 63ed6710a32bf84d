/*
 * Adds a Link flag, read and written through ReadProperty and WriteProperty, which the fiber port
 * status classes inherit.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
	public class PortFiberStatus : PortBasicStatus
	{
		#region Properties

		[Order(10)]
		public bool Link
		{
			get { return (bool)this.ReadProperty(() => this.Link); }
			set { this.WriteProperty(() => this.Link, value); }
		}


		#endregion

	}
}

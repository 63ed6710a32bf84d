/*
 * Adds a RingIxnerenState Status, stored through ReadProperty and WriteProperty, to the
 * non-indexed ring base.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
	public class RingIxnerenStatus : RingBaseStatus
	{
		#region Properties
		public RingIxnerenState Status
		{
			get { return (RingIxnerenState)this.ReadProperty(() => this.Status); }
			set { this.WriteProperty(() => this.Status, value); }
		}
		#endregion

	}
}

/*
 * Adds a RingIxnerenState Status to the indexed ring base; it matches RingIxnerenStatus but is
 * built on IndexStatus.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
	public class RingIxnerenIdxStatus : RingBaseIdxStatus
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

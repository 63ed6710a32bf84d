/*
 * Holds eight per-port traffic counters (total, broadcast, multicast and unicast, each for input
 * and output) and keeps their values through the inherited ReadProperty and WriteProperty, which
 * are passed a lambda naming the property. Order values from 0 to 70, in steps of ten, list the
 * counters in that sequence and leave gaps where later fields can be placed.
 */
using System.Linq.Expressions;
namespace IXNEREN.Simuland4.Devices
{
	/// <summary>
	/// Traffic counters held as signed int, so a counter above int.MaxValue cannot be held without
	/// wrapping to a negative value.
	/// </summary>
	public class PortStats6097Status : PortStatsBaseStatus
	{
		#region Properties
		[Order(0)]
		public int TotalIn
		{
			// The stored object is unboxed straight to int, so a value stored as uint or long
			// makes this getter throw InvalidCastException instead of converting it.
			get { return (int)this.ReadProperty(() => this.TotalIn); }
			set { this.WriteProperty(() => this.TotalIn, value); }
		}
		
		[Order(10)]
		public int TotalOut
		{
			get { return (int)this.ReadProperty(() => this.TotalOut); }
			set { this.WriteProperty(() => this.TotalOut, value); }
		}

		[Order(20)]
		public int BroadcastIn
		{
			get { return (int)this.ReadProperty(() => this.BroadcastIn); }
			set { this.WriteProperty(() => this.BroadcastIn, value); }
		}
		
		[Order(30)]
		public int BroadcastOut
		{
			get { return (int)this.ReadProperty(() => this.BroadcastOut); }
			set { this.WriteProperty(() => this.BroadcastOut, value); }
		}
		
		[Order(40)]
		public int MulticastIn
		{
			get { return (int)this.ReadProperty(() => this.MulticastIn); }
			set { this.WriteProperty(() => this.MulticastIn, value); }
		}
		
		[Order(50)]
		public int MulticastOut
		{
			get { return (int)this.ReadProperty(() => this.MulticastOut); }
			set { this.WriteProperty(() => this.MulticastOut, value); }
		}

		/// <summary>
		/// Order 60 lists unicast after multicast, so a new counter needs its own Order value to
		/// land in a chosen place.
		/// </summary>
		[Order(60)]
	    public int UnicastIn
	    {
		    get { return (int)this.ReadProperty(() => this.UnicastIn); }
		    set { this.WriteProperty(() => this.UnicastIn, value); }
	    }
		
		[Order(70)]
		public int UnicastOut
		{
			get { return (int)this.ReadProperty(() => this.UnicastOut); }
			set { this.WriteProperty(() => this.UnicastOut, value); }
		}
		#endregion

	}
}

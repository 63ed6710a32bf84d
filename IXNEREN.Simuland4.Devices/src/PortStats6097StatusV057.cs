/*
 * Adds five uint counters to the NoUsbConfig-marked SNMP port statistics: inbound discards, errors
 * and unknown protocols, and outbound discards and errors. Their Order values run from 80 to 120.
 */
using System.Linq.Expressions;
namespace IXNEREN.Simuland4.Devices
{
	public class PortStats6097StatusV057 : PortStats6097StatusSNMP
	{
		#region Properties
		[Order(80)]
		public uint DiscardsIn
		{
			// Unboxes to uint, so a counter stored as int or long throws InvalidCastException when
			// read.
			get { return (uint)this.ReadProperty(() => this.DiscardsIn); }
			set { this.WriteProperty(() => this.DiscardsIn, value); }
		}
		[Order(90)]
		public uint ErrorIn
		{
			get { return (uint)this.ReadProperty(() => this.ErrorIn); }
			set { this.WriteProperty(() => this.ErrorIn, value); }
		}
		[Order(100)]
		public uint UnknownProtosIn
		{
			get { return (uint)this.ReadProperty(() => this.UnknownProtosIn); }
			set { this.WriteProperty(() => this.UnknownProtosIn, value); }
		}
		[Order(110)]
		public uint DiscardsOut
		{
			get { return (uint)this.ReadProperty(() => this.DiscardsOut); }
			set { this.WriteProperty(() => this.DiscardsOut, value); }
		}
		[Order(120)]
		public uint ErrorsOut
		{
			get { return (uint)this.ReadProperty(() => this.ErrorsOut); }
			set { this.WriteProperty(() => this.ErrorsOut, value); }
		}
		#endregion

	}
}

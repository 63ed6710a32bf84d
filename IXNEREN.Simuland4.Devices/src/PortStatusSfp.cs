
/*
 * Adds a PortSpeed1000T Speed marked ValueReadOnly, with no Order value, to the fiber Link flag.
 */
namespace IXNEREN.Simuland4.Devices
{
	public class PortStatusSfp : PortFiberStatus
	{
		#region Properties

		[ValueReadOnly]
		public PortSpeed1000T Speed
		{
			get { return (PortSpeed1000T)this.ReadProperty(() => this.Speed); }
			set { this.WriteProperty(() => this.Speed, value); }
		}
		#endregion
	}
}

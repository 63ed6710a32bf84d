/*
 * Adds a PortSpeed100Tx Speed, with no ValueReadOnly and no Order value, to the inherited
 * twisted-pair flags.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{	
	public class PortStatus100Tx : PortTwistStatus
	{
		#region Properties

		public PortSpeed100Tx Speed
		{
			get { return (PortSpeed100Tx)this.ReadProperty(() => this.Speed); }
			set { this.WriteProperty(() => this.Speed, value); }
		}

		#endregion

	}

}

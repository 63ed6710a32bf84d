/*
 * Adds an SfpMode SfpModule marked ValueReadOnly to the fiber Link flag and defines no Speed of
 * its own.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
	public class PortStatusSfp6S : PortFiberStatus
	{

		#region Properties
		[ValueReadOnly]
		public SfpMode SfpModule
		{
			get { return (SfpMode)this.ReadProperty(() => this.SfpModule); }
			set { this.WriteProperty(() => this.SfpModule, value); }
		}
		#endregion
	}
}

/*
 * Reads a raw ring status code through a PgmRegSwitch at 30, 1 and maps nine known codes to
 * RingIxnerenState values. Any other code gives Unknown, and only ReadObject is overridden.
 */
namespace IXNEREN.Simuland4.Devices
{
	// Forceresult IO_ARM_CPU_MAXI
	public class PgmRingStatus:PgmProtocol
	{
		//fields ------------------
		//methods -----------------
		protected override  object 
		ReadObject( )
		{
			PgmRegSwitch PgmRegSwitchRingStatus =
				new PgmRegSwitch( 30, 1 );
			// 0 maps to Off; codes not listed, such as 1, map to Unknown rather than null.
			switch ( (int)PgmRegSwitchRingStatus.Read( Con ) ) {
				case 75:
					return RingIxnerenState.MasterBackup;
				case 64:
					return RingIxnerenState.MasterCheck;
				case 68:
					return RingIxnerenState.MasterLoop;
				case 79:
					return RingIxnerenState.MasterFail;
				case 0:
					return RingIxnerenState.Off;
				case 43:
					return RingIxnerenState.SlaveBackup;
				case 47:
					return RingIxnerenState.SlaveFail;
				case 32:
					return RingIxnerenState.SlaveListen;
				case 34:
					return RingIxnerenState.SlaveLoop;
				default:
					return RingIxnerenState.Unknown;
			}
		}
	}
}

/*
 * Writes one value into two bit ranges of the same port index. The second range goes through its
 * own PgmRegUniSwitchPort, while reads come from the first range alone.
 */
namespace IXNEREN.Simuland4.Devices
{
	public class PgmRegUniSwitchPortDual:PgmRegUniSwitchPort
	{
		//fields --------------
		protected PgmRegUniSwitchPort reg2;
		//methods -------------

		public
		PgmRegUniSwitchPortDual( int idx, int reg1, int bitH1, int bitL1, int reg2, int bitH2, int bitL2 )
			:base( idx, reg1, bitH1, bitL1 )
		{
			this.reg2 = new PgmRegUniSwitchPort( idx, reg2, bitH2, bitL2 );
		}

		protected override void 
		WriteObject( object o )
		{
			base.WriteObject( o );
			// The second write runs after the first, each doing its own read-modify-write.
			this.reg2.Write( Con, o );
		}
	}//PgmRegUniSwitchPortDual
}

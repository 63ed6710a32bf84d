/*
 * Handles only DataOffset 0, reading and writing the ring version as a RingIxnerenVersion through
 * one PgmRegSwitch at 0x1e, 0x00 held per instance. Any other offset reads null and ignores
 * writes.
 */
namespace IXNEREN.Simuland4.Devices
{
	public class PgmRing1E:PgmProtocol
	{
		//fields --------------
		protected int DataOffset;
		PgmRegSwitch p = new PgmRegSwitch(0x1e, 0x00);
		//methods -------------

		public PgmRing1E( int d )
		{
			DataOffset = d;
		}

		protected override  object 
		ReadObject( )
		{
			if (DataOffset == 0) {
			
				// The raw register value is cast straight to the enum, so unknown codes pass
				// through unchecked.
				return (RingIxnerenVersion) this.p.Read(this.Con);
			}

			return null;
		}

		protected override  void 
		WriteObject( object o )
		{
			if (DataOffset == 0) {
				RingIxnerenVersion rmv = (RingIxnerenVersion)o;
				this.p.Write(Con, (int)rmv);
			}
		}
	}
}

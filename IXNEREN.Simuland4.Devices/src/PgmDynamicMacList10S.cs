using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
	// DX107 addr table
	public class PgmDynamicMacList10S : PgmProtocol
	{
		#region Private/Protected Members
		private int[] PortRemap;     //Array of ports to be recognized
		private string[] PortNames;  //Array of names of ports
		#endregion

		#region Public Methods
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="remap">Array of ports to be recognised</param>
		/// <param name="pname">Array of names of ports</param>
		public PgmDynamicMacList10S(int[] remap, string[] pname)
		{
			PortRemap = remap;
			PortNames = pname;
		}
		#endregion //Public Methods

		#region Private/Protected Methods

		/// <summary>
		/// Method to receive Dynamic Mac address from DX107
		/// </summary>
		/// <returns>Dynamic MAC address table of SW board</returns>
		protected override object ReadObject()
		{
			// Request corresponding to the Read Command
			List<byte> opt = new List<byte>();

			// Immitate the PgmDynamicMac mechanism
			// An internal counter is supposed to be raised here. Counter based on the DX107 behaviour
			List<DynamicMacDX107Status> mst = new List<DynamicMacDX107Status>();
			// One reader is reused, with its public DataOffset changed for each request.
			var t = new PgmDynamicMac10S(0, PortRemap, PortNames);   // Reset the address/ needed to check the overflow condition

			//... Emulate the DX107 by continuing until all remaining entries are zero
			for (int i = 0; i < 8 * 1024; i++)          // (i: DataOffset)   This should be ok as long as the die size is what it should be
			{
				t.DataOffset = i;
				DynamicMacDX107Status r;
				try
				{
					r = (DynamicMacDX107Status)t.Read(Con);   // This is the one that holds the all important dynamic mac entry
				}
				catch
				{
					// A failed read is passed on to the caller.
					throw;
				}

				if (r.Mac != null)      // Ensure it was actually valid
					mst.Add(r);        // Submit it into the list.
				// The device returns the index it actually read; an index below the request means
				// the table wrapped, so reading stops.
				if (r.Idx < i)          // i.e. r.Index smaller than req Index? (Keep reading if they're equal)
					break;         // If index:DataOffset is less than request, no more entries
				// The loop then adds one, so the next request is the entry after the one returned;
				// device indexes can skip ahead.
				i = r.Idx;             // Update ITR to the idx of the last valid entry
			}

			return mst.ToArray();
		}
		#endregion //Private/Protected Methods
	}
}

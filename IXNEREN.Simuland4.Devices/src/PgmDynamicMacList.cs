using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Base class for data exchange to read dynamic addresses list
    /// </summary>
    public class PgmDynamicMacList : PgmProtocol
    {
        #region Private/Protected Members
        private int[] PortRemap;     //Array of ports to be recognised
        private string[] PortNames;  //Array of names of ports
        #endregion //Private/Protected Members

        #region Public Methods
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="remap">Array of ports to be recognised</param>
        /// <param name="pname">Array of names of ports</param>
        public PgmDynamicMacList(int[] remap, string[] pname)
        {
            PortRemap = remap;
            PortNames = pname;
        }
        #endregion //Public Methods

        #region Private/Protected Methods

        /// <summary>
        /// Method to receive Dynamic Mac address from 6097
        /// </summary>
        /// <returns>Dynamic MAC address table of 6097 board</returns>
        protected override object ReadObject()
        {
            // Request corresponding to the Read Command
            List<byte> opt = new List<byte>();

            // This should be ok as long as the die size is less than 8k
            List<DynamicMac6097Status> mst = new List<DynamicMac6097Status>();

            // Reads entries from 0 upward and stops at the first one with age 0; a full table ends
            // after 8196 reads.
            for (int i = 0; i < 8196; i++)
            {
                // A new reader per entry, so each request carries its own index.
                var t = new PgmDynamicMac(i, PortRemap, PortNames);
                var r = (DynamicMac6097Status)t.Read(Con);
                if (r.Age == 0) // We've hit the end of the list?
                    break;
                mst.Add(r);
            }

            return mst.ToArray();
        }
        #endregion //Private/Protected Methods
    }
}

using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Base class for data exchange to read dynamic addresses and their port mapping 
    /// </summary>
    public class PgmDynamicMac10S : PgmProtocol
    {
        #region Private/Protected Members
        /// <summary>
        /// Index/offset to start of the protocol payload
        /// </summary>
        public int DataOffset;

        private int[] PortRemap;     //Array of ports to be recognised
        private string[] PortNames;  //Array of names of ports
        #endregion //Private/Protected Members

        #region Public Methods
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ofst">Index/offset to start of the protocol payload</param>
        /// <param name="remap">Array of ports to be recognised</param>
        /// <param name="pname">Array of names of ports</param>
        public PgmDynamicMac10S(int ofst, int[] remap, string[] pname)
        {
            DataOffset = ofst;

            List<int> remp = new List<int>();
            List<string> pnam = new List<string>();
            
            for (int i = 0; i < remap.Length; i++)
            {
                if (remap[i] != 99)
                {
                    remp.Add(remap[i]);
                    pnam.Add(pname[i]);
                }
            }
            
            PortRemap = remp.ToArray();
            PortNames = pnam.ToArray();
        }
        #endregion //Public Methods

        #region Private/Protected Methods
        /// <summary>
        /// Method to receive Dynamic Mac address and ports from DX107
        /// </summary>
        /// <returns>Mac and Port table of DX107</returns>
        protected override object ReadObject()
        {
            // Request corresponding to the Read Command
            List<byte> opt = new List<byte>();
            opt.Add((byte)'J');
            // The 16-bit entry index is sent high byte first after 'J'.
            opt.Add((byte)((DataOffset >> 8) & 0xFF));
            opt.Add((byte)(DataOffset & 0xFF));

            Con.ExchangePacket(opt);   // Send request and Recieve reply

            //... Read from Response
            int[] Response = new int[5];
            for (int i = 0; i < Response.Length; i++)
            {
                Response[i] = (int)opt[1 + (2 * i)] << 8;
                Response[i] += (int)opt[2 + (2 * i)];
            }

			//... Decode Result 
			DynamicMacDX107Status mcs = new DynamicMacDX107Status();
            // Word 4: bit 0 marks the entry valid, bit 1 is the age, bits 2..12 the multicast port
            // mask, bits 3..6 the unicast port number.
            mcs.Age = (Response[4] >> 1) & 1;
            mcs.Idx = Response[0];
            if ((Response[4] & 1) == 0) // The data is marked as invalid (end of list)
                return mcs;         // Return a status with no MAC Address

            //... Calculate Mac addr
            MacAddr mca = new MacAddr();
            for (int i = 0; i < 3; i++)
            {
                mca.MacBytes[(2 * i) + 0] = (byte)((Response[1 + i] >> 8) & 0xFF);
                mca.MacBytes[(2 * i) + 1] = (byte)((Response[1 + i] >> 0) & 0xFF);
            }
            mcs.Mac = mca;

            //The Actives mask is from port 1 at bit 2 to port 11 at bit 12
            bool[] Actives = new bool[11];
            // Bit 0 of the first MAC byte is the multicast bit.
            if ((mcs.Mac.MacBytes[0] & 1) > 0) // Multicast entries set relevant port
            {
                for (int i = 0; i < Actives.Length; i++)
                    Actives[i] = (Response[4] >> (2 + i)) % 2 == 1;
            }
            else  // Unicast entries select unique port from the 11
            {
                // Get bits 3:6
                for (int i = 0; i < Actives.Length; i++)
                    Actives[i] = ((Response[4] >> 3) & 0x0f) == i;
            }

            mcs.Items = new MultiBools(PortRemap.Length, false);
            for (int i = 0; i < mcs.Items.Count; i++)
            {
                mcs.Items[i].Name = PortNames[i];
                mcs.Items[i].Value = Actives[PortRemap[i]];
            }
            return mcs;
        }
        #endregion //Private/Protected Methods
    }
}

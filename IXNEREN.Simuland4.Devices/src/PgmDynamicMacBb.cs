using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{

    /// <summary>
    /// Base class for data exchange to read dynamic addresses and their port mapping 
    /// </summary>
    public class PgmDynamicMacBb : PgmProtocol
    {
        #region Private/Protected Members
        /// <summary>
        /// Index/offset to start of the protocol payload
        /// </summary>
        protected int DataOffset;  // Where in the protocol the requested data is

        private int Slot;            //Slot where data comes from
        private int[] PortRemap;     //Array of ports to be recognised
        private string[] PortNames;  //Array of names of ports
        #endregion //Private/Protected Members

        #region Public Methods
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="slot">Data slot</param>
        /// <param name="ofst">Index/offset to start of the protocol payload</param>
        /// <param name="remap">Array of ports to be recognised</param>
        /// <param name="pname">Array of names of ports</param>
        public PgmDynamicMacBb(int slot, int ofst, int[] remap, string[] pname)
        {
            // The arrays are kept as given and 99 is not filtered here, so every remap value must
            // be 0..10.
            DataOffset = ofst;
            Slot = slot;
            PortRemap = remap;
            PortNames = pname;
        }
        #endregion //Public Methods

        #region Private/Protected Methods
        /// <summary>
        /// Method to receive Dynamic Mac address from baseband board
        /// </summary>
        /// <returns>Port status of baseband board</returns>
        protected override object ReadObject()
        {
            // Request corresponding to the Read Command
            List<byte> opt = new List<byte>();
            // Request is 'W', then the slot byte, then the 16-bit index high byte first.
            opt.Add((byte)'W');
            opt.Add((byte)(Slot & 0xFF));
            opt.Add((byte)((DataOffset >> 8) & 0xFF));
            opt.Add((byte)(DataOffset & 0xFF));

            Con.ExchangePacket(opt);   // Send request and Recieve reply

            // STATUS ...
            int[] Response = new int[5];
            for (int i = 0; i < Response.Length; i++)
            {
                Response[i] = (int)opt[1 + (2 * i)] << 8;
                Response[i] += (int)opt[2 + (2 * i)];
            }

            //... Decode Mac addr .. Deal with the weird message format
            DynamicMacBbStatus mcs = new DynamicMacBbStatus();
            mcs.Slot = Slot;
            // Here the age is the raw low nibble of word 1, with no state parsing.
            mcs.Age = (Response[1] >> 0) & 0x0f;

            MacAddr mca = new MacAddr();
            for (int i = 0; i < 3; i++)
            {
                mca.MacBytes[(2 * i) + 0] = (byte)((Response[2 + i] >> 8) & 0xFF);
                mca.MacBytes[(2 * i) + 1] = (byte)((Response[2 + i] >> 0) & 0xFF);
            }
            mcs.Mac = mca;

            bool[] Actives = new bool[11];
            for (int i = 0; i < 11; i++)
                Actives[i] = (Response[1] >> (4 + i)) % 2 == 1;

            mcs.Ports = new MultiBools(PortRemap.Length, false);
            for (int i = 0; i < mcs.Ports.Count; i++)
            {
                mcs.Ports[i].Name = PortNames[i];
                mcs.Ports[i].Value = Actives[PortRemap[i]];
            }
            return mcs;
        }
        #endregion //Private/Protected Methods
    }
}

using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Base class for data exchange to read dynamic addresses
    /// </summary>
    public class PgmDynamicMac : PgmProtocol
    {
        #region Private/Protected Members
        /// <summary>
        /// Index/offset to start of the protocol payload
        /// </summary>
        protected int DataOffset;  // Where in the protocol the requested data is

        /// <summary>
        /// Both arrays are filtered in step, so PortNames[i] always labels PortRemap[i].
        /// </summary>
        int[] PortRemap;     //Array of ports to be recognised
        string[] PortNames;  //Array of names of ports
        #endregion //Private/Protected Members

        #region Public Methods
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ofst">Index/offset to start of the protocol payload</param>
        /// <param name="remap">Array of ports to be recognised</param>
        /// <param name="pname">Array of names of ports</param>
        public PgmDynamicMac(int ofst, int[] remap, string[] pname)
        {
            DataOffset = ofst;

            List<int> remp = new List<int>();
            List<string> pnam = new List<string>();

            for (int i = 0; i < remap.Length; i++)
            {
                // 99 marks a port to drop; pname must be at least as long as remap.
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
        /// Method to receive Dynamic Mac address from 6097
        /// </summary>
        /// <returns>Dynamic MAC address table of 6097 board</returns>
        protected override object ReadObject()
        {
            // Request corresponding to the Read Command
            List<byte> opt = new List<byte>() { (byte)'J', (byte)((DataOffset >> 8) & 0xFF), (byte)(DataOffset & 0xFF) };

            Con.ExchangePacket(opt);   // Send request and Recieve reply

            // STATUS ...
            int[] Response = new int[5];
            // The reply holds five 16-bit big-endian words at bytes 1..10, so at least 11 bytes
            // must come back.
            for (int i = 0; i < Response.Length; i++)
            {
                Response[i] = (int)opt[1 + (2 * i)] << 8;
                Response[i] += (int)opt[2 + (2 * i)];
            }
            //... Decode Mac addr .. Deal with the weird message format
            DynamicMac6097Status mcs = new DynamicMac6097Status();
            MacAddr mca = new MacAddr();
            // Words 2..4 give the MAC high byte first, so word 2 = 0x0011 gives MAC bytes 00 11.
            for (int i = 0; i < 3; i++)
            {
                mca.MacBytes[(2 * i) + 0] = (byte)((Response[2 + i] >> 8) & 0xFF);
                mca.MacBytes[(2 * i) + 1] = (byte)((Response[2 + i] >> 0) & 0xFF);
            }
            mcs.Mac = mca;

            // Calculate entry Type
            int EntryStatus = PgmProtocolHelper.ParseAtuEntry_Age_IgnoreState((Response[1] >> 0) & 0x0f);
            mcs.EntryType = PgmProtocolHelper.ParseAtuEntry_Type(EntryStatus, mca.MacBytes[0]);
            // Calculate Entry Age of Static types
            mcs.Age = PgmProtocolHelper.ParseAtuEntry_Age_WithState(EntryStatus, mcs.EntryType);

            //The dynamic mask is from port 1 at bit 4 to port 11 at bit 14
            bool[] Actives = new bool[11];
            for (int i = 0; i < 11; i++)
                Actives[i] = (Response[1] >> (4 + i)) % 2 == 1;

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

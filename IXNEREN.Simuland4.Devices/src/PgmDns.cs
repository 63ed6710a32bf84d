using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Base class for data exchange to read and write DNS server IP address
    /// </summary>
    public class PgmDns : PgmProtocol
    {
        #region Public Methods

        public PgmDns() 
	    {}
        #endregion //Public Methods

        #region Private/Protected Methods
        /// <summary>
        /// Method to receive device DNS server IP address
        /// </summary>
        /// <returns>DNS server IP address</returns>
        protected override object ReadObject()
        {
            List<byte> opt = new List<byte>();
            // Request is 'm',0; the reply overwrites the list, and the address is taken from bytes
            // 1..4.
            opt.Add((byte)'m');
            opt.Add(0);

            Con.ExchangePacket(opt);
            byte[] bytesR = new byte[4];
            for (int i = 0; i < 4; i++)
                bytesR[i] = opt[1 + i];
            return new IpAddr(bytesR);
        }

        /// <summary>
        /// Method to send device DNS server IP address
        /// </summary>
        /// <param name="o">DNS server IP address</param>
        protected override void WriteObject(object o)
        {
            IpAddr ipt = (IpAddr)o;
            List<byte> opt = new List<byte>();
            // Write request is 'l',0 followed by the four address bytes.
            opt.Add((byte)'l');
            opt.Add(0);
            byte[] b = ipt.AddrBytes;  // Ip
            for (int i = 0; i < 4; i++)
            {
                byte ch = b[i];
                opt.Add(ch);
            }
            Con.ExchangePacket(opt);
        }
        #endregion //Private/Protected Methods
    }
}

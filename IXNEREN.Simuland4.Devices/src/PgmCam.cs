using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices 
{
    /// <summary>
    /// Base class for data exchange to read and write camera parameters
    /// This protocol handles only one camera setting each time read or written
    /// </summary>
    public class PgmCam : PgmProtocol
    {
        /// <summary>
        /// Index/offset to start of the protocol payload
        /// </summary>
        protected int DataOffset;
        /// <summary>
        /// Index/offset to start of the protocol payload second part
        /// </summary>
        protected int DataOffset2;

        /// <summary>
        /// Active/current operation
        /// </summary>
        protected int What;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="d">Index/offset to start of the protocol payload configuration index</param>
        /// <param name="d2">Index/offset to start of the protocol payload port index</param>
        public PgmCam(int d, int d2)
        {
            // DataOffset selects the setting (1 model, 2 IP address, 3 command mode) and is sent
            // as the third request byte; DataOffset2 is the port and the fourth byte.
            DataOffset = d;
            DataOffset2 = d2;
        }

        /// <summary>
        /// Method to receive camera configuration
        /// </summary>
        /// <returns>Camera configuration acquired</returns>
        protected override object ReadObject()
        {
            // Request is 'q','1',setting,port; ExchangePacket puts the reply into the same list,
            // so the value is read from Get[1] on.
            List<byte> Get = new List<byte>();
            Get.Add((byte)'q');
            Get.Add((byte)'1');
            Get.Add((byte)DataOffset);
            Get.Add((byte)DataOffset2);
            Con.ExchangePacket(Get);
            switch (DataOffset)
            {
                case 1:
                    switch (Get[1])
                    {
                        case 0: return CamModel.Other;
                        case 1: return CamModel.Axis;
                        default : return null; 
                    } 
                case 2:
                    // IP address
                    byte[] bytesR = new byte[4];
                    // The reply carries the four address bytes at positions 1..4.
                    for (int i = 0; i < 4; i++)
                        bytesR[i] = Get[1 + i];
                    return new IpAddr(bytesR);
                
                case 3:
                    switch (Get[1])
                    {
                        case 0: return CamCmdMode.HTTP_GET;
                        case 1: return CamCmdMode.HTTP_PUT;
                        default : return null;
                    }
                default:
                    return null;
            }
        }

        /// <summary>
        /// Method to send camera configuration
        /// </summary>
        /// <param name="o">Camera configuration to send</param>
        protected override void WriteObject(object o)
        {
            // Write request is 'p','1',setting,port followed by the value bytes.
            List<byte> Set = new List<byte>();
            Set.Add((byte)'p');
            Set.Add((byte)'1');
            Set.Add((byte)DataOffset);
            Set.Add((byte)DataOffset2);
            switch (DataOffset)
            {
                case 1:
                    var m = (CamModel)o;
                    int n = 0;
                    switch (m)
                    {
                        case CamModel.Other: n = 0; break;
                        case CamModel.Axis: n = 1; break;
                    }
                    // An unlisted model value leaves n at 0, which is sent as Other.
                    Set.Add((byte)n);
                    break;
                
                case 2:
                    var m2 = ((IpAddr)o).AddrBytes;
                    for (int i = 0; i < 4; ++i)
                    {
                        var kk = m2[i];
                        Set.Add(kk);
                    }
                    break;
               
                case 3:
                    CamCmdMode cam = (CamCmdMode)o;
                    int camIdx = 0;
                    switch (cam)
                    {
                        case CamCmdMode.HTTP_GET: camIdx = 0; break;
                        case CamCmdMode.HTTP_PUT: camIdx = 1; break;
                    }
                    Set.Add((byte)camIdx);
                    break;
            }
            // An unknown DataOffset still sends the header with no value bytes.
            Con.ExchangePacket(Set);
        }
    }
}

/*
 * Audio radio settings: an on/off flag, a multicast address, four RTP ports, an output channel and
 * a volume. Each property goes through the inherited ReadProperty and WriteProperty calls keyed by
 * a lambda naming it. Each getter casts the returned object back to the property's type.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class EipiRadioConfig : EipiBaseConfig
    {
        public bool Enabled
        {
            get { return (bool)ReadProperty(() => this.Enabled); }
            set { WriteProperty(() => this.Enabled, value); }
        }

        /// <summary>
        /// No IpRange attribute is declared here, so nothing on this class limits the address to a
        /// multicast block.
        /// </summary>
        public IpAddr IpMulticast
        {
            get { return (IpAddr)ReadProperty(() => this.IpMulticast); }
            set { WriteProperty(() => this.IpMulticast, value); }
        }

        /// <summary>
        /// Port bounds start at 1, so port 0 falls outside the declared range; 65535 is the largest
        /// UDP port number.
        /// </summary>
        [ValueMinValue(1)]
        [ValueMaxValue(65535)]
        public int RtpPort1
        {
            get { return (int)ReadProperty(() => this.RtpPort1); }
            set { WriteProperty(() => this.RtpPort1, value); }
        }

        [ValueMinValue(1)]
        [ValueMaxValue(65535)]
        public int RtpPort2
        {
            get { return (int)ReadProperty(() => this.RtpPort2); }
            set { WriteProperty(() => this.RtpPort2, value); }
        }

        [ValueMinValue(1)]
        [ValueMaxValue(65535)]
        public int RtpPort3
        {
            get { return (int)ReadProperty(() => this.RtpPort3); }
            set { WriteProperty(() => this.RtpPort3, value); }
        }

        [ValueMinValue(1)]
        [ValueMaxValue(65535)]
        public int RtpPort4
        {
            get { return (int)ReadProperty(() => this.RtpPort4); }
            set { WriteProperty(() => this.RtpPort4, value); }
        }

        public AudioChannel OutputChannel
        {
            get { return (AudioChannel)ReadProperty(() => this.OutputChannel); }
            set { WriteProperty(() => this.OutputChannel, value); }
        }

        /// <summary>
        /// Volume is declared between 0 and 100.
        /// </summary>
        [ValueMinValue(0)]
        [ValueMaxValue(100)]
        public int Volume
        {
            get { return (int)ReadProperty(() => this.Volume); }
            set { WriteProperty(() => this.Volume, value); }
        }
    }
}

/*
 * Holds the phone settings of an Eipi device: an on/off switch, a name, the active call manager,
 * the RTP port, the audio output channel, and volume and gain. Each value goes through
 * ReadProperty and WriteProperty keyed by its property, and only the int properties declare
 * bounds.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Internal, unlike the other Eipi groups, so it cannot be used outside this assembly.
    /// </summary>
    internal class EipiPhoneConfig : EipiBaseConfig
    {

        public bool Enabled
        {
            get { return (bool)ReadProperty(() => this.Enabled); }
            set { WriteProperty(() => this.Enabled, value); }
        }

        /// <summary>
        /// PhoneName has no length or content limit declared, and the getter casts the stored value
        /// to string, which lets null through as null.
        /// </summary>
        public string PhoneName
        {
            get { return (string)ReadProperty(() => this.PhoneName); }
            set { WriteProperty(() => this.PhoneName, value); }
        }

        public CallManager4 ActiveManager
        {
            get { return (CallManager4)ReadProperty(() => this.ActiveManager); }
            set { WriteProperty(() => this.ActiveManager, value); }
        }

        /// <summary>
        /// UDP port 1 to 65535; port 0 is excluded.
        /// </summary>
        [ValueMinValue(1)]
        [ValueMaxValue(65535)]
        public int RtpPort
        {
            get { return (int)ReadProperty(() => this.RtpPort); }
            set { WriteProperty(() => this.RtpPort, value); }
        }

        /// <summary>
        /// The getter casts back to AudioChannel, so the value stored under this key has to be of
        /// that enum type.
        /// </summary>
        public AudioChannel OutputChannel
        {
            get { return (AudioChannel)ReadProperty(() => this.OutputChannel); }
            set { WriteProperty(() => this.OutputChannel, value); }
        }

        /// <summary>
        /// Volume and Gain both use a 0 to 100 scale.
        /// </summary>
        [ValueMinValue(0)]
        [ValueMaxValue(100)]
        public int Volume
        {
            get { return (int)ReadProperty(() => this.Volume); }
            set { WriteProperty(() => this.Volume, value); }
        }

        [ValueMinValue(0)]
        [ValueMaxValue(100)]
        public int Gain
        {
            get { return (int)ReadProperty(() => this.Gain); }
            set { WriteProperty(() => this.Gain, value); }
        }

    }
}

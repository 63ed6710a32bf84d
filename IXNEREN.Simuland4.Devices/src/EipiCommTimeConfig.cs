/*
 * Holds seven communication timing values for an Eipi device group, each an int kept through the
 * inherited ReadProperty and WriteProperty under a key taken from the property named in the
 * lambda. Every property carries the same 0 to 10000 limits as attributes, and none reads another,
 * so they can be set in any order.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Communication timing values, each 0 to 10000; 0 is allowed for every one.
    /// </summary>
    public class EipiCommTimeConfig : EipiBaseConfig
    {
        /// <summary>
        /// The setter hands the value to WriteProperty unchanged; the 0 and 10000 bounds exist only
        /// as attributes, so this setter itself checks nothing.
        /// </summary>
        [ValueMinValue(0)]
        [ValueMaxValue(10000)]
        public int CallManagerResponse
        {
            // The getter casts whatever ReadProperty returns to int, so the value stored under
            // this key has to be an int.
            get { return (int)ReadProperty(() => this.CallManagerResponse); }
            set { WriteProperty(() => this.CallManagerResponse, value); }
        }

        [ValueMinValue(0)]
        [ValueMaxValue(10000)]
        public int RingingMax
        {
            get { return (int)ReadProperty(() => this.RingingMax); }
            set { WriteProperty(() => this.RingingMax, value); }
        }

        [ValueMinValue(0)]
        [ValueMaxValue(10000)]
        public int CallConnectionMax
        {
            get { return (int)ReadProperty(() => this.CallConnectionMax); }
            set { WriteProperty(() => this.CallConnectionMax, value); }
        }

        [ValueMinValue(0)]
        [ValueMaxValue(10000)]
        public int VoiceTimeout
        {
            get { return (int)ReadProperty(() => this.VoiceTimeout); }
            set { WriteProperty(() => this.VoiceTimeout, value); }
        }

        [ValueMinValue(0)]
        [ValueMaxValue(10000)]
        public int Redial
        {
            get { return (int)ReadProperty(() => this.Redial); }
            set { WriteProperty(() => this.Redial, value); }
        }

        [ValueMinValue(0)]
        [ValueMaxValue(10000)]
        public int MaxCmTimeout
        {
            get { return (int)ReadProperty(() => this.MaxCmTimeout); }
            set { WriteProperty(() => this.MaxCmTimeout, value); }
        }

        /// <summary>
        /// The misspelt name is the key ReadProperty and WriteProperty use, so renaming it changes
        /// that key.
        /// </summary>
        [ValueMinValue(0)]
        [ValueMaxValue(10000)]
        public int IncommingCallResponse
        {
            get { return (int)ReadProperty(() => this.IncommingCallResponse); }
            set { WriteProperty(() => this.IncommingCallResponse, value); }
        }

    }
}

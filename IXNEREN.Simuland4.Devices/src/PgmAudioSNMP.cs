/*
 * Gets and sets one audio setting over SNMP through Con, at OID 1.7.7.{offset}.0, where the offset
 * is fixed by the constructor. ReadObject turns the integer reply into the enum chosen for that
 * offset, and at offsets 11 and 12 the optional type T picks between two enums. WriteObject sends
 * integers, a 1/2 flag or an IP address unchanged. Offsets outside the listed cases read as null
 * and write nothing.
 */
using System;

using System.Windows;

namespace IXNEREN.Simuland4.Devices
{
        class PgmAudioSNMP : IXNEREN.Simuland4.Devices.PgmProtocol
        {
            protected int DataOffset;
            /// <summary>
            /// Optional enum type that changes how offsets 11 and 12 are decoded. It is null unless
            /// the two-argument constructor is used.
            /// </summary>
            protected System.Type T;

            public PgmAudioSNMP(int d)
            {
            DataOffset = d;
            // A null T makes offsets 11 and 12 use their default enums, AudioCodecObreto and
            // AudioFormatV04.
            T = null;
            }
            /// <summary>
            /// Pass typeof(AudioCodecObretoV20) with offset 11, or typeof(AudioSamplerate) with
            /// offset 12, to get those enums instead. Any other type has no effect.
            /// </summary>
            public PgmAudioSNMP(int d, System.Type tp) 
            {
                DataOffset = d;
                T = tp;
            }

            protected override object ReadObject() 
            {
                int value = 0;
                IpAddr ip = new IpAddr();
               
                switch (DataOffset)
                {
                    case 10: 
                        // The offset is also the OID component, so offset 10 reads 1.7.7.10.0.
                        value = (int)Con.SnmpGetIxneren(string.Format("1.7.7.{0}.0", DataOffset), value);
                        return (AudioModeV04)value;
                    case 11: 
                        value = (int)Con.SnmpGetIxneren(string.Format("1.7.7.{0}.0", DataOffset), value);
                        if(T!=null)
                        {
                            // An exact type match is needed. Without it, control falls through to
                            // the default enum below.
                            if(T.Equals(typeof(AudioCodecObretoV20)))
                            {
                                return (AudioCodecObretoV20)value;
                            }
                        }
                        return (AudioCodecObreto)value;
                    case 12: 
                        value = (int)Con.SnmpGetIxneren(string.Format("1.7.7.{0}.0", DataOffset), value);
                        if(T!=null)
                        {
                            // As with offset 11, only typeof(AudioSamplerate) switches the result.
                            // Otherwise AudioFormatV04 is returned.
                            if(T.Equals(typeof(AudioSamplerate)))
                            {
                                return (AudioSamplerate)value;
                            }
                        }
                        return (AudioFormatV04)value;
                    case 16: 
                        value = (int)Con.SnmpGetIxneren(string.Format("1.7.7.{0}.0", DataOffset), value);
                        return (AudioInputMode)value;
                    case 17:
                        value = (int)Con.SnmpGetIxneren(string.Format("1.7.7.{0}.0", DataOffset), value);
                        // Only 1 is true. The write side sends 2 for false.
                        return value == 1;
                    case 18:
                        value = (int)Con.SnmpGetIxneren(string.Format("1.7.7.{0}.0", DataOffset), value);
                        return (AudioChannelsMode)value;
                    case 13: 
                    case 14: 
                    case 15: 
                    case 21: 
                    case 23: 
                        // These offsets return the plain integer with no enum mapping.
                        value = (int)Con.SnmpGetIxneren(string.Format("1.7.7.{0}.0", DataOffset), value);
                        return value;
                    case 20: 
                    case 22: 
                        // The IpAddr passed in sets the expected type, and the result is cast back
                        // to IpAddr.
                        ip = (IpAddr)Con.SnmpGetIxneren(string.Format("1.7.7.{0}.0", DataOffset), ip);
                        return ip;
                    default: break;
                }
                return null;
            }
            protected override void WriteObject(object o) 
            {
                int value = 0;
                bool b = false;
                IpAddr ip = new IpAddr();
                switch (DataOffset)
                {
                    case 10: 
                    case 11: 
                    case 12: 
                    case 13: 
                    case 14: 
                    case 15: 
                    case 16: 
                    case 18: 
                    case 21:
                    case 23:
                        // Enum-valued settings are written as their raw int, the inverse of the
                        // casts in ReadObject. The boxed value must unbox as int.
                        value = (int)o;
                        Con.SnmpSetIxneren(string.Format("1.7.7.{0}.0", DataOffset), value);
                        break;
                    case 17: 
                        b = (bool)o;
                        // Encodes true as 1 and false as 2.
                        Con.SnmpSetIxneren(string.Format("1.7.7.{0}.0", DataOffset), b?1:2);
                        break;
                    case 20: 
                    case 22:
                        ip = (IpAddr)o;
                        // Sends the IpAddr object itself to Con for offsets 20 and 22.
                        Con.SnmpSetIxneren(string.Format("1.7.7.{0}.0", DataOffset), ip);
                        break;
                    default: break;
                }
            }
        }
}

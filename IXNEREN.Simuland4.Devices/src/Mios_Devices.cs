/*
 * Describes device signals as register-and-bit pairs and keeps a catalog of device templates from
 * which new devices are cloned by type. Mios_RegisterBitArray covers a run of consecutive bits
 * under one name pattern.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace IXNEREN.Simuland4.Devices
{
    #region Mios_Devices

    /// <summary>
    /// Lets XmlSerializer write and read Mios_RegisterBitArray objects where a Mios_RegisterBit is
    /// declared.
    /// </summary>
    [XmlInclude(typeof(Mios_RegisterBitArray))]
    public class Mios_RegisterBit
    {
        public Mios_RegisterBit()
        {
        }

        public Mios_RegisterBit(ushort register, byte bit, string name)
        {
            Register = register;
            Bit = bit;
            Name = name;
        }
        public ushort Register { get; set; }
        public byte Bit { get; set; }
        public string Name { get; set; }

        public string Text   // device names in list, used list without display name property
        {
            get
            {
                return Name;
            }
        }
        public uint Value   // filed for devices list form
        {
            get
            {
                // Packs the register into the upper 16 bits and the bit into the lower ones:
                // Register 3 with Bit 5 gives 196608 + 5 = 196613.
                return (((uint)Register) << 16) + Bit;
            }
        }
    }

    public class Mios_RegisterBitArray : Mios_RegisterBit
    {
        public Mios_RegisterBitArray()
        {
        }

        public Mios_RegisterBitArray(ushort register, byte first_bit, byte count, string name_prefix, string name_postfix)
            : base(register, first_bit, name_prefix + "{0}" + name_postfix)
        {
            Count = count;
        }
        public byte Count { get; set; }
    }

    public class Mios_Devices
    {
        private List<Mios_Device> mdl;

        public Mios_Devices()
        {
            mdl = new List<Mios_Device>();
        }

        public List<Mios_Device> DeviceList
        {
            get { return mdl; }
        }

        /// <summary>
        /// Returns a copy of the first template whose Type matches, under the given ID, or null
        /// when none matches.
        /// </summary>
        public Mios_Device newDevice(UInt32 deviceId, byte type)
        {
            foreach (Mios_Device md in mdl)
                if (md.Type == type)
                    return new Mios_Device(deviceId, md);
            return null;
        }
    }
    #endregion
}

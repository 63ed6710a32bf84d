/*
 * Static lookup tables that give, for each ProductMios model, how many input and output points it
 * has and, for a zero-based index, the register and bit of each point together with its labels. A
 * caller asks GetCountInputs or GetCountOutputs first, then calls GetInputs or GetOutputs for
 * indices 0 to count minus one. The counts match the index ranges in the getters, for example
 * 4+1+1+4+32+4 = 46 for X1IPIOM inputs. Depending on the model, an index past the handled ranges
 * yields a placeholder entry, the combined entry or null. Each result is a DeviceMios_NameRegBit
 * whose values cannot change after construction.
 */
using DeviceGenerator;

namespace IXNEREN.Simuland4.Devices
{
  public class DeviceMios
  {
    public DeviceMios()
    {
    }
    /// <summary>
    /// Returns the number of input points GetInputs defines for the model; a product not listed
    /// gives 0, so a loop driven by it does nothing.
    /// </summary>
    static public int GetCountInputs(ProductMios p)
    {
      switch (p)
      {
        case ProductMios.X1AW2V: // RENEW

        case ProductMios.X1AW2VM: // RENEW
          return 6;
        case ProductMios.X2AW2: // RENEW
        case ProductMios.X2AW2M: // RENEW
          return 12;
        case ProductMios.X4W100:
          return 4; 
        case ProductMios.X1IPR:
          return 7; // ( optocouplers 1-6 ) + ( 1-6 to one report )
        case ProductMios.X2PERIMETER:
          return 17;
        case ProductMios.X1IPIOM:
        case ProductMios.X1PIO:
          // 4 digital inputs, the tamper input, the combined input, 4 resistive change bits, 32
          // interval bits (4 inputs times 8 intervals) and 4 interval-change bits make 46.
          return 46;
        case ProductMios.X1IPIOM10:
        case ProductMios.X1PIO10:
          // Same layout with 8 digital and 8 resistive inputs: 8+1+1+8+64+8 = 90.
          return 90;
      }
      return 0;
    }
    /// <summary>
    /// Maps a model and zero-based input index to its key name, display name, register and bit,
    /// using the per-model index layout counted in GetCountInputs.
    /// </summary>
    static public DeviceMios_NameRegBit GetInputs(ProductMios p, int idx)
    {
      switch (p)
      {
        case ProductMios.X1AW2V: // RENEW
        case ProductMios.X1AW2VM: // RENEW
          switch (idx)
          {
            // Both AW2V variants keep all six temperature events in register 16646, at bits 1, 5,
            // 9, 13, 17 and 18, which are not contiguous.
            case 0: return new DeviceMios_NameRegBit("T1", "Temp high limit", 16646, 1);
            case 1: return new DeviceMios_NameRegBit("T1", "Temp low limit", 16646, 5);
            case 2: return new DeviceMios_NameRegBit("T1", "Temp change (up/down)", 16646, 9);
            case 3: return new DeviceMios_NameRegBit("T1", "Temp change (value)", 16646, 13);
            case 4: return new DeviceMios_NameRegBit("T1", "Temp regular timeout", 16646, 17);
            case 5: return new DeviceMios_NameRegBit("T1", "Temp still timeout", 16646, 18);
          }
          // An index outside 0-5 still gets an entry, with a generated name and both register and
          // bit 0.
          return new DeviceMios_NameRegBit("T1", string.Format("T1 {0}", idx + 1), 0, 0);
        case ProductMios.X2AW2: // RENEW
        case ProductMios.X2AW2M: // RENEW
          switch (idx)
          {
            case 0: return new DeviceMios_NameRegBit("TH1", "Temp high limit", 16646, 1);
            case 1: return new DeviceMios_NameRegBit("TH1", "Temp low limit", 16646, 5);
            case 2: return new DeviceMios_NameRegBit("TH1", "Temp change (up/down)", 16646, 9);
            case 3: return new DeviceMios_NameRegBit("TH1", "Temp change (value)", 16646, 13);
            case 4: return new DeviceMios_NameRegBit("TH1", "Temp regular timeout", 16646, 17);
            case 5: return new DeviceMios_NameRegBit("TH1", "Temp still timeout", 16646, 18);
            // Humidity events repeat the temperature bit pattern in register 16654, eight above
            // the temperature register.
            case 6: return new DeviceMios_NameRegBit("TH1", "Humi high limit", 16654, 1);
            case 7: return new DeviceMios_NameRegBit("TH1", "Humi low limit", 16654, 5);
            case 8: return new DeviceMios_NameRegBit("TH1", "Humi change (up/down)", 16654, 9);
            case 9: return new DeviceMios_NameRegBit("TH1", "Humi change (value)", 16654, 13);
            case 10: return new DeviceMios_NameRegBit("TH1", "Humi regular timeout", 16654, 17);
            case 11: return new DeviceMios_NameRegBit("TH1", "Humi still timeout", 16654, 18);
          }
          return new DeviceMios_NameRegBit("TH1", string.Format("TH1 {0}", idx + 1), 0, 0);
        case ProductMios.X4W100:
          string name = null;
          switch (idx)
          {
            case 0: name = "Dry"; break;
            case 1: name = "Moist"; break;
            case 2: name = "Wet"; break;
            case 3: name = "Cable fault"; break;
            default: name = string.Format("H2O {0}", idx + 1); break;
          }
          // All four water states share register 12547 with bit idx + 1, so Dry is bit 1 and Cable
          // fault bit 4; an index past 3 gets a generated name and the same bit rule.
          return new DeviceMios_NameRegBit("H2O", name, 12547, idx + 1); 
        case ProductMios.X1IPR:
          // Inputs 1-6 are bits 1-6 of register 8449. Every index of 6 or more returns the
          // combined 'IN 1-6' entry at register 8451 bit 1, which has an empty KeyName because it
          // uses the three-argument constructor.
          if (idx < 6) return new DeviceMios_NameRegBit(string.Format("IN{0}", idx + 1), string.Format("IN{0}", idx + 1), 8449, idx + 1);
          else return new DeviceMios_NameRegBit(string.Format("IN 1-6"), 8451, 1);
        case ProductMios.X2PERIMETER:
          if (idx < 16) return new DeviceMios_NameRegBit(string.Format("IN{0}", idx + 1), string.Format("IN{0}", idx + 1), 8449, idx + 1);
          else return new DeviceMios_NameRegBit(string.Format("IN 1-16"), 8451, 1);
        case ProductMios.X1IPIOM:
        case ProductMios.X1PIO:
          // Worked example: idx 7 is 'ResistiveIN2 change' at register 9501 bit 13. For idx 20,
          // (20-10)/8 = 1 and (20-10)%8 = 2, giving 'ResistiveIN2 interval 3' at register 9525 bit
          // 3. idx 43 is 'ResistiveIN2 interval change' at register 9540 bit 2.
          if (idx < 4) return new DeviceMios_NameRegBit(string.Format("IN{0}", idx + 1), string.Format("IN{0}", idx + 1), 8449, idx + 1);
          else if (idx == 4) return new DeviceMios_NameRegBit(string.Format("IN{0} / Tamper", idx + 1), 8449, idx + 1);
          else if (idx == 5) return new DeviceMios_NameRegBit(string.Format("IN 1-5"), 8451, 1);
          else if (idx < 10) return new DeviceMios_NameRegBit(string.Format("ResistiveIN{0} change", 1 + idx - 6), 9500 + idx - 6, 13);
          else if (idx < 10 + 32) return new DeviceMios_NameRegBit(string.Format("ResistiveIN{0} interval {1}", 1 + ((idx - 10) / 8), 1 + ((idx - 10) % 8)), 9524 + ((idx - 10) / 8), 1 + ((idx - 10) % 8));
          else if (idx < 10 + 32 + 4) return new DeviceMios_NameRegBit(string.Format("ResistiveIN{0} interval change", 1 + idx - 10 - 32), 9540, 1 + idx - 10 - 32);
          // An index of 46 or more leaves the switch and returns null.
          break;

        case ProductMios.X1IPIOM10:
        case ProductMios.X1PIO10:
          // Same scheme, shifted by the four extra digital inputs; the interval block starts at
          // idx 18, so idx 27 is 'ResistiveIN2 interval 2' at register 9525 bit 2.
          if (idx < 8) return new DeviceMios_NameRegBit(string.Format("IN{0}", idx + 1), string.Format("IN{0}", idx + 1), 8449, idx + 1);
          else if (idx == 8) return new DeviceMios_NameRegBit(string.Format("IN{0} / Tamper", idx + 1), 8449, idx + 1);
          else if (idx == 9) return new DeviceMios_NameRegBit(string.Format("IN 1-9"), 8451, 1);
          else if (idx < 18) return new DeviceMios_NameRegBit(string.Format("ResistiveIN{0} change", 1 + idx - 10), 9500 + idx - 10, 13);
          else if (idx < 18 + 64) return new DeviceMios_NameRegBit(string.Format("ResistiveIN{0} interval {1}", 1 + ((idx - 18) / 8), 1 + ((idx - 18) % 8)), 9524 + ((idx - 18) / 8), 1 + ((idx - 18) % 8));
          else if (idx < 18 + 64 + 8) return new DeviceMios_NameRegBit(string.Format("ResistiveIN{0} interval change", 1 + idx - 18 - 64), 9540, 1 + idx - 18 - 64);
          break;
      }
      return null;
    }
    /// <summary>
    /// Returns the number of output points GetOutputs defines; the AW2 sensor models and any
    /// unlisted product have none.
    /// </summary>
    static public int GetCountOutputs(ProductMios p)
    {
      switch (p)
      {
        case ProductMios.X1AW2V: // RENEW
        case ProductMios.X1AW2VM: // RENEW
        case ProductMios.X2AW2: // RENEW
        case ProductMios.X2AW2M: // RENEW
          return 0;
        case ProductMios.X4W100:
          return 3; // (output1) + (output1 hand) + (output pulse)  
        case ProductMios.X1IPR:
          return 19; 
        case ProductMios.X2PERIMETER:
          return 25; 
        case ProductMios.X1IPIOM:
        case ProductMios.X1PIO:
          return 95; // OUT1 - OUT2 - (OUT1-2) + OUT1 OVERRIDE - OUT2 OVERRIDE +
                                                          //  OUT1 PULSE - OUT2 PULSE + (R_OUT1_ENABLE -
                                                          //  R_OUT8_ENABLE) + ( R_OUT1_VALUE - R_OUT8_VALUE) +
                                                          //  ROUT1 PRESET1 - ROUT8_PRESET1 + ... +
                                                          //  R_OUT1_PRESET8 - R_OUT8_PRESET8 + (R_OUT1_PRESET - R_OUT8_PRESET)
        case ProductMios.X1IPIOM10:
        case ProductMios.X1PIO10:
          return 16; // OUT1 - OUT2 - OUT3 - OUT4 - OUT5 - (OUT1-5) +
                                                            //  OUT1 OVERRIDE - OUT2 OVERRIDE - OUT3 OVERRIDE - OUT4 OVERRIDE - OUT5 OVERRIDE +
                                                            //  OUT1 PULSE - OUT2 PULSE - OUT3 PULSE - OUT4 PULSE - OUT5 PULSE
      }
      return 0;
    }
    /// <summary>
    /// Maps a model and zero-based output index to its entry. Plain outputs use register 4098,
    /// overrides 4100 and pulses 4101, with the output number as the bit; the combined entry is
    /// register 4098 bit 0.
    /// </summary>
    static public DeviceMios_NameRegBit GetOutputs(ProductMios p, int idx)
    {
      switch (p)
      {
        case ProductMios.X1AW2V: // RENEW
        case ProductMios.X1AW2VM: // RENEW
        case ProductMios.X2AW2: // RENEW
        case ProductMios.X2AW2M: // RENEW
          // These models leave the switch and return null, matching their output count of 0.
          break;
        case ProductMios.X4W100:
          // X4W100 entries use the three-argument constructor, so their KeyName is empty.
          if (idx >= 0 && idx < 1) return new DeviceMios_NameRegBit(string.Format("OUT{0}", idx + 1), 4098, idx + 1);
          else if (idx >= 1 && idx < 2) return new DeviceMios_NameRegBit(string.Format("OUT{0} OVERRIDE", (idx - 1) + 1), 4100, (idx - 1) + 1);
          else if (idx >= 2 && idx < 3) return new DeviceMios_NameRegBit(string.Format("OUT{0} PULSE", (idx - 2) + 1), 4101, (idx - 2) + 1);
          break;
        case ProductMios.X2PERIMETER:
          if (idx >= 0 && idx < 8) return new DeviceMios_NameRegBit(string.Format("OUT{0}", idx + 1), string.Format("OUT{0}", idx + 1), 4098, idx + 1);
          else if (idx == 8) return new DeviceMios_NameRegBit(string.Format("OUT 1-8"), 4098, 0);
          else if (idx >= 9 && idx < 17) return new DeviceMios_NameRegBit(string.Format("OUT{0}", (idx - 9) + 1), string.Format("OUT{0} OVERRIDE", (idx - 9) + 1), 4100, (idx - 9) + 1);
          else if (idx >= 17 && idx < 25) return new DeviceMios_NameRegBit(string.Format("OUT{0}", (idx - 17) + 1), string.Format("OUT{0} PULSE", (idx - 17) + 1), 4101, (idx - 17) + 1);
          break;
        case ProductMios.X1IPR:
          if (idx >= 0 && idx < 6) return new DeviceMios_NameRegBit(string.Format("OUT{0}", idx + 1), string.Format("OUT{0}", idx + 1), 4098, idx + 1);
          else if (idx == 6) return new DeviceMios_NameRegBit(string.Format("OUT 1-6"), 4098, 0);
          else if (idx >= 7 && idx < 13) return new DeviceMios_NameRegBit(string.Format("OUT{0}", (idx - 7) + 1), string.Format("OUT{0} OVERRIDE", (idx - 7) + 1), 4100, (idx - 7) + 1);
          else if (idx >= 13 && idx < 19) return new DeviceMios_NameRegBit(string.Format("OUT{0}", (idx - 13) + 1), string.Format("OUT{0} PULSE", (idx - 13) + 1), 4101, (idx - 13) + 1);
          break;
        case ProductMios.X1IPIOM:
        case ProductMios.X1PIO:
          if (idx >= 0 && idx < 2) return new DeviceMios_NameRegBit(string.Format("OUT{0}", idx + 1), string.Format("OUT{0}", idx + 1), 4098, idx + 1);          
          else if (idx == 2) return new DeviceMios_NameRegBit(string.Format("OUT 1-2"), 4098, 0);
          else if (idx >= 3 && idx < 5) return new DeviceMios_NameRegBit(string.Format("OUT{0}", (idx - 3) + 1), string.Format("OUT{0} OVERRIDE", (idx - 3) + 1), 4100, (idx - 3) + 1);
          else if (idx >= 5 && idx < 7) return new DeviceMios_NameRegBit(string.Format("OUT{0}", (idx - 5) + 1), string.Format("OUT{0} PULSE", (idx - 5) + 1), 4101, (idx - 5) + 1);
          else if (idx >= 7 && idx < 15) return new DeviceMios_NameRegBit(string.Format("ROUT{0}", (idx - 7) + 1), string.Format("ResistiveOUT{0} Enable", (idx - 7) + 1), 5121, (idx - 7) + 1);
          else if (idx >= 15 && idx < 23) return new DeviceMios_NameRegBit(string.Format("ROUT{0}", (idx - 15) + 1), string.Format("ResistiveOUT{0} Value", (idx - 15) + 1), 5121 + 3 + (idx - 15), 0);
          else if (idx >= 23 && idx < 23 + 64) return new DeviceMios_NameRegBit(string.Format("ROUT{0}", 1 + ((idx - 23) / 8)), string.Format("ResistiveOUT{0} load Preset{1}", 1 + ((idx - 23) / 8), 1 + ((idx - 23) % 8)), 5132 + ((idx - 23) / 8), 1 + ((idx - 23) % 8));
          else if (idx >= 23 + 64 && idx < 23 + 64 + 8) return new DeviceMios_NameRegBit(string.Format("ROUT{0}", (idx - 23 - 64) + 1), string.Format("ResistiveOUT{0} load Preset", (idx - 23 - 64) + 1), 5132 + (idx - 23 - 64), 0);
          // An index of 95 or more returns null.
          break;
        case ProductMios.X1IPIOM10:
        case ProductMios.X1PIO10:
          if (idx >= 0 && idx < 5) return new DeviceMios_NameRegBit(string.Format("OUT{0}", idx + 1), string.Format("OUT{0}", idx + 1), 4098, idx + 1);
          else if (idx == 5) return new DeviceMios_NameRegBit(string.Format("OUT 1-5"), 4098, 0);
          else if (idx >= 6 && idx < 11) return new DeviceMios_NameRegBit(string.Format("OUT{0}", (idx - 6) + 1), string.Format("OUT{0} OVERRIDE", (idx - 6) + 1), 4100, (idx - 6) + 1);
          else if (idx >= 11 && idx < 16) return new DeviceMios_NameRegBit(string.Format("OUT{0}", (idx - 11) + 1), string.Format("OUT{0} PULSE", (idx - 11) + 1), 4101, (idx - 11) + 1);
          break;
      }
      return null;
    }
    static public void GetProducts()
    {
    }
  }
  /// <summary>
  /// One input or output point: a grouping key, a display name, a register number and a bit within
  /// that register, all set only by the constructors.
  /// </summary>
  public class DeviceMios_NameRegBit
  {
    public DeviceMios_NameRegBit(string k, string name, int reg, int bit)
    {
      KeyName = k;
      Name = name;
      Reg = reg;
      Bit = bit;
    }
    /// <summary>
    /// Variant without a key; KeyName is set to the empty string.
    /// </summary>
    public DeviceMios_NameRegBit(string name, int reg, int bit)
    : this("", name, reg, bit)
    {
    }
    public string KeyName
    {
      get;
      private set;
    }
    public string Name
    {
      get;
      private set;
    }
    public int Reg
    {
      get;
      private set;
    }
    public int Bit
    {
      get;
      private set;
    }
  }
}

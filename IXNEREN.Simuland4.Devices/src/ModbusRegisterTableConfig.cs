/*
 * Modbus register table entry with a register type, a start address, a register count and a
 * word-order flag, ordered 10 to 40.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
  public class ModbusRegisterTableConfig : ModbusTableBaseConfig, ILabel_ModbusRegisterTable
  {
    [ValueOffline(ModbusRegisterType.None), Order(10)]
    public ModbusRegisterType Type
    {
      get { return (ModbusRegisterType)ReadProperty(() => Type); }
      set { WriteProperty(() => Type, value); }
    }
    /// <summary>
    /// Address is virtual so that ModbusRegisterTableConfigV01 can override it with a wider range;
    /// here it runs from 1 to 10000.
    /// </summary>
    [ValueMinValue(1), ValueMaxValue(10000), ValueOffline(1), Order(20)]
    public virtual int Address
    {
      get { return (int)ReadProperty(() => Address); }
      set { WriteProperty(() => Address, value); }
    }
    /// <summary>
    /// Count runs from 1 to 32, and both Address and Count use 1 as their offline value.
    /// </summary>
    [ValueMinValue(1), ValueMaxValue(32), ValueOffline(1), Order(30)]
    public int Count
    {
      get { return (int)ReadProperty(() => Count); }
      set { WriteProperty(() => Count, value); }
    }
    [ValueOffline(false), Order(40)]
    public bool ReverseWordOrder
    {
      get { return (bool)ReadProperty(() => ReverseWordOrder); }
      set { WriteProperty(() => ReverseWordOrder, value); }
    }
  }
}

/*
 * Modbus settings stored as numbers: the bus mode, slave mode and register type enums reserve 0
 * for None, so their default value means none, while ComboParserType starts at DeviceId = 0.
 */
namespace IXNEREN.Simuland4.Devices
{
    public enum ModbusBusMode
    {
        None = 0,
        Master_RTU = 1,
        Slave_RTU = 2
    }

    public enum ModbusSlaveMode
    {
        None = 0,
        TCP = 1,
        RTU = 2
    }

    public enum ModbusRegisterType
    {
        None = 0,
        Coil = 1,
        Discrete = 2,
        Holding = 3,
        Input = 4
    }

    public enum ComboParserType
    {
        DeviceId = 0,
        RegisterIn = 1,
        RegisterOut = 2,
        BitIn = 3,
        BitOut = 4
    }
}

/*
 * Port status with one int power-consumption reading, virtual so subclasses may override it.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PoePowerBaseStatus : PortBaseStatus
    {
        public virtual int CurrentPowerConsumption { get { return (int)ReadProperty(() => CurrentPowerConsumption); } set { WriteProperty(() => CurrentPowerConsumption, value); } }
    }

}

using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Bazova trida stavu teploty
    /// </summary>
    public class TemperatureBaseStatus : BaseStatus
    {
    }
}

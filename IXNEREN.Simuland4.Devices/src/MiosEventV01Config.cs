/*
 * Wraps a single MiosEventRow as one indexed table entry, stored through ReadProperty.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class MiosEventV01Config : MiosTableBaseConfig
    {
        public MiosEventRow Event
        {
            get => (MiosEventRow)ReadProperty(() => Event);
            set => WriteProperty(() => Event, value);
        }
    }
}

/*
 * Wraps a single MiosActionRow as one indexed table entry, stored through ReadProperty.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class MiosActionV01Config : MiosTableBaseConfig
    {
        public MiosActionRow Action
        {
            get => (MiosActionRow)ReadProperty(() => Action);
            set => WriteProperty(() => Action, value);
        }
    }
}

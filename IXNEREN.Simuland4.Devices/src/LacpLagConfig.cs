/*
 * Holds the settings of one link aggregation group on top of PortBaseConfig. Each value is stored
 * through ReadProperty and WriteProperty, keyed by a lambda naming the property. The Order values
 * 10, 20, 30, 40 and 60 set the sequence of the members.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class LacpLagConfig : PortBaseConfig
    {
        [Order(10)]
        public bool Enable
        {
            get => (bool)ReadProperty(() => Enable);
            set => WriteProperty(() => Enable, value);
        }
        /// <summary>
        /// 0x0 to 0xFFFF is 0 to 65535, the unsigned 16-bit range; AdminKey uses the same bounds.
        /// </summary>
        [ValueMinValue(0x0)]
        [ValueMaxValue(0xFFFF)]
        [Order(20)]
        public int SystemPriority
        {
            get => (int)ReadProperty(() => SystemPriority);
            set => WriteProperty(() => SystemPriority, value);
        }
        [Order(30)]
        public MacAddr SystemId
        {
            get => (MacAddr)ReadProperty(() => SystemId);
            set => WriteProperty(() => SystemId, value);
        }
        [ValueMinValue(0x0)]
        [ValueMaxValue(0xFFFF)]
        [Order(40)]
        public int AdminKey
        {
            get => (int)ReadProperty(() => AdminKey);
            set => WriteProperty(() => AdminKey, value);
        }

        /// <summary>
        /// MaxLinks declares no min or max, so no range limits it here.
        /// </summary>
        [Order(60)]
        public int MaxLinks
        {
            get => (int)ReadProperty(() => MaxLinks);
            set => WriteProperty(() => MaxLinks, value);
        }
    }
}

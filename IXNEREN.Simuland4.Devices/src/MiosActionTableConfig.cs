/*
 * Describes one row of an output action table: a device id, a register and a bit, each stored
 * through ReadProperty and WriteProperty. Each of the three carries ValueOffline(0) and a
 * ValueCombo with an output parser type, which the event table lacks.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class MiosActionTableConfig : MiosTableBaseConfig, ILabel_MiosOut, ILabel, IEvent_MiosOut
    {
        /// <summary>
        /// The range 0 to int.MaxValue excludes negative ids, and ValueShowHex displays the value
        /// in hexadecimal.
        /// </summary>
        [ValueMinValue(0)]
        [ValueMaxValue(int.MaxValue)]
        [ValueShowHex()]
        [ValueCombo(ComboParserType.DeviceId)]
        [ValueOffline(0)]
        public int IdDev
        {
            get => (int)ReadProperty(() => IdDev);
            set => WriteProperty(() => IdDev, value);
        }
        [ValueMinValue(0)]
        [ValueMaxValue(65535)]
        [ValueCombo(ComboParserType.RegisterOut)]
        [ValueOffline(0)]
        public int Reg
        {
            get => (int)ReadProperty(() => Reg);
            set => WriteProperty(() => Reg, value);
        }
        /// <summary>
        /// 0 to 32 inclusive allows thirty-three bit values.
        /// </summary>
        [ValueMinValue(0)]
        [ValueMaxValue(32)]
        [ValueCombo(ComboParserType.BitOut)]
        [ValueOffline(0)]
        public int Bit
        {
            get => (int)ReadProperty(() => Bit);
            set => WriteProperty(() => Bit, value);
        }
    }
}

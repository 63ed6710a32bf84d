/*
 * Describes one row of an input event table: a device id, a register and a bit, each stored
 * through ReadProperty and WriteProperty. The ValueCombo attributes use input parser types, and
 * unlike the action table no ValueOffline attribute is set.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class MiosEventTableConfig : MiosTableBaseConfig, ILabel_MiosIn, ILabel, IEvent_MiosIn
    {
        /// <summary>
        /// The range 0 to int.MaxValue excludes negative ids, and the value is shown in
        /// hexadecimal.
        /// </summary>
        [ValueMinValue(0)]
        [ValueMaxValue(int.MaxValue)]
        [ValueShowHex()]
        [ValueCombo(ComboParserType.DeviceId)]
        public int IdDev
        {
            get => (int)ReadProperty(() => IdDev);
            set => WriteProperty(() => IdDev, value);
        }
        [ValueMinValue(0)]
        [ValueMaxValue(65535)]
        [ValueCombo(ComboParserType.RegisterIn)]
        public int Reg
        {
            get => (int)ReadProperty(() => Reg);
            set => WriteProperty(() => Reg, value);
        }
        [ValueMinValue(0)]
        [ValueMaxValue(32)]
        [ValueCombo(ComboParserType.BitIn)]
        public int Bit
        {
            get => (int)ReadProperty(() => Bit);
            set => WriteProperty(() => Bit, value);
        }
    }
}

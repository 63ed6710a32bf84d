using IXNEREN.Devices;
using IXNEREN.Devices.Convertors;
using IXNEREN.Simuland4.SnmpSharpNet;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Represents status of device on its dual supply ports. These are primary and secundary ports but
    /// with the same identity.
    /// </summary>
    public class SupplyStatusItem : StatusItemBase
    {
        /// <summary>
        /// Both supplies are scalar instances (.0) of columns 1 and 4 under the voltage branch.
        /// </summary>
        static readonly string _oidBase_voltage = $"{_oidBase}.1.2.2";

        public SupplyStatusItem()
        {
            // Primary and Backup are converted identically.
            Primary = new RWItem<decimal>(new AsnToDecimalConverter(1))
            {
                Oid = new Oid($"{_oidBase_voltage}.{1}.{0}")
            };

            Backup = new RWItem<decimal>(new AsnToDecimalConverter(1))
            {
                Oid = new Oid($"{_oidBase_voltage}.{4}.{0}")
            };
        }

        /// <summary>
        /// Hodnota napätia na napájacom porte CN1 riadiaceho prvku
        /// </summary>
        public RWItem<decimal> Primary { get; set; }

        /// <summary>
        /// Hodnota napätia na napájacom porte CN2 riadiaceho prvku
        /// </summary>
        public RWItem<decimal> Backup { get; set; }
    }
}

/*
 * Three-bus form of DeviceObretoDelta1. After the base InitConfig and extension, it adds or
 * replaces ethernet entries, adds bus entries 1 and 2 beside the base bus 0, and builds the bus
 * list from Configs. TotalBuses 3 makes the base Modbus loops create three bus and three RTU
 * entries. It is not a DeviceObretoDelta2, so the base extension adds only one BUS trap.
 */
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
    public class DeviceObretoDelta3 : DeviceObretoDelta1, IBusList
    {
        #region Config

        BusList _buses;

        #endregion

        #region Ctors

        #region Default Ctor

        public DeviceObretoDelta3()
            : base()
        {
            // empty:
        }

        #endregion

        #region Factory Template Ctor

        public DeviceObretoDelta3(int v)
            : base(v)
        {
            // empty:
        }

        #endregion

        #region PortToUse / Address Ctor

        public DeviceObretoDelta3(int v, string con)
            : base(v, con)
        {
			// empty:
        }

        #endregion

        #region Connection Ctor

        /// <summary>
        /// Primary Constructor, pass a connection
        /// </summary>
        /// <param name="con"></param>
        public DeviceObretoDelta3(int v, Connection con)
			: base(v, con)
        {
            // empty:
        }

        #endregion

        #endregion

        #region Methods

        protected override void InitConfig()
        {
            base.InitConfig();
            #region Basic

            // From Version 20 this adds MiniLan232 entries 1 and 2 beside the base ones. Below 20,
            // any ethernet entry causes every subclass instance of EthernetBaseConfig to be
            // removed and one D3V14 entry added, at any version, including below 13.
            if (Version >= 20)
            {
                var cfgCreatorEthernetMiniLan232V31_1 = new CfgCreatorEthernetMiniLan232V31(1);
                AddFromCreator(cfgCreatorEthernetMiniLan232V31_1);

                var cfgCreatorEthernetMiniLan232V31_2 = new CfgCreatorEthernetMiniLan232V31(2);
                AddFromCreator(cfgCreatorEthernetMiniLan232V31_2);
            }
            else if (Configs.OfType<EthernetBaseConfig>().Count() > 0)
            {
                Configs.RemoveAll(
                    x => (x.GetType().IsSubclassOf(typeof(EthernetBaseConfig))));

                var cfgCreatorEthernetObretoD3 = new CfgCreatorEthernetObretoD3V14();
                AddFromCreator(cfgCreatorEthernetObretoD3);
            }

            // Bus entries for indexes 1 and 2: D3V17 from Version 17, D3V14 below.
            if (Version >= 17)
            {
                var cfgCreatorBusObretoD3V17_1 = new CfgCreatorBusObretoD3V17(1);
                AddFromCreator(cfgCreatorBusObretoD3V17_1);

                var cfgCreatorBusObretoD3V17_2 = new CfgCreatorBusObretoD3V17(2);
                AddFromCreator(cfgCreatorBusObretoD3V17_2);
            }
            else
            {
                var cfgCreatorBusObretoD3V14_1 = new CfgCreatorBusObretoD3V14(1);
                AddFromCreator(cfgCreatorBusObretoD3V14_1);

                var cfgCreatorBusObretoD3V14_2 = new CfgCreatorBusObretoD3V14(2);
                AddFromCreator(cfgCreatorBusObretoD3V14_2);
            }
            // Made after both bus entries are added, so the list is built from a Configs that
            // holds them; Buses stays null until InitConfig runs.
            _buses = new BusList(Configs);
            #endregion
        }

        #region Extended
        protected override void AddExtension()
        {
            // Only calls base, so the extension is the same as in DeviceObretoDelta1.
            base.AddExtension();
        }
        #endregion

        #endregion

        #region Properties

        #region Overriden from DeviceObretoDelta1

        /// <summary>
        /// Three buses; the base Modbus loops read this and create one bus and one RTU entry for
        /// each.
        /// </summary>
        public override int TotalBuses
        {
            get { return 3; }
        }

        #endregion

        #region Ext. Interfaces

        #region IBusList

        public BusList Buses
        {
            get { return _buses; }
        }

        #endregion

        #endregion

        #endregion
    }
}

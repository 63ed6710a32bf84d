/*
 * Two-bus form of DeviceObretoDelta1. After the whole base InitConfig, extension included, it adds
 * or replaces the ethernet and bus entries for the second bus by Version. It then builds the bus
 * list from Configs and swaps the MIOS entry for one built for this model. TotalBuses 2 and four
 * outputs feed the base extension loops, and the base extension adds a second BUS trap for this
 * type and its subclasses.
 */
using System.Collections.Generic;
using System.Linq;


namespace IXNEREN.Simuland4.Devices
{
    public class DeviceObretoDelta2 : DeviceObretoDelta1, IBusList
    {
        #region Config

        BusList _buses;

        #endregion

        #region Ctors

        #region Default Ctor

        public DeviceObretoDelta2()
            : base()
        {
            // empty:
        }

        #endregion

        #region Factory Template Ctor

        public DeviceObretoDelta2(int v)
            : base(v)
        {
            // empty:
        }

        #endregion

        #region PortToUse / Address Ctor

        public DeviceObretoDelta2(int v, string con)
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
        public DeviceObretoDelta2(int v, Connection con)
            : base(v, con)
        {
            // empty:
        }

        #endregion

        #endregion

        #region Methods

        protected override void InitConfig()
        {
            // base.InitConfig has already run AddExtension, so whatever the base MIOS creator
            // added is in Configs for the check below. Subclass extension entries, such as the GSM
            // ones, come before the entries added here.
            base.InitConfig();
            #region Basic

            // From Version 20 this adds the index 1 ethernet bus beside the index 0 one from the
            // base. For 18 to 19 and for 13 to 17 it replaces the base ethernet entries instead,
            // and only if any EthernetBaseConfig exists.
            if (Version >= 20)
            {
                var cfgCreatorEthernetBusObreToV20 = new CfgCreatorEthernetBusObretoV20(1);
                AddFromCreator(cfgCreatorEthernetBusObreToV20);
            }
            else if (Version >= 18)
            {
                if (Configs.OfType<EthernetBaseConfig>().Count() > 0)
                {
                    // OfType counts EthernetBaseConfig and its subclasses, but RemoveAll drops
                    // only objects whose type derives from it, not instances of EthernetBaseConfig
                    // itself.
                    Configs.RemoveAll(
                        x => (x.GetType().IsSubclassOf(typeof(EthernetBaseConfig))));

                    for (int i = 0; i < 2; ++i)
                    {
                        var _CfgCreatorEthernetBusV54SNMP = new CfgCreatorEthernetSwitchBusV54SNMP(i);
                        AddFromCreator(_CfgCreatorEthernetBusV54SNMP);
                    }

                    var cfgCreatorEthernetSwitchIoV54SNMP = new CfgCreatorEthernetSwitchIoV54SNMP();
                    AddFromCreator(cfgCreatorEthernetSwitchIoV54SNMP);
                }
            }
            else if (Version >= 13)
            {
                if (Configs.OfType<EthernetBaseConfig>().Count() > 0)
                {
                    Configs.RemoveAll(
                        x => (x.GetType().IsSubclassOf(typeof(EthernetBaseConfig))));

                    var cfgCreatorEthernetObretoD2 = new CfgCreatorEthernetObretoD2V14();
                    AddFromCreator(cfgCreatorEthernetObretoD2);
                }
            }

            // Second bus: BusObretoV14(1) from Version 17, EV50_Sec for 13 to 16, and nothing
            // below 13.
            if (Version >= 17)
            {
                var cfgCreatorBusObretoV14 = new CfgCreatorBusObretoV14(1);
                AddFromCreator(cfgCreatorBusObretoV14);
            }
            else if (Version >= 13)
            {
                var cfgCreatorBusSwitchEV50Sec = new CfgCreatorBusSwitchEV50_Sec();
                AddFromCreator(cfgCreatorBusSwitchEV50Sec);
            }
            // Built after both bus steps, so the list is made from a Configs that holds them;
            // Buses is null until then.
            _buses = new BusList(Configs);

            // Count == 1 is checked first, so Single cannot throw. The replacement passes false,
            // true where the base passed true, false, and keeps the syslog flag.
            if (Version >= 13 && Configs.OfType<MiosGeneralBaseConfig>().Count() == 1)
            {
                Configs.Remove(Configs.OfType<MiosGeneralBaseConfig>().Single());

                var cfgCreatorMiosV50 = new CfgCreatorMiosV50(false, true, Configs.OfType<SyslogBaseConfig>().Count() > 0);
                AddFromCreator(cfgCreatorMiosV50);
            }
            #endregion
        }

        #endregion

        #region Properties

        #region Overriden from DeviceObretoDelta1

        public override int TotalBuses
        {
            get { return 2; }
        }

        protected override int TotalOutputsDev
        {
            get { return 4; }
        }

        #endregion

        #endregion

        #region Ext. Interfaces

        #region IBusList

        /// <summary>
        /// Gets the List of Buses to iterate over
        /// </summary>
        public BusList Buses
        {
            get { return _buses; }
        }

        #endregion

        #endregion
    }
}

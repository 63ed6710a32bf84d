/*
 * Variant of DeviceObretoDelta1 that appends a licence entry, one Eza bus, sixteen Eza units and a
 * command entry after the base extension. All other counts and version choices follow the base
 * class.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class DeviceObretoDelta1Eza : DeviceObretoDelta1
    {
        #region Ctors
        #region Default Ctor
        public DeviceObretoDelta1Eza()
            : base()
        {
            // empty:
        }

        #endregion

        #region Factory Template Ctor

        public DeviceObretoDelta1Eza(int v)
            : base(v)
        {
            // empty:
        }

        #endregion

        #region PortToUse / Address Ctor

        public DeviceObretoDelta1Eza(int v, string con)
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
        public DeviceObretoDelta1Eza(int v, Connection con)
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
        }

        #region Extended

        protected override void AddExtension()
        {
            // Base entries come first, and the Eza entries follow in the order written here.
            base.AddExtension();

            var cfgCreatorLicence = new CfgCreatorLicence();
            AddFromCreator(cfgCreatorLicence);

            // Runs once, giving index 0 named Bus 1.
            for (int i = 0; i < 1; ++i)
            {
                var _CfgCreatorAppEzaBuses = new CfgCreatorAppEzaBuses(i, string.Format("Bus {0}", i + 1));
                AddFromCreator(_CfgCreatorAppEzaBuses);
            }

            // Unit names split the index into bus and unit: the bus is i / 16 + 1 and the unit is
            // i % 16 + 1. Index 0 is Bus 1 / Unit 1 and index 15 is Bus 1 / Unit 16, so all
            // sixteen fall on bus 1.
            for (int i = 0; i < 16; ++i)
            {
                var _CfgCreatorAppEzaUnits = new CfgCreatorAppEzaUnits(i, string.Format("Bus {0} / Unit {1}", i / 16 + 1, i % 16 + 1));
                AddFromCreator(_CfgCreatorAppEzaUnits);
            }

            var _CfgCreatorAppEzaCommands = new CfgCreatorAppEzaCommands();
            AddFromCreator(_CfgCreatorAppEzaCommands);
        }

        #endregion
        #endregion
    }
}

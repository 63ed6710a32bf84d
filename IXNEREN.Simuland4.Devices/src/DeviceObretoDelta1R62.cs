/*
 * Variant of DeviceObretoDelta1 that appends a licence entry, one R62 bus and eight R62 units
 * after the base extension.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class DeviceObretoDelta1R62 : DeviceObretoDelta1
    {
        #region Ctors
        #region Default Ctor
        public DeviceObretoDelta1R62()
            : base()
        {
            // empty:
        }

        #endregion

        #region Factory Template Ctor
        public DeviceObretoDelta1R62(int v)
            : base(v)
        {
            // empty:
        }

        #endregion

        #region PortToUse / Address Ctor
        public DeviceObretoDelta1R62(int v, string con)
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
        public DeviceObretoDelta1R62(int v, Connection con)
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
            base.AddExtension();

            var cfgCreatorLicence = new CfgCreatorLicence();
            AddFromCreator(cfgCreatorLicence);

            // Runs once, giving index 0 named Bus 1.
            for (int i = 0; i < 1; ++i)
            {
                var cfgCreatorBus = new CfgCreatorAppR62Buses(i, string.Format("Bus {0}", i + 1));
                AddFromCreator(cfgCreatorBus);
            }

            // Unit names use i / 8 + 1 for the bus and i % 8 + 1 for the unit. Index 0 is Bus 1 /
            // Unit 1 and index 7 is Bus 1 / Unit 8, so all eight sit on the single bus added
            // above.
            for (int i = 0; i < 8; ++i)
            {
                var cfgCreatorUnits = new CfgCreatorAppR62Units(i, string.Format("Bus {0} / Unit {1}", i / 8 + 1, i % 8 + 1));
                AddFromCreator(cfgCreatorUnits);
            }
        }

        #endregion
        #endregion
    }
}

/*
 * Variant of DeviceObretoDelta1 that appends a CfgCreatorAppGeutebruckV01 entry, sized by version,
 * and a licence entry after the base extension.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class DeviceObretoDelta1Geutebruck : DeviceObretoDelta1
    {
        #region Ctors
        #region Default Ctor
        public DeviceObretoDelta1Geutebruck()
            : base()
        {
            // empty:
        }

        #endregion

        #region Factory Template Ctor
        public DeviceObretoDelta1Geutebruck(int v)
            : base(v)
        {
            // empty:
        }

        #endregion

        #region PortToUse / Address Ctor
        public DeviceObretoDelta1Geutebruck(int v, string con)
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
        public DeviceObretoDelta1Geutebruck(int v, Connection con)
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

        /// <summary>
        /// Event count for the app creator: 64 from Version 22, 16 below. It is private, so
        /// DeviceObretoDelta1MambaGeutebruck keeps its own copy of the same rule.
        /// </summary>
        private int GeutebruckEventsNum
        {
            get
            {
                if (Version >= 22)
                    return 64;
                else
                    return 16;
            }
        }

        protected override void AddExtension()
        {
            base.AddExtension();

            // The event count is passed together with a fixed second argument of 8. Base entries
            // are already in Configs at this point.
            var cfgCreatorAppGeutebruck = new CfgCreatorAppGeutebruckV01(GeutebruckEventsNum, 8);
            AddFromCreator(cfgCreatorAppGeutebruck);

            var cfgCreatorLicence = new CfgCreatorLicence();
            AddFromCreator(cfgCreatorLicence);
        }

        #endregion
        #endregion
    }
}

/*
 * Variant of DeviceObretoDelta1 with 32 cameras and 512 remap rows. Its extension appends a
 * CfgCreatorAppElFarV01 entry and a licence entry after the full base extension.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class DeviceObretoDelta1ElFar : DeviceObretoDelta1
    {
        #region Ctors
        #region Default Ctor
        public DeviceObretoDelta1ElFar()
            : base()
        {
            // empty:
        }

        #endregion

        #region Factory Template Ctor
        public DeviceObretoDelta1ElFar(int v)
            : base(v)
        {
            // empty:
        }

        #endregion

        #region PortToUse / Address Ctor
        public DeviceObretoDelta1ElFar(int v, string con)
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

        public DeviceObretoDelta1ElFar(int v, Connection con)
			: base(v, con)
        {
            // empty:
        }
        #endregion
        #endregion

        #region Methods
        protected override void InitConfig()
        {
            // Only calls base; the whole base InitConfig, including AddExtension, runs unchanged.
            base.InitConfig();
        }

        #region Extended
        protected override void AddExtension()
        {
            // base.AddExtension runs first, so the app and licence entries come after every base
            // entry.
            base.AddExtension();

            var cfgCreatorAppElFar = new CfgCreatorAppElFarV01();
            AddFromCreator(cfgCreatorAppElFar);

            var cfgCreatorLicence = new CfgCreatorLicence();
            AddFromCreator(cfgCreatorLicence);

        }
        #endregion

        #endregion

        #region Properties

        protected override int CamCount
        {
            get { return 32; }
        }

        /// <summary>
        /// 512 is above 128, so every remap row in the base extension uses CfgCreatorRemap2Maxi.
        /// </summary>
        protected override int RemapRows
        {
            get { return 512; }
        }


        #endregion
    }
}

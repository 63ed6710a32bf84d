/*
 * Variant of DeviceObretoDelta1 with 32 cameras and 512 remap rows. Its extension appends a
 * CfgCreatorAppRedwallV01 entry and a licence entry.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class DeviceObretoDelta1Redwall : DeviceObretoDelta1
    {
        #region Ctors
        #region Default Ctor
        public DeviceObretoDelta1Redwall()
            : base()
        {
            // empty:
        }

        #endregion

        #region Factory Template Ctor
        public DeviceObretoDelta1Redwall(int v)
            : base(v)
        {
            // empty:
        }

        #endregion

        #region PortToUse / Address Ctor
        public DeviceObretoDelta1Redwall(int v, string con)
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
        public DeviceObretoDelta1Redwall(int v, Connection con)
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

        #region Cams
        /// <summary>
        /// Read by the base camera loop, so 32 camera entries are created instead of 8, each picked
        /// by Version.
        /// </summary>
        protected override int CamCount
        {
            get { return 32; }
        }
        #endregion

        #region Remap
        /// <summary>
        /// 512 exceeds 128, so each remap row uses the Maxi creator.
        /// </summary>
        protected override int RemapRows
        {
            get { return 512; }
        }
        #endregion

        #region Extended

        protected override void AddExtension()
        {
            // Base entries come first; the app and licence entries are appended after them.
            base.AddExtension();

            var cfgCreatorAppRedwall = new CfgCreatorAppRedwallV01();
            AddFromCreator(cfgCreatorAppRedwall);

            var cfgCreatorLicence = new CfgCreatorLicence();
            AddFromCreator(cfgCreatorLicence);

        }
        #endregion

        #endregion
    }
}

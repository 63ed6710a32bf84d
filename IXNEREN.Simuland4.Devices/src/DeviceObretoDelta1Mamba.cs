/*
 * Variant of DeviceObretoDelta1 with 256 remap rows. Its extension appends a CfgCreatorAppMambaV01
 * entry and a licence entry.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class DeviceObretoDelta1Mamba : DeviceObretoDelta1
    {
        #region Ctors
        #region Default Ctor
        public DeviceObretoDelta1Mamba()
            : base()
        {
            // empty:
        }

        #endregion

        #region Factory Template Ctor
        public DeviceObretoDelta1Mamba(int v)
            : base(v)
        {
            // empty:
        }

        #endregion

        #region PortToUse / Address Ctor
        public DeviceObretoDelta1Mamba(int v, string con)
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
        public DeviceObretoDelta1Mamba(int v, Connection con)
			: base(v, con)
        {
            // empty:
        }
        #endregion
        #endregion

        #region Methods

        #region Extended

        protected override void AddExtension()
        {
            base.AddExtension();

            // TotalBuses is virtual, so for this class this passes 1; the other two arguments are
            // fixed at 30.
            var cfgCreatorAppMamba = new CfgCreatorAppMambaV01(TotalBuses, 30, 30);
            AddFromCreator(cfgCreatorAppMamba);

            var cfgCreatorLicence = new CfgCreatorLicence();
            AddFromCreator(cfgCreatorLicence);
        }
        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// 256 exceeds 128, so the base extension builds every remap row with the Maxi creator.
        /// </summary>
        protected override int RemapRows
        {
            get { return 256; }
        }

        #endregion
    }
}

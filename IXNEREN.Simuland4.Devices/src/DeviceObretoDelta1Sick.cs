/*
 * Variant of DeviceObretoDelta1 with 32 cameras and 128 remap rows. Its extension appends a
 * CfgCreatorAppSickV01 entry, created with 32, and a licence entry.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class DeviceObretoDelta1Sick : DeviceObretoDelta1
    {
        #region Ctors
        #region Default Ctor
        public DeviceObretoDelta1Sick()
            : base()
        {
            // empty:
        }

        #endregion

        #region Factory Template Ctor
        public DeviceObretoDelta1Sick(int v)
            : base(v)
        {
            // empty:
        }

        #endregion

        #region PortToUse / Address Ctor
        public DeviceObretoDelta1Sick(int v, string con)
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
        public DeviceObretoDelta1Sick(int v, Connection con)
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
            var cfgCreatorAppSickV01 = new CfgCreatorAppSickV01(32);
            AddFromCreator(cfgCreatorAppSickV01);

            var cfgCreatorLicence = new CfgCreatorLicence();
            AddFromCreator(cfgCreatorLicence);
        }

        #endregion
        #endregion

		#region Properties


		/// <summary>
		/// Read by the base camera loop, which then creates 32 camera entries.
		/// </summary>
		protected override int CamCount
		{
			get { return 32; }
		}

		/// <summary>
		/// 128 is not above the 128 threshold in the base remap loop, so these rows use
		/// CfgCreatorRemap2 rather than the Maxi creator.
		/// </summary>
		protected override int RemapRows
		{
			get { return 128; }
		}
		#endregion
	}
}

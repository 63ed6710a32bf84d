/*
 * Mamba variant that also carries the CfgCreatorAppGeutebruckV01 entry. It inherits Mamba's 256
 * remap rows and its app and licence entries.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class DeviceObretoDelta1MambaGeutebruck : DeviceObretoDelta1Mamba
    {
        #region Ctors
        #region Default Ctor
        public DeviceObretoDelta1MambaGeutebruck()
            : base()
        {
            // empty:
        }

        #endregion

        #region Factory Template Ctor
        public DeviceObretoDelta1MambaGeutebruck(int v)
            : base(v)
        {
            // empty:
        }

        #endregion

        #region PortToUse / Address Ctor
        public DeviceObretoDelta1MambaGeutebruck(int v, string con)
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
        public DeviceObretoDelta1MambaGeutebruck(int v, Connection con)
			: base(v, con)
        {
            // empty:
        }
        #endregion
        #endregion

        #region Methods

        #region Extended
        /// <summary>
        /// Same rule as in DeviceObretoDelta1Geutebruck: 64 events from Version 22, else 16, passed
        /// with 8 below.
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
            // No licence creator here, because base.AddExtension, through DeviceObretoDelta1Mamba,
            // has already added one; the Geutebruck entry follows it.
            base.AddExtension();

            var cfgCreatorAppGeutebruck = new CfgCreatorAppGeutebruckV01(GeutebruckEventsNum, 8);
            AddFromCreator(cfgCreatorAppGeutebruck);
        }
        #endregion

        #endregion
    }
}

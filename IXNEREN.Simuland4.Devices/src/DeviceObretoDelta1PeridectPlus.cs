/*
 * Variant of DeviceObretoDelta1 with 32 cameras, 16 custom URL commands and 512 remap rows. Its
 * extension appends a licence entry and one Peridect Plus unit, plus that unit's trap entry from
 * Version 23.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class DeviceObretoDelta1PeridectPlus : DeviceObretoDelta1
    {
        #region Ctors
        #region Default Ctor
        public DeviceObretoDelta1PeridectPlus()
            : base()
        {
            // empty:
        }

        #endregion

        #region Factory Template Ctor
        public DeviceObretoDelta1PeridectPlus(int v)
            : base(v)
        {
            // empty:
        }

        #endregion

        #region PortToUse / Address Ctor
        public DeviceObretoDelta1PeridectPlus(int v, string con)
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
        public DeviceObretoDelta1PeridectPlus(int v, Connection con)
			: base(v, con)
        {
            // empty:
        }
        #endregion
        #endregion

        #region Properties

        protected override int CamCount
        {
            get { return 32; }
        }

        protected override int CamCustomURLsCount
        {
            get { return 16; }
        }

        /// <summary>
        /// Above 128, so the base remap rows use the Maxi creator.
        /// </summary>
        protected override int RemapRows
        {
            get { return 512; }
        }

        #endregion

        #region Methods

        #region Extended

        protected override void AddExtension()
        {
            base.AddExtension();

            var cfgCreatorLicence = new CfgCreatorLicence();
            AddFromCreator(cfgCreatorLicence);

            // The loop runs once, for index 0, giving Unit 1 and, from Version 23, Unit 1 traps.
            // Raising the bound adds more units, each with its matching trap entry.
            for (int i = 0; i < 1; ++i)
            {
                var cfgCreatorAppPeridecPlus = new CfgCreatorAppPeridecPlusV01Units(i, string.Format("Unit {0}", i + 1));
                AddFromCreator(cfgCreatorAppPeridecPlus);

                if (Version >= 23)
                {
                    var cfgCreatorAppPeridecUnitTraps = new CfgCreatorAppPeridecPlusUnitTrapsV01(i, $"Unit {i + 1} traps");
                    AddFromCreator(cfgCreatorAppPeridecUnitTraps);
                }
            }
        }

        #endregion

        #endregion
    }
}

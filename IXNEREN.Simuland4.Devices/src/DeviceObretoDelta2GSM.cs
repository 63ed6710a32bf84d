/*
 * Delta2 variant whose extension appends SIM, EDGE, bus, SMS template and SMS limit entries after
 * the base extension. The base extension runs inside DeviceObretoDelta1.InitConfig, so these
 * entries are added before DeviceObretoDelta2.InitConfig adds its second-bus entries. Template,
 * APN and TCP counts are virtual, so subclasses can resize them.
 */
using IXNEREN.Translates;


namespace IXNEREN.Simuland4.Devices
{
    public class DeviceObretoDelta2GSM : DeviceObretoDelta2
    {
        #region Ctors
        #region Default Ctor
        public DeviceObretoDelta2GSM()
            : base()
        {
            // empty:
        }

        #endregion

        #region Factory Template Ctor
        public DeviceObretoDelta2GSM(int v)
            : base(v)
        {
            // empty:
        }

        #endregion

        #region PortToUse / Address Ctor
        public DeviceObretoDelta2GSM(int v, string con)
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
        public DeviceObretoDelta2GSM(int v, Connection con)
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

            var cfgCreatorSim = new CfgCreatorSim();
            AddFromCreator(cfgCreatorSim);

            // Sized by TotalApnEntries and TotalTcpEntries, which are 3 and 5 unless overridden.
            var cfgCreatorEdge = new CfgCreatorEdge(TotalApnEntries, TotalTcpEntries);
            AddFromCreator(cfgCreatorEdge);

            var cfgCreatorBus = new CfgCreatorBus();
            AddFromCreator(cfgCreatorBus);

            // There are TotalSmsTemplates templates, 5 by default, at indices 0 to 4.
            for (int i = 0; i < TotalSmsTemplates; ++i)
            {
                var cfgCreatorSms = new CfgCreatorSms(i, GetSmsTemplateName(i));
                AddFromCreator(cfgCreatorSms);
            }

            var cfgCreatorSmsLimit = new CfgCreatorSmsLimit();
            AddFromCreator(cfgCreatorSmsLimit);
        }

        /// <summary>
        /// Joins the translated word for Template with the one-based index, so index 0 gives that
        /// word followed by 1.
        /// </summary>
        protected virtual string GetSmsTemplateName(int idx)
        {
            return string.Format("{0} {1}", Translate.GetConfigString("Template"), idx + 1);
        }

        protected virtual int TotalSmsTemplates
        {
            get { return 5; }
        }

        protected virtual int TotalApnEntries
        {
            get { return 3; }
        }

        protected virtual int TotalTcpEntries
        {
            get { return 5; }
        }

        #endregion
        #endregion
    }
}

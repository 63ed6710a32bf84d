/*
 * Creates templatesCount SmtpTemplatesConfigV01 entries, each built with its zero-based position
 * and a one-based display name. Each entry's Subject and Body are bound to PgmSmtpSNMP commands
 * keyed by that entry's Index.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorSmtpTemplatesV01 : CfgCreator
    {
        private int templatesCount;

        public CfgCreatorSmtpTemplatesV01(int templates) : base()
        {
            this.templatesCount = templates;
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> l = base.GetConfigs();

            // A count of zero or less adds no templates; i = 2 yields the name "Template 3".
            for (int i = 0; i < templatesCount; i++)
            {
                string name = string.Format("Template {0}", i+1);
                l.Add(new SmtpTemplatesConfigV01(i, name));
            }

            return l;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(SmtpTemplatesConfigV01)))
            {
                SmtpTemplatesConfigV01 c2 = (SmtpTemplatesConfigV01)c;
                // The slot comes from the config's own Index, so one creator handles every
                // template.
                SetCfgRW(() => c2.Subject, new PgmSmtpSNMP(c2.Index, 202));
                SetCfgRW(() => c2.Body, new PgmSmtpSNMP(c2.Index, 203));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}

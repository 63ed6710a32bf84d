/*
 * Holds the SMTP settings as a single SmtpConfig appended to the base list. SetConfigRW binds each
 * of its eight fields to a PgmSmtpSwitch item, numbered 0 to 7 in field order, and passes other
 * config types to CfgCreator.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// One SmtpConfig with all fields on PgmSmtpSwitch items 0 to 7, including MailTo at 4 and
    /// MailCc at 5.
    /// </summary>
    public class CfgCreatorSmtpV28 : CfgCreator
    {
        public CfgCreatorSmtpV28() 
        {
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> l = base.GetConfigs();

            l.Add(new SmtpConfig());

            return l;
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            // The type check is exact, so a class derived from SmtpConfig is passed to the base
            // instead.
            if (c.GetType().Equals(typeof(SmtpConfig)))
            {
                SmtpConfig c2 = (SmtpConfig)c;
                SetCfgRW(() => c2.Enabled, new PgmSmtpSwitch(0));
                SetCfgRW(() => c2.SrvHostName, new PgmSmtpSwitch(1));
                SetCfgRW(() => c2.UserName, new PgmSmtpSwitch(2));
                SetCfgRW(() => c2.Password, new PgmSmtpSwitch(3));
                SetCfgRW(() => c2.MailTo, new PgmSmtpSwitch(4));
                SetCfgRW(() => c2.MailCc, new PgmSmtpSwitch(5));
                SetCfgRW(() => c2.MailFrom, new PgmSmtpSwitch(6));
                SetCfgRW(() => c2.MailSubject, new PgmSmtpSwitch(7));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}

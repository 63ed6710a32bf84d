/*
 * Lists one server config, one logger config and a run of address configs, then binds them in
 * SetConfigRW to PgmSmtpSwitch commands. Server and logger fields use fixed arguments, and each
 * MailTo uses 32 plus its address index.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorSmtpV12 : CfgCreator
    {
        private int addresses;

        public CfgCreatorSmtpV12(int addr) : base()
        {
            this.addresses = addr;
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> l = base.GetConfigs();

            l.Add(new SmtpConfigV12());
            l.Add(new SmtpLoggerConfigV12());

            // Indexes start at 0 but names start at 1, and only the first address is labelled as
            // the logger. With addr 0, only the two fixed configs are listed.
            for (int i = 0; i < addresses; i++)
            {
                string name = string.Format("Addr {0}", i+1); 
                if (i == 0) name += " (Logger)";
                l.Add(new SmtpAddressesConfigV12(i, name));
            }

            return l;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(SmtpConfigV12)))
            {
                SmtpConfigV12 c2 = (SmtpConfigV12)c;
                SetCfgRW(() => c2.SrvHostName, new PgmSmtpSwitch(1));
                SetCfgRW(() => c2.UserName, new PgmSmtpSwitch(2));
                SetCfgRW(() => c2.Password, new PgmSmtpSwitch(3));
                SetCfgRW(() => c2.MailFrom, new PgmSmtpSwitch(6));
            }
            else if (c.GetType().Equals(typeof(SmtpLoggerConfigV12)))
            {
                SmtpLoggerConfigV12 c2 = (SmtpLoggerConfigV12)c;
                // Logger Enabled sits on argument 0 and its subject on 7, alongside the server
                // arguments 1, 2, 3 and 6.
                SetCfgRW(() => c2.Enabled, new PgmSmtpSwitch(0));                
                SetCfgRW(() => c2.MailSubject, new PgmSmtpSwitch(7));
            }
            else if (c.GetType().Equals(typeof(SmtpAddressesConfigV12)))
            {
                SmtpAddressesConfigV12 c2 = (SmtpAddressesConfigV12)c;
                // The argument is 32 + Index: Addr 1 (index 0) uses 32 and Addr 3 (index 2) uses
                // 34.
                SetCfgRW(() => c2.MailTo, new PgmSmtpSwitch(32+c2.Index));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}

/*
 * Lists a single SecurityIxnerenConfig, and SetConfigRW binds each of its fields to its own
 * security command. The user, master and SNMP credential fields all use PgmSecurityChangePassword
 * and differ only in the numeric argument. Three fields get SetReadCache called with false before
 * any binding is made.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Binds all login, password and SNMP credential fields of SecurityIxnerenConfig to their
    /// device commands.
    /// </summary>
    public class CfgCreatorSecurityIxneren : CfgCreator
    {
        /// <summary>
        /// Takes no parameters, because this config set has no index or count.
        /// </summary>
        public CfgCreatorSecurityIxneren() 
        {
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> l = base.GetConfigs();

            l.Add(new SecurityIxnerenConfig());

            return l;
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(SecurityIxnerenConfig)))
            {
                SecurityIxnerenConfig c2 = (SecurityIxnerenConfig)c;
                // Only ActualLevel, CountDownTime and LoginDone get SetReadCache with false; every
                // other field keeps the config's default.
                c2.SetReadCache(() => c2.ActualLevel, false);
                c2.SetReadCache(() => c2.CountDownTime, false);
                c2.SetReadCache(() => c2.LoginDone, false);
                SetCfgRW(() => c2.ActualLevel, new PgmSecurityActualLevel());
                SetCfgRW(() => c2.CountDownTime, new PgmSecurityCountDownTime());
                SetCfgRW(() => c2.DoLogin, new PgmSecurityDoLogin());
                SetCfgRW(() => c2.LoginDone, new PgmSecurityLoginDone());
                SetCfgRW(() => c2.LoginLevel, new PgmSecurityLoginLevel());
                SetCfgRW(() => c2.Password, new PgmSecurityPassword());
                SetCfgRW(() => c2.Serial, new PgmSecuritySerial());
                SetCfgRW(() => c2.DoLogout, new PgmSecurityDoLogout());
                SetCfgRW(() => c2.DoUsbReset, new PgmSecurityDoUsbReset());
                // The argument to PgmSecurityChangePassword is the only value that tells these ten
                // bindings apart: 1 and 2 for the login passwords, then pairs such as 32 and 48 or
                // 64 and 65 for the SNMP user and master entries.
                SetCfgRW(() => c2.UserPassword, new PgmSecurityChangePassword(1));
                SetCfgRW(() => c2.MasterPassword, new PgmSecurityChangePassword(2));
                SetCfgRW(() => c2.Snmpv2cCommunityUser, new PgmSecurityChangePassword(32));
                SetCfgRW(() => c2.Snmpv2cCommunityMaster, new PgmSecurityChangePassword(48));
                SetCfgRW(() => c2.Snmpv3UserUser, new PgmSecurityChangePassword(64));
                SetCfgRW(() => c2.Snmpv3UserMaster, new PgmSecurityChangePassword(65));
                SetCfgRW(() => c2.Snmpv3AuthUser, new PgmSecurityChangePassword(80));
                SetCfgRW(() => c2.Snmpv3AuthMaster, new PgmSecurityChangePassword(81));
                SetCfgRW(() => c2.Snmpv3PrivUser, new PgmSecurityChangePassword(96));
                SetCfgRW(() => c2.Snmpv3PrivMaster, new PgmSecurityChangePassword(97));
                // String2 and String3 have their own command classes rather than a
                // PgmSecurityChangePassword argument.
                SetCfgRW(() => c2.String2, new PgmSecurityString2());
                SetCfgRW(() => c2.String3, new PgmSecurityString3());
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}

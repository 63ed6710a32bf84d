/*
 * Builds the Dot1x configuration and status objects for one port index and binds each of their
 * properties to an accessor built from an OID string and an index. For each creator, GetConfigs
 * extends the base list with newly created objects stamped with the port index and name.
 * SetConfigRW receives one object at a time, picks its bindings by exact runtime type, and hands
 * any other type to the base class. The GV04 subclasses substitute other config classes through an
 * overridable factory or a Type property. They add branches for those classes ahead of the
 * inherited ones.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Authenticator-side creator that produces one config object and four status objects for a
    /// port, all sharing the constructor's index as PortIndex and the given name as PortName.
    /// </summary>
    public class CfgCreatorDot1xAuth : CfgCreatorIndex
    {
        private String portName;

        public CfgCreatorDot1xAuth(int idx, String portName) : base(idx)
        {
            this.portName = portName;
        }
        /// <summary>
        /// Appends five objects after whatever the base returns, in a fixed order: the
        /// PortDot1xAuthConfig first, then the state, stats, diag and session status objects. A new
        /// object added here needs a matching branch in SetConfigRW, or it falls through to the
        /// base with none of its properties bound.
        /// </summary>
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> ret = base.GetConfigs();
            PortDot1xAuthConfig pdac = new PortDot1xAuthConfig();
            pdac.PortIndex = Idx;
            pdac.PortName = portName;
            ret.Add(pdac);

            PortDot1xStateStatus pdss = new PortDot1xStateStatus();
            pdss.PortIndex = Idx;
            pdss.PortName = portName;
            ret.Add(pdss);

            PortDot1xStatsStatus pdstatss = new PortDot1xStatsStatus();
            pdstatss.PortIndex = Idx;
            pdstatss.PortName = portName;
            ret.Add(pdstatss);

            PortDot1xDiagStatus pddiags = new PortDot1xDiagStatus();
            pddiags.PortIndex = Idx;
            pddiags.PortName = portName;
            ret.Add(pddiags);

            PortDot1xSessionStatus pdsesss = new PortDot1xSessionStatus();
            pdsesss.PortIndex = Idx;
            pdsesss.PortName = portName;
            ret.Add(pdsesss);

            return ret;
        }
        /// <summary>
        /// Compares the exact runtime type, so an object whose class derives from one of these
        /// types matches no branch and goes to base.SetConfigRW. Every branch returns after
        /// binding, so at most one branch runs per call.
        /// </summary>
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortDot1xAuthConfig)))
            {
                // Each SetCfgRW call pairs a property, named through the lambda, with an accessor
                // built from an OID string and the port index. Timers and counts use PgmSnmpInt,
                // the two switches use PgmSnmpBool, and PortControl uses an enum accessor given
                // Dot1xPortControl.
                int idx = Idx;
                PortDot1xAuthConfig cc = (PortDot1xAuthConfig)c;
                SetCfgRW(() => cc.PortControl, new PgmSnmpEnum(".1.0.8802.1.1.1.1.2.1.1.6", idx, typeof(Dot1xPortControl)));
                SetCfgRW(() => cc.QuietPeriod, new PgmSnmpInt(".1.0.8802.1.1.1.1.2.1.1.7", idx));
                SetCfgRW(() => cc.TxPeriod, new PgmSnmpInt(".1.0.8802.1.1.1.1.2.1.1.8", idx));
                SetCfgRW(() => cc.SuppTimeout, new PgmSnmpInt(".1.0.8802.1.1.1.1.2.1.1.9", idx));
                SetCfgRW(() => cc.ServerTimeout, new PgmSnmpInt(".1.0.8802.1.1.1.1.2.1.1.10", idx));
                SetCfgRW(() => cc.MaxReq, new PgmSnmpInt(".1.0.8802.1.1.1.1.2.1.1.11", idx));
                SetCfgRW(() => cc.ReAuthPeriod, new PgmSnmpInt(".1.0.8802.1.1.1.1.2.1.1.12", idx));
                SetCfgRW(() => cc.ReAuthEnabled, new PgmSnmpBool(".1.0.8802.1.1.1.1.2.1.1.13", idx));
                SetCfgRW(() => cc.KeyTxEnabled, new PgmSnmpBool(".1.0.8802.1.1.1.1.2.1.1.14", idx));
                return;
            }
            if (c.GetType().Equals(typeof(PortDot1xStateStatus)))
            {
                int idx = Idx;
                PortDot1xStateStatus cc = (PortDot1xStateStatus)c;
                // Each enum accessor receives the enum type matching its property, so changing a
                // property's enum type also means changing the typeof argument here.
                SetCfgRW(() => cc.BackendAuth, new PgmSnmpEnum(".1.0.8802.1.1.1.1.2.1.1.2", idx, typeof(Dot1xBackendAuthState)));
                SetCfgRW(() => cc.PaeState, new PgmSnmpEnum(".1.0.8802.1.1.1.1.2.1.1.1", idx, typeof(Dot1xPaeState)));
                SetCfgRW(() => cc.PortAuth, new PgmSnmpEnum(".1.0.8802.1.1.1.1.2.1.1.5", idx, typeof(Dot1xPortMode)));
                return;
            }
            if (c.GetType().Equals(typeof(PortDot1xStatsStatus)))
            {
                int idx = Idx;
                PortDot1xStatsStatus cc = (PortDot1xStatsStatus)c;
                // The frame counters use the unsigned accessor, while LastFrameVersion uses the
                // signed one and LastFrameSource the MAC accessor.
                SetCfgRW(() => cc.FramesRx, new PgmSnmpUInt(".1.0.8802.1.1.1.1.2.2.1.1", idx));
                SetCfgRW(() => cc.FramesTx, new PgmSnmpUInt(".1.0.8802.1.1.1.1.2.2.1.2", idx));
                SetCfgRW(() => cc.StartFramesRx, new PgmSnmpUInt(".1.0.8802.1.1.1.1.2.2.1.3", idx));
                SetCfgRW(() => cc.LogoffFramesRx, new PgmSnmpUInt(".1.0.8802.1.1.1.1.2.2.1.4", idx));
                SetCfgRW(() => cc.RespIdFramesRx, new PgmSnmpUInt(".1.0.8802.1.1.1.1.2.2.1.5", idx));
                SetCfgRW(() => cc.RespFramesRx, new PgmSnmpUInt(".1.0.8802.1.1.1.1.2.2.1.6", idx));
                SetCfgRW(() => cc.ReqIdFramesTx, new PgmSnmpUInt(".1.0.8802.1.1.1.1.2.2.1.7", idx));
                SetCfgRW(() => cc.ReqFramesTx, new PgmSnmpUInt(".1.0.8802.1.1.1.1.2.2.1.8", idx));
                SetCfgRW(() => cc.InvalidFramesRx, new PgmSnmpUInt(".1.0.8802.1.1.1.1.2.2.1.9", idx));
                SetCfgRW(() => cc.LengthErrorFramesRx, new PgmSnmpUInt(".1.0.8802.1.1.1.1.2.2.1.10", idx));
                SetCfgRW(() => cc.LastFrameVersion, new PgmSnmpInt(".1.0.8802.1.1.1.1.2.2.1.11", idx));
                SetCfgRW(() => cc.LastFrameSource, new PgmSnmpMac(".1.0.8802.1.1.1.1.2.2.1.12", idx));
                return;
            }
            if (c.GetType().Equals(typeof(PortDot1xDiagStatus)))
            {
                int idx = Idx;
                PortDot1xDiagStatus cc = (PortDot1xDiagStatus)c;
                // Eighteen unsigned counters whose OIDs run in sequence; they are all indexed by
                // the same port index as the other tables.
                SetCfgRW(() => cc.EntersConnecting, new PgmSnmpUInt(".1.0.8802.1.1.1.1.2.3.1.1", idx));
                SetCfgRW(() => cc.LogoffsWhileConnecting, new PgmSnmpUInt(".1.0.8802.1.1.1.1.2.3.1.2", idx));
                SetCfgRW(() => cc.EntersAuthenticating, new PgmSnmpUInt(".1.0.8802.1.1.1.1.2.3.1.3", idx));
                SetCfgRW(() => cc.SuccessWhileAuthenticating, new PgmSnmpUInt(".1.0.8802.1.1.1.1.2.3.1.4", idx));
                SetCfgRW(() => cc.TimeoutsWhileAuthenticating, new PgmSnmpUInt(".1.0.8802.1.1.1.1.2.3.1.5", idx));
                SetCfgRW(() => cc.FailWhileAuthenticating, new PgmSnmpUInt(".1.0.8802.1.1.1.1.2.3.1.6", idx));
                SetCfgRW(() => cc.ReauthsWhileAuthenticating, new PgmSnmpUInt(".1.0.8802.1.1.1.1.2.3.1.7", idx));
                SetCfgRW(() => cc.StartsWhileAuthenticating, new PgmSnmpUInt(".1.0.8802.1.1.1.1.2.3.1.8", idx));
                SetCfgRW(() => cc.LogoffWhileAuthenticating, new PgmSnmpUInt(".1.0.8802.1.1.1.1.2.3.1.9", idx));
                SetCfgRW(() => cc.ReauthsWhileAuthenticated, new PgmSnmpUInt(".1.0.8802.1.1.1.1.2.3.1.10", idx));
                SetCfgRW(() => cc.StartsWhileAuthenticated, new PgmSnmpUInt(".1.0.8802.1.1.1.1.2.3.1.11", idx));
                SetCfgRW(() => cc.LogoffWhileAuthenticated, new PgmSnmpUInt(".1.0.8802.1.1.1.1.2.3.1.12", idx));
                SetCfgRW(() => cc.BackendResponses, new PgmSnmpUInt(".1.0.8802.1.1.1.1.2.3.1.13", idx));
                SetCfgRW(() => cc.AccessChallenges, new PgmSnmpUInt(".1.0.8802.1.1.1.1.2.3.1.14", idx));
                SetCfgRW(() => cc.OtherRequestsToSupplicant, new PgmSnmpUInt(".1.0.8802.1.1.1.1.2.3.1.15", idx));
                SetCfgRW(() => cc.NonNakResponsesFromSupplicant, new PgmSnmpUInt(".1.0.8802.1.1.1.1.2.3.1.16", idx));
                SetCfgRW(() => cc.AuthSuccesses, new PgmSnmpUInt(".1.0.8802.1.1.1.1.2.3.1.17", idx));
                SetCfgRW(() => cc.AuthFails, new PgmSnmpUInt(".1.0.8802.1.1.1.1.2.3.1.18", idx));
                return;
            }
            if (c.GetType().Equals(typeof(PortDot1xSessionStatus)))
            {
                int idx = Idx;
                PortDot1xSessionStatus cc = (PortDot1xSessionStatus)c;
                // Session status mixes an int Duration, an enum TerminateCause and a string
                // Username, each indexed by the port index.
                SetCfgRW(() => cc.Duration, new PgmSnmpInt(".1.0.8802.1.1.1.1.2.4.1.7", idx));
                SetCfgRW(() => cc.TerminateCause, new PgmSnmpEnum(".1.0.8802.1.1.1.1.2.4.1.8", idx, typeof(Dot1xTerminateCause)));
                SetCfgRW(() => cc.Username, new PgmSnmpString(".1.0.8802.1.1.1.1.2.4.1.9", idx));
                return;
            }
            // Types not matched by any branch above are passed to the base implementation.
            base.SetConfigRW(c);
        }
    }
    /// <summary>
    /// Supplicant-side creator that produces one config object plus two status objects for the
    /// port. The config object comes from an overridable factory, so a subclass can substitute its
    /// own config class.
    /// </summary>
    public class CfgCreatorDot1xSupp : CfgCreatorIndex
    {
        /// <summary>
        /// Protected so that derived creators' factory overrides can stamp the name on their own
        /// config objects.
        /// </summary>
        protected String _portName;
        public CfgCreatorDot1xSupp(int idx, String portName) : base(idx)
        {
            _portName = portName;
        }
        /// <summary>
        /// Factory hook used by GetConfigs. An override must return an object whose class has a
        /// matching branch in its own SetConfigRW, because the exact-type test below recognizes
        /// only PortDot1xSuppConfig itself.
        /// </summary>
        protected virtual PortDot1xSuppConfig NewPortDot1xSuppConfig()
        {
            return new PortDot1xSuppConfig()
            {
                PortIndex = Idx,
                PortName = _portName
            };
        }
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> ret = base.GetConfigs();
            PortDot1xSuppConfig pdsc = NewPortDot1xSuppConfig();
            ret.Add(pdsc);

            PortDot1xSuppStateStatus pdsss = new PortDot1xSuppStateStatus();
            pdsss.PortIndex = Idx;
            pdsss.PortName = _portName;
            ret.Add(pdsss);

            PortDot1xSuppStatsStatus pdssss = new PortDot1xSuppStatsStatus();
            pdssss.PortIndex = Idx;
            pdssss.PortName = _portName;
            ret.Add(pdssss);

            return ret;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // PortControl, AdminValid, Identity and Password use OIDs under a different prefix
            // from the four timer settings HeldPeriod, AuthPeriod, StartPeriod and MaxStart.
            if (c.GetType().Equals(typeof(PortDot1xSuppConfig)))
            {
                int idx = Idx;
                PortDot1xSuppConfig cc = (PortDot1xSuppConfig)c;
                SetCfgRW(() => cc.PortControl, new PgmSnmpEnum(".1.3.6.1.4.1.38616.1.8.11.107.1.2", idx, typeof(Dot1xPortControl)));
                SetCfgRW(() => cc.HeldPeriod, new PgmSnmpInt(".1.0.8802.1.1.1.1.3.1.1.2", idx));
                SetCfgRW(() => cc.AuthPeriod, new PgmSnmpInt(".1.0.8802.1.1.1.1.3.1.1.3", idx));
                SetCfgRW(() => cc.StartPeriod, new PgmSnmpInt(".1.0.8802.1.1.1.1.3.1.1.4", idx));
                SetCfgRW(() => cc.MaxStart, new PgmSnmpInt(".1.0.8802.1.1.1.1.3.1.1.5", idx));
                SetCfgRW(() => cc.AdminValid, new PgmSnmpBool(".1.3.6.1.4.1.38616.1.8.11.107.1.5", idx));
                SetCfgRW(() => cc.Identity, new PgmSnmpString(".1.3.6.1.4.1.38616.1.8.11.107.1.3", idx));
                SetCfgRW(() => cc.Password, new PgmSnmpString(".1.3.6.1.4.1.38616.1.8.11.107.1.4", idx));
                return;
            }
            if (c.GetType().Equals(typeof(PortDot1xSuppStateStatus)))
            {
                int idx = Idx;
                PortDot1xSuppStateStatus cc = (PortDot1xSuppStateStatus)c;
                // BackendAuth and PaeState use the supplicant enums Dot1xBackendSuppState and
                // Dot1xSuppPaeState, while PortAuth shares Dot1xPortMode with the authenticator.
                SetCfgRW(() => cc.BackendAuth, new PgmSnmpEnum(".1.0.8802.1.1.1.1.3.1.1.8", idx, typeof(Dot1xBackendSuppState)));
                SetCfgRW(() => cc.PaeState, new PgmSnmpEnum(".1.0.8802.1.1.1.1.3.1.1.1", idx, typeof(Dot1xSuppPaeState)));
                SetCfgRW(() => cc.PortAuth, new PgmSnmpEnum(".1.0.8802.1.1.1.1.3.1.1.6", idx, typeof(Dot1xPortMode)));
                return;
            }
            if (c.GetType().Equals(typeof(PortDot1xSuppStatsStatus)))
            {
                int idx = Idx;
                PortDot1xSuppStatsStatus cc = (PortDot1xSuppStatsStatus)c;
                // Compared with the authenticator stats, the direction in the names is reversed:
                // start, logoff and response frames are counted as transmitted, and request frames
                // as received.
                SetCfgRW(() => cc.FramesRx, new PgmSnmpUInt(".1.0.8802.1.1.1.1.3.2.1.1", idx));
                SetCfgRW(() => cc.FramesTx, new PgmSnmpUInt(".1.0.8802.1.1.1.1.3.2.1.2", idx));
                SetCfgRW(() => cc.StartFramesTx, new PgmSnmpUInt(".1.0.8802.1.1.1.1.3.2.1.3", idx));
                SetCfgRW(() => cc.LogoffFramesTx, new PgmSnmpUInt(".1.0.8802.1.1.1.1.3.2.1.4", idx));
                SetCfgRW(() => cc.RespIdFramesTx, new PgmSnmpUInt(".1.0.8802.1.1.1.1.3.2.1.5", idx));
                SetCfgRW(() => cc.RespFramesTx, new PgmSnmpUInt(".1.0.8802.1.1.1.1.3.2.1.6", idx));
                SetCfgRW(() => cc.ReqIdFramesRx, new PgmSnmpUInt(".1.0.8802.1.1.1.1.3.2.1.7", idx));
                SetCfgRW(() => cc.ReqFramesRx, new PgmSnmpUInt(".1.0.8802.1.1.1.1.3.2.1.8", idx));
                SetCfgRW(() => cc.InvalidFramesRx, new PgmSnmpUInt(".1.0.8802.1.1.1.1.3.2.1.9", idx));
                SetCfgRW(() => cc.LengthErrorFramesRx, new PgmSnmpUInt(".1.0.8802.1.1.1.1.3.2.1.10", idx));
                SetCfgRW(() => cc.LastFrameVersion, new PgmSnmpInt(".1.0.8802.1.1.1.1.3.2.1.11", idx));
                SetCfgRW(() => cc.LastFrameSource, new PgmSnmpMac(".1.0.8802.1.1.1.1.3.2.1.12", idx));
                return;
            }
            base.SetConfigRW(c);
        }
    }
    /// <summary>
    /// Builds the same port objects as CfgCreatorDot1xSupp, but its factory produces
    /// PortDot1xSuppGV04Config, so the config object is bound by the branch here instead of the
    /// inherited one.
    /// </summary>
    public class CfgCreatorDot1xSuppGV04 : CfgCreatorDot1xSupp
    {
        public CfgCreatorDot1xSuppGV04(int idx, String portName) : base(idx, portName)
        {

        }
        /// <summary>
        /// Returned through the base return type, so PortDot1xSuppGV04Config must be assignable to
        /// PortDot1xSuppConfig.
        /// </summary>
        protected override PortDot1xSuppConfig NewPortDot1xSuppConfig()
        {
            return new PortDot1xSuppGV04Config()
            {
                PortIndex = Idx,
                PortName = _portName
            };
        }
        public override List<BaseConfig> GetConfigs()
        {
            return base.GetConfigs();
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            // Handles the substituted config class first. The two status objects built by the
            // inherited GetConfigs still reach their branches through base.SetConfigRW.
            if (c.GetType().Equals(typeof(PortDot1xSuppGV04Config)))
            {
                PortDot1xSuppGV04Config cc = (PortDot1xSuppGV04Config)c;
                SetCfgRW(() => cc.PortControl, new PgmSnmpEnum(".1.3.6.1.4.1.38616.1.8.11.107.1.2", Idx, typeof(Dot1xPortControl)));
                SetCfgRW(() => cc.HeldPeriod, new PgmSnmpInt(".1.0.8802.1.1.1.1.3.1.1.2", Idx));
                SetCfgRW(() => cc.AuthPeriod, new PgmSnmpInt(".1.0.8802.1.1.1.1.3.1.1.3", Idx));
                SetCfgRW(() => cc.StartPeriod, new PgmSnmpInt(".1.0.8802.1.1.1.1.3.1.1.4", Idx));
                SetCfgRW(() => cc.MaxStart, new PgmSnmpInt(".1.0.8802.1.1.1.1.3.1.1.5", Idx));
                SetCfgRW(() => cc.AdminValid, new PgmSnmpBool(".1.3.6.1.4.1.38616.1.8.11.107.1.5", Idx));
                SetCfgRW(() => cc.Identity, new PgmSnmpString(".1.3.6.1.4.1.38616.1.8.11.107.1.3", Idx));
                // Unlike the base creator, Password is bound through PgmSnmpBase32String to a
                // different OID than the plain-string one. All other settings reuse the base OIDs.
                SetCfgRW(() => cc.Password, new PgmSnmpBase32String(".1.3.6.1.4.1.38616.1.8.11.107.1.6", Idx));
                return;
            }
            base.SetConfigRW(c);
        }
    }

    /// <summary>
    /// Emits the shared system object and the Radius config objects only for index 0, plus one PAE
    /// config for every index. The concrete system and Radius classes are held as Type values so
    /// that subclasses can change them.
    /// </summary>
    public class CfgCreatorDot1xSystem : CfgCreatorIndex
    {
        private String portName;
        public CfgCreatorDot1xSystem(int idx, String portName) : base(idx)
        {
            this.portName = portName;
            // The defaults select PortDot1xPaeConfig and the base system and Radius classes.
            // Subclass constructors run after this one, so their assignments to the type
            // properties replace these values.
            OnlyAuthenticator = false;
            Dot1xSystemConfig_Type = typeof(Dot1xSystemConfig);
            RadiusIxnerenConfig_Type = typeof(RadiusIxnerenConfig);
        }
        public Boolean OnlyAuthenticator { get; internal set; }
        public Type Dot1xSystemConfig_Type { get; protected set; }
        public Type RadiusIxnerenConfig_Type { get; protected set; }
        /// <summary>
        /// Activator.CreateInstance needs a public parameterless constructor, and the cast throws
        /// if Dot1xSystemConfig_Type holds a type that is not a Dot1xSystemConfig.
        /// </summary>
        private Dot1xSystemConfig GetDot1xSystemConfig()
        {
            return (Dot1xSystemConfig)Activator.CreateInstance(Dot1xSystemConfig_Type);
        }
        private RadiusBaseConfig GetRadiusIxnerenConfig()
        {
            // A null type turns off the Radius objects: the method returns null and GetConfigs
            // skips adding them.
            if (RadiusIxnerenConfig_Type == null) return null;
            return (RadiusBaseConfig)Activator.CreateInstance(RadiusIxnerenConfig_Type);
        }
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> ret = base.GetConfigs();
            // Only the creator for index 0 adds the shared objects. For example, Idx 0 adds four
            // objects after the base items (the system config, two Radius configs and the port
            // config), while Idx 3 adds only the port config.
            if (Idx == 0)
            {
                ret.Add(GetDot1xSystemConfig());
                // The two Radius entries get Index 0 and 1. SetConfigRW uses this Index as the
                // accessor index, not the port index.
                for (int i = 0; i < 2; i++)
                {
                    RadiusBaseConfig rc = GetRadiusIxnerenConfig();
                    if (rc != null)
                    {
                        rc.Index = i;
                        ret.Add(rc);
                    }
                }
            }
            PortDot1xBaseConfig pc = null;
            // OnlyAuthenticator selects the 6S class, whose PortMode is bound with
            // Dot1xPortPaeMode6S; otherwise the general PAE config is used. Both are
            // PortDot1xBaseConfig and receive the same index and name.
            if (OnlyAuthenticator)
            {
                pc = new PortDot1xPae6SConfig();
            }
            else
            {
                pc = new PortDot1xPaeConfig();
            }
            pc.PortIndex = Idx;
            pc.PortName = portName;
            ret.Add(pc);
            return ret;
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(Dot1xSystemConfig)))
            {
                Dot1xSystemConfig cc = (Dot1xSystemConfig)c;
                // The system-wide Enabled flag is bound with a fixed index of 0, whatever Idx is.
                SetCfgRW(() => cc.Enabled, new PgmSnmpBool(".1.0.8802.1.1.1.1.1.1", 0));
                return;
            }
            if (c.GetType().Equals(typeof(RadiusIxnerenConfig)))
            {
                RadiusIxnerenConfig cc = (RadiusIxnerenConfig)c;
                // Each of the two Radius objects is bound with its own Index of 0 or 1, so the
                // same four OIDs serve both entries.
                SetCfgRW(() => cc.Enabled, new PgmSnmpBool(".1.3.6.1.4.1.38616.1.8.11.103.1.2", cc.Index));
                SetCfgRW(() => cc.Server, new PgmSnmpString(".1.3.6.1.4.1.38616.1.8.11.103.1.3", cc.Index));
                SetCfgRW(() => cc.Port, new PgmSnmpInt(".1.3.6.1.4.1.38616.1.8.11.103.1.4", cc.Index));
                SetCfgRW(() => cc.Secret, new PgmSnmpString(".1.3.6.1.4.1.38616.1.8.11.103.1.5", cc.Index));
                return;
            }
            if (c.GetType().Equals(typeof(PortDot1xPaeConfig)))
            {
                int idx = Idx;
                PortDot1xPaeConfig cc = (PortDot1xPaeConfig)c;
                SetCfgRW(() => cc.PortMode, new PgmSnmpEnum(".1.3.6.1.4.1.38616.1.8.11.105.1.2", idx, typeof(Dot1xPortPaeMode)));
                SetCfgRW(() => cc.Initialize, new PgmSnmpBool(".1.0.8802.1.1.1.1.1.2.1.4", idx));
                SetCfgRW(() => cc.Reauthenticate, new PgmSnmpBool(".1.0.8802.1.1.1.1.1.2.1.5", idx));
                return;
            }
            if (c.GetType().Equals(typeof(PortDot1xPae6SConfig)))
            {
                int idx = Idx;
                PortDot1xPae6SConfig cc = (PortDot1xPae6SConfig)c;
                // Uses the same OIDs as the PortDot1xPaeConfig branch; only the enum type given
                // for PortMode differs.
                SetCfgRW(() => cc.PortMode, new PgmSnmpEnum(".1.3.6.1.4.1.38616.1.8.11.105.1.2", idx, typeof(Dot1xPortPaeMode6S)));
                SetCfgRW(() => cc.Initialize, new PgmSnmpBool(".1.0.8802.1.1.1.1.1.2.1.4", idx));
                SetCfgRW(() => cc.Reauthenticate, new PgmSnmpBool(".1.0.8802.1.1.1.1.1.2.1.5", idx));
                return;
            }
            base.SetConfigRW(c);
        }
    }
    /// <summary>
    /// Replaces the Radius config type after the base constructor has set the default, so
    /// GetConfigs creates RadiusIxnerenGV04Config entries, which the branch below binds.
    /// </summary>
    public class CfgCreatorDot1xSystemGV04 : CfgCreatorDot1xSystem
    {
        public CfgCreatorDot1xSystemGV04(int idx, String portName) : base(idx, portName)
        {
            RadiusIxnerenConfig_Type = typeof(RadiusIxnerenGV04Config);
        }

        public override List<BaseConfig> GetConfigs()
        {
            return base.GetConfigs();
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(Dot1xSystemGV04Config)))
            {
                Dot1xSystemGV04Config cc = (Dot1xSystemGV04Config)c;
                SetCfgRW(() => cc.Enabled, new PgmSnmpBool(".1.0.8802.1.1.1.1.1.1", 0));
                // AuthenticationMethod is bound to a PgmDummy whose MockVal is
                // Dot1xAuthenticationMethods.Radius, not to an OID accessor.
                SetCfgRW(() => cc.AuthenticationMethod, new PgmDummy() { MockVal = Dot1xAuthenticationMethods.Radius });
                return;
            }
            if (c.GetType().Equals(typeof(RadiusIxnerenGV04Config)))
            {
                RadiusIxnerenGV04Config cc = (RadiusIxnerenGV04Config)c;
                // Indexed by cc.Index, which GetConfigs sets to 0 or 1. ServerKey goes through the
                // Base32 string accessor, while Host goes through the plain string one.
                SetCfgRW(() => cc.Host, new PgmSnmpString(".1.3.6.1.4.1.38616.1.8.14.2.1.2", cc.Index));
                SetCfgRW(() => cc.ServerEnabled, new PgmSnmpBool(".1.3.6.1.4.1.38616.1.8.14.2.1.3", cc.Index));
                SetCfgRW(() => cc.ServerKey, new PgmSnmpBase32String(".1.3.6.1.4.1.38616.1.8.14.2.1.6", cc.Index));
                SetCfgRW(() => cc.Timeout, new PgmSnmpInt(".1.3.6.1.4.1.38616.1.8.14.2.1.5", cc.Index));
                return;
            }
            base.SetConfigRW(c);
        }
    }
}

/*
 * Gives code a fixed set of static, read-only string properties that each return the text stored
 * under one named resource entry, so callers use a compile-time member instead of typing the key.
 * Every getter works the same way: it calls ResourceManager.GetString with a key literal that
 * matches the property's own name character for character, passes resourceCulture, and returns the
 * result unchanged. Nothing is cached, so each read does a fresh lookup with whatever
 * resourceCulture holds at that moment. The properties share only ResourceManager and
 * resourceCulture, need no call order, and are listed alphabetically by key, ignoring case, which
 * has no effect on lookups.
 */
namespace IXNEREN.Translates.Resources
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class ConfigPropertyStrings
    {

        /// <summary>
        /// Each key has two parts joined by an underscore: a group part shared by neighbouring
        /// properties (here PortControlBaseConfig) and a member part. The same member part under
        /// another group is a different key. For example, PowerDown also appears under
        /// PortControlFiberConfig and PortControlSfp10Config, so these three properties can return
        /// three different texts.
        /// </summary>
        internal static string PortControlBaseConfig_PortDataDown
        {
            // There is only a getter and no setter. To change the text a caller sees, edit the
            // resource entry; nothing can be assigned through this class.
            get
            {
                // The literal must stay exactly equal to the resource entry's name. Renaming the
                // C# property alone changes only how callers reach it, but editing this literal
                // points it at a different entry. The getter returns GetString's value without
                // checking it, so whatever GetString yields for an absent key reaches the caller
                // as is.
                return ResourceManager.GetString("PortControlBaseConfig_PortDataDown", resourceCulture);
            }
        }

        internal static string PortControlBaseConfig_PowerDown
        {
            get
            {
                return ResourceManager.GetString("PortControlBaseConfig_PowerDown", resourceCulture);
            }
        }

        /// <summary>
        /// SfpCompatibility and SfpModuleTXEnable also exist under PortControlSfpConfig. These are
        /// separate keys, so rewording one group's entry leaves the other group's text unchanged.
        /// </summary>
        internal static string PortControlBaseConfig_SfpCompatibility
        {
            get
            {
                return ResourceManager.GetString("PortControlBaseConfig_SfpCompatibility", resourceCulture);
            }
        }

        internal static string PortControlBaseConfig_SfpModuleTXEnable
        {
            get
            {
                // The key keeps the capitals "TX" exactly as written. A case-sensitive search for
                // "Tx" would miss it, even though other keys in this class spell that part as
                // "Tx".
                return ResourceManager.GetString("PortControlBaseConfig_SfpModuleTXEnable", resourceCulture);
            }
        }

        /// <summary>
        /// PortControlFiberConfig has just this one property. Its PowerDown key is separate from
        /// the PowerDown keys under PortControlBaseConfig and PortControlSfp10Config.
        /// </summary>
        internal static string PortControlFiberConfig_PowerDown
        {
            get
            {
                return ResourceManager.GetString("PortControlFiberConfig_PowerDown", resourceCulture);
            }
        }

        /// <summary>
        /// PortControlSfp10Config is listed before PortControlSfpConfig because at the first
        /// differing character the digit '1' sorts ahead of the letter 'C'. This placement is only
        /// for reading and does not change which entry the literal selects.
        /// </summary>
        internal static string PortControlSfp10Config_PowerDown
        {
            get
            {
                return ResourceManager.GetString("PortControlSfp10Config_PowerDown", resourceCulture);
            }
        }

        /// <summary>
        /// This shares its member part with the key under PortControlBaseConfig, but the group part
        /// makes it a different entry. A caller that wants this group's text must use this
        /// property, not the base one.
        /// </summary>
        internal static string PortControlSfpConfig_SfpCompatibility
        {
            get
            {
                return ResourceManager.GetString("PortControlSfpConfig_SfpCompatibility", resourceCulture);
            }
        }

        internal static string PortControlSfpConfig_SfpModuleTXEnable
        {
            get
            {
                return ResourceManager.GetString("PortControlSfpConfig_SfpModuleTXEnable", resourceCulture);
            }
        }

        /// <summary>
        /// The PortDot1xAuthConfig group has nine properties, from KeyTxEnabled to TxPeriod. All of
        /// them pass their full group-plus-member name as the key, so no part of the key is built
        /// at run time.
        /// </summary>
        internal static string PortDot1xAuthConfig_KeyTxEnabled
        {
            get
            {
                return ResourceManager.GetString("PortDot1xAuthConfig_KeyTxEnabled", resourceCulture);
            }
        }

        internal static string PortDot1xAuthConfig_MaxReq
        {
            get
            {
                return ResourceManager.GetString("PortDot1xAuthConfig_MaxReq", resourceCulture);
            }
        }

        /// <summary>
        /// PortControl is also a member under PortDot1xSuppConfig. The two keys differ only in
        /// their group part and resolve on their own.
        /// </summary>
        internal static string PortDot1xAuthConfig_PortControl
        {
            get
            {
                return ResourceManager.GetString("PortDot1xAuthConfig_PortControl", resourceCulture);
            }
        }

        internal static string PortDot1xAuthConfig_QuietPeriod
        {
            get
            {
                // The getter performs the lookup each time it is read. If resourceCulture changes
                // between two reads, the two reads can return different strings.
                return ResourceManager.GetString("PortDot1xAuthConfig_QuietPeriod", resourceCulture);
            }
        }

        /// <summary>
        /// This key writes "ReAuth" with a capital A, while PortDot1xBaseConfig_Reauthenticate
        /// writes "Reauth". Each literal must keep its own casing to keep matching its entry.
        /// </summary>
        internal static string PortDot1xAuthConfig_ReAuthEnabled
        {
            get
            {
                return ResourceManager.GetString("PortDot1xAuthConfig_ReAuthEnabled", resourceCulture);
            }
        }

        internal static string PortDot1xAuthConfig_ReAuthPeriod
        {
            get
            {
                return ResourceManager.GetString("PortDot1xAuthConfig_ReAuthPeriod", resourceCulture);
            }
        }

        internal static string PortDot1xAuthConfig_ServerTimeout
        {
            get
            {
                return ResourceManager.GetString("PortDot1xAuthConfig_ServerTimeout", resourceCulture);
            }
        }

        /// <summary>
        /// SuppTimeout and ServerTimeout are neighbouring keys that differ only in their first
        /// word. When copying a line to add a similar property, check that both the property name
        /// and the literal have been changed.
        /// </summary>
        internal static string PortDot1xAuthConfig_SuppTimeout
        {
            get
            {
                return ResourceManager.GetString("PortDot1xAuthConfig_SuppTimeout", resourceCulture);
            }
        }

        internal static string PortDot1xAuthConfig_TxPeriod
        {
            get
            {
                return ResourceManager.GetString("PortDot1xAuthConfig_TxPeriod", resourceCulture);
            }
        }

        /// <summary>
        /// The PortDot1xBaseConfig group has three properties: Initialize, PortMode and
        /// Reauthenticate. They follow the same one-call lookup as every other getter here.
        /// </summary>
        internal static string PortDot1xBaseConfig_Initialize
        {
            get
            {
                return ResourceManager.GetString("PortDot1xBaseConfig_Initialize", resourceCulture);
            }
        }

        internal static string PortDot1xBaseConfig_PortMode
        {
            get
            {
                return ResourceManager.GetString("PortDot1xBaseConfig_PortMode", resourceCulture);
            }
        }

        internal static string PortDot1xBaseConfig_Reauthenticate
        {
            get
            {
                return ResourceManager.GetString("PortDot1xBaseConfig_Reauthenticate", resourceCulture);
            }
        }

        /// <summary>
        /// The PortDot1xDiagStatus group has eighteen properties. Their member parts combine a
        /// count word with a "While" phrase, and each full name is used as its own key.
        /// </summary>
        internal static string PortDot1xDiagStatus_AccessChallenges
        {
            get
            {
                return ResourceManager.GetString("PortDot1xDiagStatus_AccessChallenges", resourceCulture);
            }
        }

        internal static string PortDot1xDiagStatus_AuthFails
        {
            get
            {
                return ResourceManager.GetString("PortDot1xDiagStatus_AuthFails", resourceCulture);
            }
        }

        internal static string PortDot1xDiagStatus_AuthSuccesses
        {
            get
            {
                return ResourceManager.GetString("PortDot1xDiagStatus_AuthSuccesses", resourceCulture);
            }
        }

        internal static string PortDot1xDiagStatus_BackendResponses
        {
            get
            {
                return ResourceManager.GetString("PortDot1xDiagStatus_BackendResponses", resourceCulture);
            }
        }

        internal static string PortDot1xDiagStatus_EntersAuthenticating
        {
            get
            {
                return ResourceManager.GetString("PortDot1xDiagStatus_EntersAuthenticating", resourceCulture);
            }
        }

        internal static string PortDot1xDiagStatus_EntersConnecting
        {
            get
            {
                return ResourceManager.GetString("PortDot1xDiagStatus_EntersConnecting", resourceCulture);
            }
        }

        internal static string PortDot1xDiagStatus_FailWhileAuthenticating
        {
            get
            {
                return ResourceManager.GetString("PortDot1xDiagStatus_FailWhileAuthenticating", resourceCulture);
            }
        }

        /// <summary>
        /// This key uses the plural "Logoffs", while the next two use "Logoff". Keep each literal
        /// exactly as it is. Making the names uniform means renaming the matching resource entries
        /// in the same change, or the lookups will point at names that do not exist.
        /// </summary>
        internal static string PortDot1xDiagStatus_LogoffsWhileConnecting
        {
            get
            {
                return ResourceManager.GetString("PortDot1xDiagStatus_LogoffsWhileConnecting", resourceCulture);
            }
        }

        /// <summary>
        /// This follows LogoffsWhileConnecting because, ignoring case, the first differing letters
        /// are 's' and 'w', and 's' comes first.
        /// </summary>
        internal static string PortDot1xDiagStatus_LogoffWhileAuthenticated
        {
            get
            {
                return ResourceManager.GetString("PortDot1xDiagStatus_LogoffWhileAuthenticated", resourceCulture);
            }
        }

        internal static string PortDot1xDiagStatus_LogoffWhileAuthenticating
        {
            get
            {
                return ResourceManager.GetString("PortDot1xDiagStatus_LogoffWhileAuthenticating", resourceCulture);
            }
        }

        /// <summary>
        /// The member part is long, but the literal is still just the property name. A new entry
        /// only needs a getter of this same shape with its name repeated in the string.
        /// </summary>
        internal static string PortDot1xDiagStatus_NonNakResponsesFromSupplicant
        {
            get
            {
                return ResourceManager.GetString("PortDot1xDiagStatus_NonNakResponsesFromSupplicant", resourceCulture);
            }
        }

        internal static string PortDot1xDiagStatus_OtherRequestsToSupplicant
        {
            get
            {
                return ResourceManager.GetString("PortDot1xDiagStatus_OtherRequestsToSupplicant", resourceCulture);
            }
        }

        internal static string PortDot1xDiagStatus_ReauthsWhileAuthenticated
        {
            get
            {
                return ResourceManager.GetString("PortDot1xDiagStatus_ReauthsWhileAuthenticated", resourceCulture);
            }
        }

        internal static string PortDot1xDiagStatus_ReauthsWhileAuthenticating
        {
            get
            {
                return ResourceManager.GetString("PortDot1xDiagStatus_ReauthsWhileAuthenticating", resourceCulture);
            }
        }

        internal static string PortDot1xDiagStatus_StartsWhileAuthenticated
        {
            get
            {
                return ResourceManager.GetString("PortDot1xDiagStatus_StartsWhileAuthenticated", resourceCulture);
            }
        }

        internal static string PortDot1xDiagStatus_StartsWhileAuthenticating
        {
            get
            {
                return ResourceManager.GetString("PortDot1xDiagStatus_StartsWhileAuthenticating", resourceCulture);
            }
        }

        internal static string PortDot1xDiagStatus_SuccessWhileAuthenticating
        {
            get
            {
                return ResourceManager.GetString("PortDot1xDiagStatus_SuccessWhileAuthenticating", resourceCulture);
            }
        }

        internal static string PortDot1xDiagStatus_TimeoutsWhileAuthenticating
        {
            get
            {
                return ResourceManager.GetString("PortDot1xDiagStatus_TimeoutsWhileAuthenticating", resourceCulture);
            }
        }

        /// <summary>
        /// PortDot1xSessionStatus has three properties: Duration, TerminateCause and Username. Each
        /// one returns only the resource text for its key and reads nothing else.
        /// </summary>
        internal static string PortDot1xSessionStatus_Duration
        {
            get
            {
                return ResourceManager.GetString("PortDot1xSessionStatus_Duration", resourceCulture);
            }
        }

        internal static string PortDot1xSessionStatus_TerminateCause
        {
            get
            {
                return ResourceManager.GetString("PortDot1xSessionStatus_TerminateCause", resourceCulture);
            }
        }

        internal static string PortDot1xSessionStatus_Username
        {
            get
            {
                return ResourceManager.GetString("PortDot1xSessionStatus_Username", resourceCulture);
            }
        }

        /// <summary>
        /// PortDot1xStateStatus has the members BackendAuth, PaeState and PortAuth. The same three
        /// members appear under PortDot1xSuppStateStatus with their own keys, so each group's text
        /// can be worded separately.
        /// </summary>
        internal static string PortDot1xStateStatus_BackendAuth
        {
            get
            {
                return ResourceManager.GetString("PortDot1xStateStatus_BackendAuth", resourceCulture);
            }
        }

        internal static string PortDot1xStateStatus_PaeState
        {
            get
            {
                return ResourceManager.GetString("PortDot1xStateStatus_PaeState", resourceCulture);
            }
        }

        internal static string PortDot1xStateStatus_PortAuth
        {
            get
            {
                return ResourceManager.GetString("PortDot1xStateStatus_PortAuth", resourceCulture);
            }
        }

        /// <summary>
        /// The PortDot1xStatsStatus group has twelve properties. PortDot1xSuppStatsStatus has
        /// twelve with matching stems, but six of them end in the opposite Rx or Tx suffix. Compare
        /// the suffixes before copying a key from one group to the other.
        /// </summary>
        internal static string PortDot1xStatsStatus_FramesRx
        {
            get
            {
                return ResourceManager.GetString("PortDot1xStatsStatus_FramesRx", resourceCulture);
            }
        }

        internal static string PortDot1xStatsStatus_FramesTx
        {
            get
            {
                return ResourceManager.GetString("PortDot1xStatsStatus_FramesTx", resourceCulture);
            }
        }

        internal static string PortDot1xStatsStatus_InvalidFramesRx
        {
            get
            {
                return ResourceManager.GetString("PortDot1xStatsStatus_InvalidFramesRx", resourceCulture);
            }
        }

        internal static string PortDot1xStatsStatus_LastFrameSource
        {
            get
            {
                return ResourceManager.GetString("PortDot1xStatsStatus_LastFrameSource", resourceCulture);
            }
        }

        internal static string PortDot1xStatsStatus_LastFrameVersion
        {
            get
            {
                return ResourceManager.GetString("PortDot1xStatsStatus_LastFrameVersion", resourceCulture);
            }
        }

        internal static string PortDot1xStatsStatus_LengthErrorFramesRx
        {
            get
            {
                return ResourceManager.GetString("PortDot1xStatsStatus_LengthErrorFramesRx", resourceCulture);
            }
        }

        /// <summary>
        /// Here the Logoff key ends in Rx, while the PortDot1xSuppStatsStatus key ends in Tx. The
        /// suffix is part of the key, so swapping it selects a different entry.
        /// </summary>
        internal static string PortDot1xStatsStatus_LogoffFramesRx
        {
            get
            {
                return ResourceManager.GetString("PortDot1xStatsStatus_LogoffFramesRx", resourceCulture);
            }
        }

        internal static string PortDot1xStatsStatus_ReqFramesTx
        {
            get
            {
                return ResourceManager.GetString("PortDot1xStatsStatus_ReqFramesTx", resourceCulture);
            }
        }

        internal static string PortDot1xStatsStatus_ReqIdFramesTx
        {
            get
            {
                return ResourceManager.GetString("PortDot1xStatsStatus_ReqIdFramesTx", resourceCulture);
            }
        }

        internal static string PortDot1xStatsStatus_RespFramesRx
        {
            get
            {
                return ResourceManager.GetString("PortDot1xStatsStatus_RespFramesRx", resourceCulture);
            }
        }

        internal static string PortDot1xStatsStatus_RespIdFramesRx
        {
            get
            {
                return ResourceManager.GetString("PortDot1xStatsStatus_RespIdFramesRx", resourceCulture);
            }
        }

        internal static string PortDot1xStatsStatus_StartFramesRx
        {
            get
            {
                return ResourceManager.GetString("PortDot1xStatsStatus_StartFramesRx", resourceCulture);
            }
        }

        /// <summary>
        /// The PortDot1xSuppConfig group has eight properties, from AdminValid to StartPeriod.
        /// PortDot1xSuppConfig sorts after PortDot1xStatsStatus because, ignoring case, 't' comes
        /// before 'u'.
        /// </summary>
        internal static string PortDot1xSuppConfig_AdminValid
        {
            get
            {
                return ResourceManager.GetString("PortDot1xSuppConfig_AdminValid", resourceCulture);
            }
        }

        internal static string PortDot1xSuppConfig_AuthPeriod
        {
            get
            {
                return ResourceManager.GetString("PortDot1xSuppConfig_AuthPeriod", resourceCulture);
            }
        }

        internal static string PortDot1xSuppConfig_HeldPeriod
        {
            get
            {
                return ResourceManager.GetString("PortDot1xSuppConfig_HeldPeriod", resourceCulture);
            }
        }

        internal static string PortDot1xSuppConfig_Identity
        {
            get
            {
                return ResourceManager.GetString("PortDot1xSuppConfig_Identity", resourceCulture);
            }
        }

        internal static string PortDot1xSuppConfig_MaxStart
        {
            get
            {
                return ResourceManager.GetString("PortDot1xSuppConfig_MaxStart", resourceCulture);
            }
        }

        /// <summary>
        /// Like every getter here, this one only fetches the resource text stored under its key. It
        /// reads no other data.
        /// </summary>
        internal static string PortDot1xSuppConfig_Password
        {
            get
            {
                return ResourceManager.GetString("PortDot1xSuppConfig_Password", resourceCulture);
            }
        }

        internal static string PortDot1xSuppConfig_PortControl
        {
            get
            {
                return ResourceManager.GetString("PortDot1xSuppConfig_PortControl", resourceCulture);
            }
        }

        internal static string PortDot1xSuppConfig_StartPeriod
        {
            get
            {
                return ResourceManager.GetString("PortDot1xSuppConfig_StartPeriod", resourceCulture);
            }
        }

        /// <summary>
        /// These keys repeat the member parts of PortDot1xStateStatus under the
        /// PortDot1xSuppStateStatus group part. The entries are independent of each other.
        /// </summary>
        internal static string PortDot1xSuppStateStatus_BackendAuth
        {
            get
            {
                return ResourceManager.GetString("PortDot1xSuppStateStatus_BackendAuth", resourceCulture);
            }
        }

        internal static string PortDot1xSuppStateStatus_PaeState
        {
            get
            {
                return ResourceManager.GetString("PortDot1xSuppStateStatus_PaeState", resourceCulture);
            }
        }

        internal static string PortDot1xSuppStateStatus_PortAuth
        {
            get
            {
                return ResourceManager.GetString("PortDot1xSuppStateStatus_PortAuth", resourceCulture);
            }
        }

        /// <summary>
        /// PortDot1xSuppStatsStatus starts its twelve properties here. Its first six member parts
        /// match PortDot1xStatsStatus exactly.
        /// </summary>
        internal static string PortDot1xSuppStatsStatus_FramesRx
        {
            get
            {
                return ResourceManager.GetString("PortDot1xSuppStatsStatus_FramesRx", resourceCulture);
            }
        }

        internal static string PortDot1xSuppStatsStatus_FramesTx
        {
            get
            {
                return ResourceManager.GetString("PortDot1xSuppStatsStatus_FramesTx", resourceCulture);
            }
        }

        internal static string PortDot1xSuppStatsStatus_InvalidFramesRx
        {
            get
            {
                return ResourceManager.GetString("PortDot1xSuppStatsStatus_InvalidFramesRx", resourceCulture);
            }
        }

        internal static string PortDot1xSuppStatsStatus_LastFrameSource
        {
            get
            {
                return ResourceManager.GetString("PortDot1xSuppStatsStatus_LastFrameSource", resourceCulture);
            }
        }

        internal static string PortDot1xSuppStatsStatus_LastFrameVersion
        {
            get
            {
                return ResourceManager.GetString("PortDot1xSuppStatsStatus_LastFrameVersion", resourceCulture);
            }
        }

        internal static string PortDot1xSuppStatsStatus_LengthErrorFramesRx
        {
            get
            {
                return ResourceManager.GetString("PortDot1xSuppStatsStatus_LengthErrorFramesRx", resourceCulture);
            }
        }

        /// <summary>
        /// From this line on, this group's Logoff, Req, ReqId, Resp, RespId and Start keys use the
        /// opposite direction suffix to the matching keys in PortDot1xStatsStatus.
        /// </summary>
        internal static string PortDot1xSuppStatsStatus_LogoffFramesTx
        {
            get
            {
                return ResourceManager.GetString("PortDot1xSuppStatsStatus_LogoffFramesTx", resourceCulture);
            }
        }

        internal static string PortDot1xSuppStatsStatus_ReqFramesRx
        {
            get
            {
                return ResourceManager.GetString("PortDot1xSuppStatsStatus_ReqFramesRx", resourceCulture);
            }
        }

        internal static string PortDot1xSuppStatsStatus_ReqIdFramesRx
        {
            get
            {
                return ResourceManager.GetString("PortDot1xSuppStatsStatus_ReqIdFramesRx", resourceCulture);
            }
        }

        internal static string PortDot1xSuppStatsStatus_RespFramesTx
        {
            get
            {
                return ResourceManager.GetString("PortDot1xSuppStatsStatus_RespFramesTx", resourceCulture);
            }
        }

        internal static string PortDot1xSuppStatsStatus_RespIdFramesTx
        {
            get
            {
                return ResourceManager.GetString("PortDot1xSuppStatsStatus_RespIdFramesTx", resourceCulture);
            }
        }

        internal static string PortDot1xSuppStatsStatus_StartFramesTx
        {
            get
            {
                return ResourceManager.GetString("PortDot1xSuppStatsStatus_StartFramesTx", resourceCulture);
            }
        }

        /// <summary>
        /// PortMirrorV01Config has two properties, EgressSrc and IngressSrc. "V01" is part of the
        /// group name in the key and must be kept in the literal.
        /// </summary>
        internal static string PortMirrorV01Config_EgressSrc
        {
            get
            {
                return ResourceManager.GetString("PortMirrorV01Config_EgressSrc", resourceCulture);
            }
        }

        internal static string PortMirrorV01Config_IngressSrc
        {
            get
            {
                return ResourceManager.GetString("PortMirrorV01Config_IngressSrc", resourceCulture);
            }
        }

        /// <summary>
        /// PortOamEfmStatus has six properties: LinkState plus five members that start with "Peer".
        /// PortOamEfmV01Config_ActiveMode below is a different key from PeerActiveMode here.
        /// </summary>
        internal static string PortOamEfmStatus_LinkState
        {
            get
            {
                return ResourceManager.GetString("PortOamEfmStatus_LinkState", resourceCulture);
            }
        }

        internal static string PortOamEfmStatus_PeerActiveMode
        {
            get
            {
                return ResourceManager.GetString("PortOamEfmStatus_PeerActiveMode", resourceCulture);
            }
        }

        internal static string PortOamEfmStatus_PeerCriticalEvent
        {
            get
            {
                return ResourceManager.GetString("PortOamEfmStatus_PeerCriticalEvent", resourceCulture);
            }
        }

        internal static string PortOamEfmStatus_PeerDyingGasp
        {
            get
            {
                return ResourceManager.GetString("PortOamEfmStatus_PeerDyingGasp", resourceCulture);
            }
        }

        internal static string PortOamEfmStatus_PeerLinkFault
        {
            get
            {
                return ResourceManager.GetString("PortOamEfmStatus_PeerLinkFault", resourceCulture);
            }
        }

        internal static string PortOamEfmStatus_PeerMacAddress
        {
            get
            {
                return ResourceManager.GetString("PortOamEfmStatus_PeerMacAddress", resourceCulture);
            }
        }

        internal static string PortOamEfmV01Config_ActiveMode
        {
            get
            {
                return ResourceManager.GetString("PortOamEfmV01Config_ActiveMode", resourceCulture);
            }
        }

        /// <summary>
        /// The member part Enabled appears under four groups: PortPoe2384V14Config,
        /// PortPoe2384V24Config, PortPoeBaseConfig and RadiusBaseConfig. The two 2384 groups are
        /// listed before PortPoeBaseConfig because digits sort ahead of letters.
        /// </summary>
        internal static string PortPoe2384V14Config_Enabled
        {
            get
            {
                return ResourceManager.GetString("PortPoe2384V14Config_Enabled", resourceCulture);
            }
        }

        internal static string PortPoe2384V24Config_Enabled
        {
            get
            {
                return ResourceManager.GetString("PortPoe2384V24Config_Enabled", resourceCulture);
            }
        }

        /// <summary>
        /// IgnoreDiscovery also appears under PortPoeBaseConfig. The two keys differ only in their
        /// group part.
        /// </summary>
        internal static string PortPoe2384V24Config_IgnoreDiscovery
        {
            get
            {
                return ResourceManager.GetString("PortPoe2384V24Config_IgnoreDiscovery", resourceCulture);
            }
        }

        internal static string PortPoeBaseConfig_Enabled
        {
            get
            {
                return ResourceManager.GetString("PortPoeBaseConfig_Enabled", resourceCulture);
            }
        }

        /// <summary>
        /// EnabledPoePlus is listed after Enabled because a key that is a prefix of another sorts
        /// first. It is still its own entry and does not fall back to the Enabled text.
        /// </summary>
        internal static string PortPoeBaseConfig_EnabledPoePlus
        {
            get
            {
                return ResourceManager.GetString("PortPoeBaseConfig_EnabledPoePlus", resourceCulture);
            }
        }

        internal static string PortPoeBaseConfig_IgnoreDiscovery
        {
            get
            {
                return ResourceManager.GetString("PortPoeBaseConfig_IgnoreDiscovery", resourceCulture);
            }
        }

        internal static string PortPoeBaseConfig_PoePowerLimit
        {
            get
            {
                return ResourceManager.GetString("PortPoeBaseConfig_PoePowerLimit", resourceCulture);
            }
        }

        internal static string PortPoeBaseConfig_PsePairSwap
        {
            get
            {
                return ResourceManager.GetString("PortPoeBaseConfig_PsePairSwap", resourceCulture);
            }
        }

        internal static string PortPoeBaseConfig_UseDualPD
        {
            get
            {
                return ResourceManager.GetString("PortPoeBaseConfig_UseDualPD", resourceCulture);
            }
        }

        /// <summary>
        /// PortPoeBaseStatus has twelve properties, from Active to Voltage. DetailedStatus sorts
        /// before DetectResistance because, ignoring case, 'a' comes before 'c' at the first
        /// differing character.
        /// </summary>
        internal static string PortPoeBaseStatus_Active
        {
            get
            {
                return ResourceManager.GetString("PortPoeBaseStatus_Active", resourceCulture);
            }
        }

        internal static string PortPoeBaseStatus_ClassCurrent
        {
            get
            {
                return ResourceManager.GetString("PortPoeBaseStatus_ClassCurrent", resourceCulture);
            }
        }

        internal static string PortPoeBaseStatus_Current
        {
            get
            {
                return ResourceManager.GetString("PortPoeBaseStatus_Current", resourceCulture);
            }
        }

        internal static string PortPoeBaseStatus_DetailedStatus
        {
            get
            {
                return ResourceManager.GetString("PortPoeBaseStatus_DetailedStatus", resourceCulture);
            }
        }

        internal static string PortPoeBaseStatus_DetectResistance
        {
            get
            {
                return ResourceManager.GetString("PortPoeBaseStatus_DetectResistance", resourceCulture);
            }
        }

        internal static string PortPoeBaseStatus_ForceDisable
        {
            get
            {
                return ResourceManager.GetString("PortPoeBaseStatus_ForceDisable", resourceCulture);
            }
        }

        internal static string PortPoeBaseStatus_MarkCurrent
        {
            get
            {
                return ResourceManager.GetString("PortPoeBaseStatus_MarkCurrent", resourceCulture);
            }
        }

        internal static string PortPoeBaseStatus_PoeFailValue
        {
            get
            {
                return ResourceManager.GetString("PortPoeBaseStatus_PoeFailValue", resourceCulture);
            }
        }

        internal static string PortPoeBaseStatus_Power
        {
            get
            {
                return ResourceManager.GetString("PortPoeBaseStatus_Power", resourceCulture);
            }
        }

        internal static string PortPoeBaseStatus_Status
        {
            get
            {
                return ResourceManager.GetString("PortPoeBaseStatus_Status", resourceCulture);
            }
        }

        internal static string PortPoeBaseStatus_Temperature
        {
            get
            {
                return ResourceManager.GetString("PortPoeBaseStatus_Temperature", resourceCulture);
            }
        }

        internal static string PortPoeBaseStatus_Voltage
        {
            get
            {
                return ResourceManager.GetString("PortPoeBaseStatus_Voltage", resourceCulture);
            }
        }

        /// <summary>
        /// The "_F2" ending is part of the key, even though it adds a second underscore. This
        /// property is listed before the "_F1" one because "PoeChip" sorts before "PoeTotal"; the
        /// endings do not decide the order.
        /// </summary>
        internal static string PortPoeHiPPConfig_PoeChipTotalPowerLimit_F2
        {
            get
            {
                return ResourceManager.GetString("PortPoeHiPPConfig_PoeChipTotalPowerLimit_F2", resourceCulture);
            }
        }

        internal static string PortPoeHiPPConfig_PoeTotalPowerLimit_F1
        {
            get
            {
                return ResourceManager.GetString("PortPoeHiPPConfig_PoeTotalPowerLimit_F1", resourceCulture);
            }
        }

        internal static string PortPoeMHiConfig_ClassType
        {
            get
            {
                return ResourceManager.GetString("PortPoeMHiConfig_ClassType", resourceCulture);
            }
        }

        /// <summary>
        /// This group part writes "PoE" with a capital E, unlike the other "Poe" groups. A
        /// case-sensitive search for "PortPoe" misses it. Ignoring case, it follows
        /// PortPoeMHiConfig because 'm' comes before 't'.
        /// </summary>
        internal static string PortPoETrapTableConfig_Status
        {
            get
            {
                return ResourceManager.GetString("PortPoETrapTableConfig_Status", resourceCulture);
            }
        }

        /// <summary>
        /// The member part Limit appears under three groups: PortRateIn107Config,
        /// PortRateInBaseConfig and PortRateOutBaseConfig. PortRateInBaseConfig also has a separate
        /// RateLimit key.
        /// </summary>
        internal static string PortRateIn107Config_Limit
        {
            get
            {
                return ResourceManager.GetString("PortRateIn107Config_Limit", resourceCulture);
            }
        }

        internal static string PortRateInBaseConfig_Limit
        {
            get
            {
                return ResourceManager.GetString("PortRateInBaseConfig_Limit", resourceCulture);
            }
        }

        internal static string PortRateInBaseConfig_RateLimit
        {
            get
            {
                return ResourceManager.GetString("PortRateInBaseConfig_RateLimit", resourceCulture);
            }
        }

        internal static string PortRateOutBaseConfig_Limit
        {
            get
            {
                return ResourceManager.GetString("PortRateOutBaseConfig_Limit", resourceCulture);
            }
        }

        /// <summary>
        /// PortSfpBaseStatus is the largest group here, with twenty properties. The same getter
        /// pattern covers text for identification fields, state, and the members that start with
        /// "DMI".
        /// </summary>
        internal static string PortSfpBaseStatus_Baudrate
        {
            get
            {
                return ResourceManager.GetString("PortSfpBaseStatus_Baudrate", resourceCulture);
            }
        }

        internal static string PortSfpBaseStatus_BaudrateExt
        {
            get
            {
                return ResourceManager.GetString("PortSfpBaseStatus_BaudrateExt", resourceCulture);
            }
        }

        internal static string PortSfpBaseStatus_DateCode
        {
            get
            {
                return ResourceManager.GetString("PortSfpBaseStatus_DateCode", resourceCulture);
            }
        }

        internal static string PortSfpBaseStatus_DiagMonMode
        {
            get
            {
                return ResourceManager.GetString("PortSfpBaseStatus_DiagMonMode", resourceCulture);
            }
        }

        internal static string PortSfpBaseStatus_DMIRxPower
        {
            get
            {
                return ResourceManager.GetString("PortSfpBaseStatus_DMIRxPower", resourceCulture);
            }
        }

        /// <summary>
        /// The "_dB" ending is part of one literal and is not split into its own key. This property
        /// and DMIRxPower can therefore hold separate texts.
        /// </summary>
        internal static string PortSfpBaseStatus_DMIRxPower_dB
        {
            get
            {
                return ResourceManager.GetString("PortSfpBaseStatus_DMIRxPower_dB", resourceCulture);
            }
        }

        internal static string PortSfpBaseStatus_DMIStatus
        {
            get
            {
                return ResourceManager.GetString("PortSfpBaseStatus_DMIStatus", resourceCulture);
            }
        }

        internal static string PortSfpBaseStatus_DMITemperature
        {
            get
            {
                return ResourceManager.GetString("PortSfpBaseStatus_DMITemperature", resourceCulture);
            }
        }

        internal static string PortSfpBaseStatus_DMITxBiasCurrent
        {
            get
            {
                return ResourceManager.GetString("PortSfpBaseStatus_DMITxBiasCurrent", resourceCulture);
            }
        }

        internal static string PortSfpBaseStatus_DMITxPower
        {
            get
            {
                return ResourceManager.GetString("PortSfpBaseStatus_DMITxPower", resourceCulture);
            }
        }

        /// <summary>
        /// As with DMIRxPower_dB, the key with the "_dB" ending comes right after its shorter base
        /// key, because a prefix sorts first.
        /// </summary>
        internal static string PortSfpBaseStatus_DMITxPower_dB
        {
            get
            {
                return ResourceManager.GetString("PortSfpBaseStatus_DMITxPower_dB", resourceCulture);
            }
        }

        internal static string PortSfpBaseStatus_DMIVoltage
        {
            get
            {
                return ResourceManager.GetString("PortSfpBaseStatus_DMIVoltage", resourceCulture);
            }
        }

        internal static string PortSfpBaseStatus_EnhancedOpt
        {
            get
            {
                return ResourceManager.GetString("PortSfpBaseStatus_EnhancedOpt", resourceCulture);
            }
        }

        internal static string PortSfpBaseStatus_ProductName
        {
            get
            {
                return ResourceManager.GetString("PortSfpBaseStatus_ProductName", resourceCulture);
            }
        }

        internal static string PortSfpBaseStatus_Revision
        {
            get
            {
                return ResourceManager.GetString("PortSfpBaseStatus_Revision", resourceCulture);
            }
        }

        internal static string PortSfpBaseStatus_Serial
        {
            get
            {
                return ResourceManager.GetString("PortSfpBaseStatus_Serial", resourceCulture);
            }
        }

        internal static string PortSfpBaseStatus_State
        {
            get
            {
                return ResourceManager.GetString("PortSfpBaseStatus_State", resourceCulture);
            }
        }

        internal static string PortSfpBaseStatus_VendorName
        {
            get
            {
                return ResourceManager.GetString("PortSfpBaseStatus_VendorName", resourceCulture);
            }
        }

        internal static string PortSfpBaseStatus_VendorOUI
        {
            get
            {
                return ResourceManager.GetString("PortSfpBaseStatus_VendorOUI", resourceCulture);
            }
        }

        internal static string PortSfpBaseStatus_WaveLength
        {
            get
            {
                return ResourceManager.GetString("PortSfpBaseStatus_WaveLength", resourceCulture);
            }
        }

        /// <summary>
        /// PortSfpDiagnosticConfig has only this one property. It follows the PortSfpBaseStatus
        /// group because, ignoring case, 'b' comes before 'd'.
        /// </summary>
        internal static string PortSfpDiagnosticConfig_DiagnosticMgmtInterfaceEnabled
        {
            get
            {
                return ResourceManager.GetString("PortSfpDiagnosticConfig_DiagnosticMgmtInterfaceEnabled", resourceCulture);
            }
        }

        /// <summary>
        /// PortStats6097Status has eight properties: Broadcast, Multicast, Total and Unicast, each
        /// with an In and an Out member. PortStats6097StatusSNMP has the same eight member parts.
        /// </summary>
        internal static string PortStats6097Status_BroadcastIn
        {
            get
            {
                return ResourceManager.GetString("PortStats6097Status_BroadcastIn", resourceCulture);
            }
        }

        internal static string PortStats6097Status_BroadcastOut
        {
            get
            {
                return ResourceManager.GetString("PortStats6097Status_BroadcastOut", resourceCulture);
            }
        }

        internal static string PortStats6097Status_MulticastIn
        {
            get
            {
                return ResourceManager.GetString("PortStats6097Status_MulticastIn", resourceCulture);
            }
        }

        internal static string PortStats6097Status_MulticastOut
        {
            get
            {
                return ResourceManager.GetString("PortStats6097Status_MulticastOut", resourceCulture);
            }
        }

        internal static string PortStats6097Status_TotalIn
        {
            get
            {
                return ResourceManager.GetString("PortStats6097Status_TotalIn", resourceCulture);
            }
        }

        internal static string PortStats6097Status_TotalOut
        {
            get
            {
                return ResourceManager.GetString("PortStats6097Status_TotalOut", resourceCulture);
            }
        }

        internal static string PortStats6097Status_UnicastIn
        {
            get
            {
                return ResourceManager.GetString("PortStats6097Status_UnicastIn", resourceCulture);
            }
        }

        internal static string PortStats6097Status_UnicastOut
        {
            get
            {
                return ResourceManager.GetString("PortStats6097Status_UnicastOut", resourceCulture);
            }
        }

        /// <summary>
        /// Apart from the longer group part, these keys copy the PortStats6097Status member names.
        /// Each key resolves separately, so the two groups can have different wording.
        /// </summary>
        internal static string PortStats6097StatusSNMP_BroadcastIn
        {
            get
            {
                return ResourceManager.GetString("PortStats6097StatusSNMP_BroadcastIn", resourceCulture);
            }
        }

        internal static string PortStats6097StatusSNMP_BroadcastOut
        {
            get
            {
                return ResourceManager.GetString("PortStats6097StatusSNMP_BroadcastOut", resourceCulture);
            }
        }

        internal static string PortStats6097StatusSNMP_MulticastIn
        {
            get
            {
                return ResourceManager.GetString("PortStats6097StatusSNMP_MulticastIn", resourceCulture);
            }
        }

        internal static string PortStats6097StatusSNMP_MulticastOut
        {
            get
            {
                return ResourceManager.GetString("PortStats6097StatusSNMP_MulticastOut", resourceCulture);
            }
        }

        internal static string PortStats6097StatusSNMP_TotalIn
        {
            get
            {
                return ResourceManager.GetString("PortStats6097StatusSNMP_TotalIn", resourceCulture);
            }
        }

        internal static string PortStats6097StatusSNMP_TotalOut
        {
            get
            {
                return ResourceManager.GetString("PortStats6097StatusSNMP_TotalOut", resourceCulture);
            }
        }

        internal static string PortStats6097StatusSNMP_UnicastIn
        {
            get
            {
                return ResourceManager.GetString("PortStats6097StatusSNMP_UnicastIn", resourceCulture);
            }
        }

        internal static string PortStats6097StatusSNMP_UnicastOut
        {
            get
            {
                return ResourceManager.GetString("PortStats6097StatusSNMP_UnicastOut", resourceCulture);
            }
        }

        /// <summary>
        /// PortStatsBaseStatus has five properties: DiscardsIn, DiscardsOut, ErrorIn, ErrorsOut and
        /// UnknownProtosIn.
        /// </summary>
        internal static string PortStatsBaseStatus_DiscardsIn
        {
            get
            {
                return ResourceManager.GetString("PortStatsBaseStatus_DiscardsIn", resourceCulture);
            }
        }

        internal static string PortStatsBaseStatus_DiscardsOut
        {
            get
            {
                return ResourceManager.GetString("PortStatsBaseStatus_DiscardsOut", resourceCulture);
            }
        }

        /// <summary>
        /// This key is "ErrorIn", while its partner is "ErrorsOut". Both literals must keep these
        /// exact forms to keep matching their entries.
        /// </summary>
        internal static string PortStatsBaseStatus_ErrorIn
        {
            get
            {
                return ResourceManager.GetString("PortStatsBaseStatus_ErrorIn", resourceCulture);
            }
        }

        internal static string PortStatsBaseStatus_ErrorsOut
        {
            get
            {
                return ResourceManager.GetString("PortStatsBaseStatus_ErrorsOut", resourceCulture);
            }
        }

        internal static string PortStatsBaseStatus_UnknownProtosIn
        {
            get
            {
                return ResourceManager.GetString("PortStatsBaseStatus_UnknownProtosIn", resourceCulture);
            }
        }

        /// <summary>
        /// PortVlanBaseConfig has nine properties, from DefaultVid to SecurityVlan. DiscardTag and
        /// DiscardUnTag are separate keys, and the capital T in "UnTag" must be kept.
        /// </summary>
        internal static string PortVlanBaseConfig_DefaultVid
        {
            get
            {
                return ResourceManager.GetString("PortVlanBaseConfig_DefaultVid", resourceCulture);
            }
        }

        internal static string PortVlanBaseConfig_DiscardTag
        {
            get
            {
                return ResourceManager.GetString("PortVlanBaseConfig_DiscardTag", resourceCulture);
            }
        }

        internal static string PortVlanBaseConfig_DiscardUnTag
        {
            get
            {
                return ResourceManager.GetString("PortVlanBaseConfig_DiscardUnTag", resourceCulture);
            }
        }

        internal static string PortVlanBaseConfig_ForceVid
        {
            get
            {
                return ResourceManager.GetString("PortVlanBaseConfig_ForceVid", resourceCulture);
            }
        }

        internal static string PortVlanBaseConfig_InitialPriority
        {
            get
            {
                return ResourceManager.GetString("PortVlanBaseConfig_InitialPriority", resourceCulture);
            }
        }

        internal static string PortVlanBaseConfig_Membership
        {
            get
            {
                return ResourceManager.GetString("PortVlanBaseConfig_Membership", resourceCulture);
            }
        }

        internal static string PortVlanBaseConfig_Mode
        {
            get
            {
                return ResourceManager.GetString("PortVlanBaseConfig_Mode", resourceCulture);
            }
        }

        internal static string PortVlanBaseConfig_Priority
        {
            get
            {
                return ResourceManager.GetString("PortVlanBaseConfig_Priority", resourceCulture);
            }
        }

        internal static string PortVlanBaseConfig_SecurityVlan
        {
            get
            {
                return ResourceManager.GetString("PortVlanBaseConfig_SecurityVlan", resourceCulture);
            }
        }

        /// <summary>
        /// RadiusBaseConfig_Enabled is the only key whose group part does not start with "Port", so
        /// it sorts last. It shares the member part Enabled with three Port groups but is looked up
        /// on its own.
        /// </summary>
        internal static string RadiusBaseConfig_Enabled
        {
            get
            {
                // This getter ends the class the same way as all the others: one lookup, with
                // resourceCulture, and the result returned unchanged.
                return ResourceManager.GetString("RadiusBaseConfig_Enabled", resourceCulture);
            }
        }
    }
}

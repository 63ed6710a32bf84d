/*
 * Numbered options and states for AAA methods, 802.1X port authentication, LACP link aggregation
 * and MAC filtering. Enums that share member names often give them different numbers, so casting
 * between them by number mixes up states.
 */
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    public enum AaaAccountingMethods
    {
        [ValueReadOnly]
        [ValueDoNotDisplay]
        Unsupported = 0,
        Deny = 1,
        Permit = 2,
        /// <summary>
        /// 3 is skipped here and in AaaAuthorizationMethods; only authentication defines Local = 3,
        /// while TacacsPlus is 4 in all three.
        /// </summary>
        TacacsPlus = 4
    }

    public enum AaaAuthenticationMethods
    {
        [ValueReadOnly]
        [ValueDoNotDisplay]
        Unsupported = 0,
        Deny = 1,
        Permit = 2,
        Local = 3,
        TacacsPlus = 4
    }

    public enum AaaAuthorizationMethods
    {
        [ValueReadOnly]
        [ValueDoNotDisplay]
        Unsupported = 0,
        Deny = 1,
        Permit = 2,
        TacacsPlus = 4
    }

    public enum Dot1xAuthenticationMethods
    {
        [ValueReadOnly]
        [ValueDoNotDisplay]
        Unsupported = 0,
        /// <summary>
        /// Radius = 5 continues after TacacsPlus = 4 in the AAA enums.
        /// </summary>
        Radius = 5
    }

    public enum Dot1xBackendAuthState
    {
        Request = 1,
        Response = 2,
        Success = 3,
        Fail = 4,
        Timeout = 5,
        Idle = 6,
        Initialize = 7,
        Ignore = 8
    }

    /// <summary>
    /// Same names as Dot1xBackendAuthState but other numbers: Initialize is 1 here and 7 there, and
    /// Idle is 2 here and 6 there.
    /// </summary>
    public enum Dot1xBackendSuppState
    {
        Initialize = 1,
        Idle = 2,
        Request = 3,
        Response = 4,
        Receive = 5,
        Fail = 6,
        Success = 7,
        Timeout = 8
    }

    public enum Dot1xPaeState
    {
        Initialize = 1,
        Disconnected = 2,
        Connecting = 3,
        Authenticating = 4,
        Authenticated = 5,
        Aborting = 6,
        Held = 7,
        ForceAuth = 8,
        ForceUnauth = 9,
        Restart = 10
    }

    public enum Dot1xPortControl
    {
        ForceUnauthorized = 1,
        Auto = 2,
        ForceAuthorized = 3
    }

    public enum Dot1xPortMode
    {
        Authorized = 1,
        Unauthorized = 2
    }

    public enum Dot1xPortPaeMode
    {
        None = 0,
        Authentificator = 1,
        Supplicant = 2
    }

    public enum Dot1xPortPaeMode6S
    {
        None = 0,
        Authentificator = 1,
        /// <summary>
        /// Same numbers as Dot1xPortPaeMode; only the display attribute on Supplicant differs.
        /// </summary>
        [ValueDoNotDisplay]
        Supplicant = 2
    }

    public enum Dot1xSuppPaeState
    {
        Disconnected = 1,
        Logoff = 2,
        Connecting = 3,
        Authenticating = 4,
        Authenticated = 5,
        Acquired = 6,
        Held = 7,
        Restart = 8,
        /// <summary>
        /// ForceAuth is 9 here but 8 in Dot1xPaeState.
        /// </summary>
        ForceAuth = 9,
        ForceUnauth = 10
    }

    public enum Dot1xTerminateCause
    {
        SupplicantLogoff = 1,
        PortFailure = 2,
        SupplicantRestart = 3,
        ReauthFailed = 4,
        AuthControlForceUnauth = 5,
        PortReInit = 6,
        PortAdminDisabled = 7,
        /// <summary>
        /// 999 lies outside the range of the causes numbered 1 to 7.
        /// </summary>
        NotTerminatedYet = 999
    }

    public enum LacpActivityMode
    {
        /// <summary>
        /// Unknown = 0 makes it the default value of an unset field.
        /// </summary>
        [ValueDoNotDisplay]
        Unknown = 0,
        Active = 1,
        Passive = 2
    }

    public enum LacpLag
    {
        None = 0,
        Lag1 = 1,
        Lag2 = 2,
        Lag3 = 3,
        Lag4 = 4,
        Lag5 = 5,
        Lag6 = 6,
        Lag7 = 7,
        Lag8 = 8
    }

    public enum LacpPortInLagStatus
    {
        Unselected = 0,
        Selected = 1
    }

    public enum MacFilteringMode
    {
        /// <summary>
        /// Unknown is -1, so default(MacFilteringMode) is FilterOff, not Unknown.
        /// </summary>
        [ValueDoNotDisplay]
        Unknown = -1,
        FilterOff = 0,
        FilterOnDeny = 1,
        FilterOnAllow = 2
    }
}

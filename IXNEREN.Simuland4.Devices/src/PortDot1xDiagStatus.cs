/*
 * Per-port Dot1x diagnostic event counters, each an unsigned 32-bit value from 0 to 4,294,967,295.
 * Every property is read and written through the base class's ReadProperty and WriteProperty,
 * passing a lambda that names the property itself, so no fields are kept here. Getters unbox with
 * a direct cast, so a null or non-uint stored value throws instead of reading as zero.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PortDot1xDiagStatus : PortDot1xBaseStatus
    {


        /// <summary>
        /// Grouped by state: these two count events while connecting, the next seven while
        /// authenticating, and the three starting at ReauthsWhileAuthenticated once authenticated.
        /// </summary>
        public uint EntersConnecting { get { return (uint)ReadProperty(() => EntersConnecting); } set { WriteProperty(() => EntersConnecting, value); } }
        public uint LogoffsWhileConnecting { get { return (uint)ReadProperty(() => LogoffsWhileConnecting); } set { WriteProperty(() => LogoffsWhileConnecting, value); } }
        /// <summary>
        /// EntersAuthenticating counts entries to the state; the six after it split what happened
        /// while in it into success, timeout, failure, reauthentication, start and logoff.
        /// </summary>
        public uint EntersAuthenticating { get { return (uint)ReadProperty(() => EntersAuthenticating); } set { WriteProperty(() => EntersAuthenticating, value); } }
        public uint SuccessWhileAuthenticating { get { return (uint)ReadProperty(() => SuccessWhileAuthenticating); } set { WriteProperty(() => SuccessWhileAuthenticating, value); } }
        public uint TimeoutsWhileAuthenticating { get { return (uint)ReadProperty(() => TimeoutsWhileAuthenticating); } set { WriteProperty(() => TimeoutsWhileAuthenticating, value); } }
        public uint FailWhileAuthenticating { get { return (uint)ReadProperty(() => FailWhileAuthenticating); } set { WriteProperty(() => FailWhileAuthenticating, value); } }
        public uint ReauthsWhileAuthenticating { get { return (uint)ReadProperty(() => ReauthsWhileAuthenticating); } set { WriteProperty(() => ReauthsWhileAuthenticating, value); } }
        public uint StartsWhileAuthenticating { get { return (uint)ReadProperty(() => StartsWhileAuthenticating); } set { WriteProperty(() => StartsWhileAuthenticating, value); } }
        public uint LogoffWhileAuthenticating { get { return (uint)ReadProperty(() => LogoffWhileAuthenticating); } set { WriteProperty(() => LogoffWhileAuthenticating, value); } }
        public uint ReauthsWhileAuthenticated { get { return (uint)ReadProperty(() => ReauthsWhileAuthenticated); } set { WriteProperty(() => ReauthsWhileAuthenticated, value); } }
        public uint StartsWhileAuthenticated { get { return (uint)ReadProperty(() => StartsWhileAuthenticated); } set { WriteProperty(() => StartsWhileAuthenticated, value); } }
        public uint LogoffWhileAuthenticated { get { return (uint)ReadProperty(() => LogoffWhileAuthenticated); } set { WriteProperty(() => LogoffWhileAuthenticated, value); } }
        /// <summary>
        /// The last six count backend and supplicant exchanges and overall outcomes rather than
        /// per-state events.
        /// </summary>
        public uint BackendResponses { get { return (uint)ReadProperty(() => BackendResponses); } set { WriteProperty(() => BackendResponses, value); } }
        public uint AccessChallenges { get { return (uint)ReadProperty(() => AccessChallenges); } set { WriteProperty(() => AccessChallenges, value); } }
        public uint OtherRequestsToSupplicant { get { return (uint)ReadProperty(() => OtherRequestsToSupplicant); } set { WriteProperty(() => OtherRequestsToSupplicant, value); } }
        public uint NonNakResponsesFromSupplicant { get { return (uint)ReadProperty(() => NonNakResponsesFromSupplicant); } set { WriteProperty(() => NonNakResponsesFromSupplicant, value); } }
        public uint AuthSuccesses { get { return (uint)ReadProperty(() => AuthSuccesses); } set { WriteProperty(() => AuthSuccesses, value); } }
        public uint AuthFails { get { return (uint)ReadProperty(() => AuthFails); } set { WriteProperty(() => AuthFails, value); } }


    }
}

/*
 * Fixed endpoint settings (host, port, path and credentials) that IxnerenWebFeedback hands to the
 * WebFeedback constructor for every send.
 */
namespace IXNEREN.Feedback
{
    internal static class Configuration
    {
        internal static readonly string server = "www.feedback-server.example";
        internal static readonly int port = 443;
        internal static readonly string url = "simuland/feedback.php";
        internal static readonly string username = "";
        internal static readonly string password = "";
    }
}

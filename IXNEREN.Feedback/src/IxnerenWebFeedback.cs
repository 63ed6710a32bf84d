/*
 * Binds WebFeedback to Report and to the endpoint values in Configuration, so callers construct it
 * without arguments and pass a Report to Send.
 */
namespace IXNEREN.Feedback
{
    /// <summary>
    /// Настройки отправки для feedback endpoint.
    /// </summary>
    public class IxnerenWebFeedback : WebFeedback<Report>
    {
        public IxnerenWebFeedback()
            : base(
                  Configuration.server,
                  Configuration.port,
                  Configuration.url,
                  Configuration.username,
                  Configuration.password)
        { }
    }
}

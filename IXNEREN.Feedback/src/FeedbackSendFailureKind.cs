/*
 * Categorises why a feedback send failed; None goes with the shared success result.
 */
namespace IXNEREN.Feedback
{
    /// <summary>Категория неуспешной отправки отзыва.</summary>
    public enum FeedbackSendFailureKind
    {
        None = 0,
        Cancelled,
        Network,
        HttpError,
        BackendRejected,
        Unknown
    }
}

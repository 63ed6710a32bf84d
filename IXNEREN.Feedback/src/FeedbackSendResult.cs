/*
 * Immutable outcome of a send. Success is one shared instance, while Failure builds a new result
 * carrying the failure category and, for HTTP errors, the status code that Classify reads from the
 * response.
 */
namespace IXNEREN.Feedback
{
    public sealed class FeedbackSendResult
    {
        public static FeedbackSendResult Success { get; } = new FeedbackSendResult(true, FeedbackSendFailureKind.None, null);

        private FeedbackSendResult(bool ok, FeedbackSendFailureKind kind, int? httpStatusCode)
        {
            Ok = ok;
            Kind = kind;
            HttpStatusCode = httpStatusCode;
        }

        public bool Ok { get; }
        public FeedbackSendFailureKind Kind { get; }
        public int? HttpStatusCode { get; }

        public static FeedbackSendResult Failure(FeedbackSendFailureKind kind, int? httpStatusCode = null)
        {
            return new FeedbackSendResult(false, kind, httpStatusCode);
        }
    }
}

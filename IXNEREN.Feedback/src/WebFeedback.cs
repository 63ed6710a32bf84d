/*
 * Posts an object as an HTTPS form to one fixed endpoint and maps the outcome to a
 * FeedbackSendResult. Send reflects over the readable properties of T, formats each value
 * culture-invariantly, truncates it and adds it to the form next to an "insert" entry. It then
 * uploads synchronously while a cancellation token can abort the request. Only a reply body of
 * exactly "ok", in any letter case, counts as success.
 */
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;

namespace IXNEREN.Feedback
{
    /// <summary>
    /// Обертка для отправки данных на обратную связь.
    /// </summary>
    public abstract class WebFeedback<T>
    {
        private const string SEND_OK_STATUS = "ok";
        /// <summary>
        /// Longer values are cut to this many characters; the limit applies to each field
        /// separately, not to the whole payload.
        /// </summary>
        private const int MAX_FIELD_VALUE_LENGTH = 49000;

        private readonly string _server;
        private readonly string _url;
        private readonly int _port;
        private readonly string _protocol = "https";

        private string _username;
        private string _password;

        public WebFeedback(string server, int port, string url, string username, string password)
        {
            _server = server;
            _port = port;
            _url = url;
            _username = username;
            _password = password;
        }

        /// <summary>
        /// Uses the default HTTPS port 443.
        /// </summary>
        public WebFeedback(string server, string url)
            : this(server, 443, url, string.Empty, string.Empty)
        { }

        public FeedbackSendResult Send(T feedbackData, CancellationToken token = default)
        {
            // Sent with every request; a property named "insert" would replace it, because the
            // indexer below overwrites existing keys.
            var nvc = new NameValueCollection
            {
                { "insert", "true" }
            };

            // Properties come from T, not from the runtime type, so extra members of a derived
            // instance are not sent. feedbackData must not be null, since GetValue would throw
            // here, outside the try block that turns errors into results.
            foreach (var p in typeof(T).GetProperties().Where(x => x.CanRead))
            {
                var value = p.GetValue(feedbackData, null);
                if (value == null)
                {
                    continue;
                }

                var formattedValue = FormatValue(value);
                // Values that format to empty are omitted rather than sent as blank fields.
                if (string.IsNullOrEmpty(formattedValue))
                {
                    continue;
                }

                if (formattedValue.Length > MAX_FIELD_VALUE_LENGTH)
                {
                    // Example: a 60000-character ExceptionText is sent as its first 49000
                    // characters.
                    formattedValue = formattedValue.Substring(0, MAX_FIELD_VALUE_LENGTH);
                }

                nvc[p.Name] = formattedValue;
            }

            using (var wc = new WebClient())
            {
                wc.Encoding = Encoding.UTF8;
                wc.Credentials = new NetworkCredential(_username, _password);
                var builder = new UriBuilder(_protocol, _server, _port, _url);

                // Cancelling the token calls CancelAsync, which aborts the pending upload;
                // disposing the registration at the end of the block means a later cancel does
                // nothing.
                using (token.Register(wc.CancelAsync))
                {
                    try
                    {
                        // Blocking on the task keeps Send synchronous; GetResult rethrows the
                        // original exception rather than an AggregateException, which the typed
                        // catch clauses below rely on.
                        var response = wc.UploadValuesTaskAsync(builder.Uri, "POST", nvc).GetAwaiter().GetResult();
                        var content = wc.Encoding.GetString(response);
                        // The whole body must equal "ok" ignoring case; any other reply, even one
                        // with surrounding whitespace, is a rejection.
                        return string.Equals(content, SEND_OK_STATUS, StringComparison.OrdinalIgnoreCase)
                            ? FeedbackSendResult.Success
                            : FeedbackSendResult.Failure(FeedbackSendFailureKind.BackendRejected);
                    }
                    catch (Exception) when (token.IsCancellationRequested)
                    {
                        return FeedbackSendResult.Failure(FeedbackSendFailureKind.Cancelled);
                    }
                    catch (WebException webEx)
                    {
                        return Classify(webEx);
                    }
                    catch (Exception)
                    {
                        return FeedbackSendResult.Failure(FeedbackSendFailureKind.Unknown);
                    }
                }
            }
        }

        private static FeedbackSendResult Classify(WebException webEx)
        {
            // A WebException that carries an HTTP response means the server answered with an error
            // status (500 gives HttpError with 500); without a response, the failure is classed as
            // Network.
            if (webEx.Response is HttpWebResponse httpWebResponse)
            {
                return FeedbackSendResult.Failure(
                    FeedbackSendFailureKind.HttpError,
                    (int)httpWebResponse.StatusCode);
            }

            return FeedbackSendResult.Failure(FeedbackSendFailureKind.Network);
        }

        private static string FormatValue(object value)
        {
            if (value is string s)
            {
                return s;
            }

            if (value is DateTime dt)
            {
                // The round-trip format keeps full precision and the kind marker, whatever the
                // current culture.
                return dt.ToString("o", CultureInfo.InvariantCulture);
            }

            if (value is IFormattable formattable)
            {
                // Numbers and other formattable values use the invariant culture, so the decimal
                // separator is always '.'.
                return formattable.ToString(null, CultureInfo.InvariantCulture);
            }

            return value.ToString();
        }
    }
}

/*
 * Builds the crash-report body as "Name = value" lines (\r\n-terminated) for an exception's
 * message, source, target site, HResult, stack trace and inner exception. Each value is read
 * through SafeGet, so a throwing getter becomes "<unavailable>" instead of aborting the report,
 * and AppendLine drops values that are null or empty.
 */
using System;
using System.Globalization;
using System.Text;

namespace IXNEREN.Feedback
{
    /// <summary>
    /// Формирование расширенного текста исключения для crash-отчета.
    /// </summary>
    public static class ExceptionTextFormatter
    {
        private const string UNAVAILABLE = "<unavailable>";

        public static string Format(Exception exception)
        {
            if (exception == null)
            {
                return string.Empty;
            }

            if (exception is AggregateException aggregateException)
            {
                // Flatten merges nested AggregateExceptions into a single level before the
                // properties are read.
                exception = aggregateException.Flatten();
            }

            var sb = new StringBuilder(1024);

            AppendLine(sb, "Message", SafeGet(() => exception.Message));
            AppendLine(sb, "Source", SafeGet(() => exception.Source));
            AppendLine(sb, "TargetSite", SafeGet(() => exception.TargetSite?.ToString()));
            AppendLine(sb, "HResult", SafeGet(() => exception.HResult.ToString(CultureInfo.InvariantCulture)));
            AppendLine(sb, "StackTrace", SafeGet(() => exception.StackTrace));

            // The inner exception is written through its full ToString, which includes its own
            // type, message and stack; when there is none, the literal "null" is written so the
            // line still appears.
            var inner = SafeGet(() => exception.InnerException?.ToString());
            AppendLine(sb, "InnerException", string.IsNullOrEmpty(inner) ? "null" : inner);

            return sb.ToString();
        }

        private static void AppendLine(StringBuilder sb, string name, string value)
        {
            // Null or empty values produce no line at all.
            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            sb.Append(name)
              .Append(" = ")
              .Append(value)
              .Append("\r\n");
        }

        private static string SafeGet(Func<string> getter)
        {
            try
            {
                // A null result is mapped to empty so AppendLine drops it; only a thrown exception
                // produces the placeholder.
                return getter() ?? string.Empty;
            }
            catch
            {
                return UNAVAILABLE;
            }
        }
    }
}

/*
 * Turns an exception into a record of its full type name plus formatted text, writes that record
 * as an optional "ExceptionType = " header line followed by the body, and reads such text back.
 * Parse splits at the first line break, so it recovers what ToFileString wrote whenever a type is
 * present. Text without the header is read as body only.
 */
using System;

namespace IXNEREN.Feedback
{
    /// <summary>
    /// Более богатая информация об исключении для отправки в обратную связь.
    /// Файл сохраняется в формате:
    /// 
    /// ExceptionType = System.NullReferenceException
    /// Message = ...
    /// </summary>
    public sealed class CrashRecord
    {
        private const string TYPE_PREFIX = "ExceptionType = ";

        public CrashRecord(string exceptionType, string exceptionText)
        {
            ExceptionType = exceptionType;
            // Null text is stored as empty, so ExceptionText is never null; the type may stay
            // null.
            ExceptionText = exceptionText ?? string.Empty;
        }

        public string ExceptionType { get; }
        public string ExceptionText { get; }

        public static CrashRecord FromException(Exception exception)
        {
            if (exception == null)
            {
                // A null exception gives a record with no type and empty text, which ToFileString
                // writes as an empty string.
                return new CrashRecord(null, string.Empty);
            }

            return new CrashRecord(
                SafeTypeName(exception),
                ExceptionTextFormatter.Format(exception));
        }

        public string ToFileString()
        {
            // Without a type the header line is left out and only the body is written.
            if (string.IsNullOrEmpty(ExceptionType))
            {
                return ExceptionText;
            }

            // Example: type System.InvalidOperationException gives "ExceptionType =
            // System.InvalidOperationException\r\n" followed by the formatted text.
            return TYPE_PREFIX + ExceptionType + "\r\n" + ExceptionText;
        }

        public static CrashRecord Parse(string fileText)
        {
            if (string.IsNullOrEmpty(fileText))
            {
                return new CrashRecord(null, string.Empty);
            }

            if (!fileText.StartsWith(TYPE_PREFIX, StringComparison.Ordinal))
            {
                // Text that lacks the exact ordinal prefix is kept whole as the body, with no
                // type.
                return new CrashRecord(null, fileText);
            }

            // Searching for '\n' handles both \r\n and \n endings; any '\r' left on the header is
            // trimmed below.
            var firstLineBreak = fileText.IndexOf('\n');
            if (firstLineBreak < 0)
            {
                // A header with no line break holds only the type, so the body is empty.
                var type = fileText.Substring(TYPE_PREFIX.Length).Trim();
                return new CrashRecord(NullIfEmpty(type), string.Empty);
            }

            var firstLine = fileText.Substring(0, firstLineBreak).TrimEnd('\r');
            // Example: "ExceptionType = X\r\nbody" gives first line "ExceptionType = X", type "X"
            // and text "body".
            var typeValue = firstLine.Substring(TYPE_PREFIX.Length).Trim();
            var text = fileText.Substring(firstLineBreak + 1);

            return new CrashRecord(NullIfEmpty(typeValue), text);
        }

        private static string SafeTypeName(Exception exception)
        {
            try
            {
                // Any exception while reading the name yields null, so FromException still returns
                // a record, just without a type.
                return exception.GetType().FullName;
            }
            catch
            {
                return null;
            }
        }

        private static string NullIfEmpty(string value)
        {
            return string.IsNullOrEmpty(value) ? null : value;
        }
    }
}

/*
 * Crash records are checked to read back from their own file string, plain text without a type
 * marker is kept whole, and the exception formatter writes a null inner exception, leaves out
 * empty fields and gives empty text for null.
 */
using System;
using IXNEREN.Feedback;
using Xunit;

namespace Simuland4.Tests
{
    public class FeedbackTests
    {
        [Fact]
        public void CrashRecordIsReadBackFromItsFileString()
        {
            // Throwing and catching gives the exception a stack trace, as a real crash has, so the
            // record carries more than the message.
            Exception thrown;
            try { throw new InvalidOperationException("boom", new ArgumentException("inner")); }
            catch (Exception e) { thrown = e; }

            var record = CrashRecord.FromException(thrown);
            var back = CrashRecord.Parse(record.ToFileString());

            Assert.Equal("System.InvalidOperationException", back.ExceptionType);
            Assert.Equal(record.ExceptionText, back.ExceptionText);
            // Each field is written as a "Name = value" line ending in CR LF.
            Assert.Contains("Message = boom\r\n", back.ExceptionText);
            Assert.Contains("InnerException = System.ArgumentException: inner", back.ExceptionText);
        }

        [Fact]
        public void PlainTextWithoutTypeMarkerIsKeptWhole()
        {
            var record = CrashRecord.Parse("just some text\nline two");
            Assert.Null(record.ExceptionType);
            Assert.Equal("just some text\nline two", record.ExceptionText);
        }

        [Fact]
        public void FormatterWritesNullInnerAndSkipsEmptyFields()
        {
            // This exception is never thrown, so it has no stack trace; that empty field is left
            // out.
            var text = ExceptionTextFormatter.Format(new Exception("m"));
            Assert.Contains("InnerException = null\r\n", text);
            Assert.DoesNotContain("StackTrace", text);
            Assert.Equal(string.Empty, ExceptionTextFormatter.Format(null));
        }
    }
}

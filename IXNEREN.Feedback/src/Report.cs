/*
 * Flat bag of feedback and diagnostic fields; WebFeedback posts every readable property whose
 * formatted value is non-empty as a form field named after that property.
 */
using System;

namespace IXNEREN.Feedback
{
    public class Report
    {
        public Report()
        {
            // Local time, sent in the round-trip "o" format; the correlation id is a fresh GUID
            // written as 32 hex digits without hyphens.
            Time = DateTime.Now;
            CorrelationId = Guid.NewGuid().ToString("N");
        }

        public DateTime Time { get; private set; }

        public string UserFeedbackText { get; set; }
        public string Contact { get; set; }
        public string AssemblyVersion { get; set; }
        public string ExceptionText { get; set; }
        public string CrashRaw { get; set; }

        public string ExceptionType { get; set; }
        public string CrashSource { get; set; }
        public string OsVersion { get; set; }
        public string RuntimeVersion { get; set; }
        public string MemoryMb { get; set; }
        public string CpuCount { get; set; }
        public string Culture { get; set; }
        public string RecentExceptions { get; set; }
        public string UserActionLog { get; set; }
        public string InstallationId { get; set; }
        public string CorrelationId { get; set; }
    }
}

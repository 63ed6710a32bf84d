/*
 * One log entry: its text and the verbosity it was logged at.
 */
namespace IXNEREN.Share.Logging
{
    public interface ILog
    {
        string LogText { get; }
        Verbosity LogVerbosity { get; }
    }
}

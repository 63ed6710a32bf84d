/*
 * Abstract base whose entries are created with Debug severity instead of Warning.
 */
namespace IXNEREN.Share
{
    public abstract class Log_Debug : Log_Base_V01
    {
        public Log_Debug()
        {
            Severity = E_Log_Severity.Debug;
        }

    }
}

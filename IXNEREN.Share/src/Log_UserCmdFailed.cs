/*
 * Error-severity log entry for a user command that failed. It keeps the command with change
 * notification, builds its text from the Log_UserCmdFailed format and the command's translated
 * name, and appends the command as a column.
 */
using IXNEREN.Translates;

namespace IXNEREN.Share
{
    public class Log_UserCmdFailed : Log_Base_V01
    {
        public const int ColIdx_UserCommand = 6;

        private E_Log_UserCommand _Command = E_Log_UserCommand.Unknown;

        public Log_UserCmdFailed(E_Log_UserCommand cmd)
        {
            Severity = E_Log_Severity.Error;
            Command = cmd;
        }

        public override void TextUpdate()
        {
            Text = string.Format(
                TM_LogFormat.Log_UserCmdFailed, Translate.GetEnumString(Command));
        }

        public E_Log_UserCommand Command
        {
            get { return _Command; }
            set
            {
                _Command = value;
                DoPropertyChanged("Command");
            }
        }

        protected override string[] GetCols()
        {
            string[] svc = base.GetCols();
            string[] r = new string[svc.Length + 1];
            svc.CopyTo(r, 0);

            // The D format stores the enum's number rather than its name. When the base gives six
            // columns, index 6 is the new last slot.
            r[ColIdx_UserCommand] = string.Format("{0:D}", Command);

            return r;
        }
    }
}

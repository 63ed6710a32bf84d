/*
 * Informational log entry for a user command that completed. It keeps the command with change
 * notification, builds its text from the Log_UserCmdDone format and the command's translated name,
 * and adds the command as an extra column.
 */
using IXNEREN.Translates;

namespace IXNEREN.Share
{
    public class Log_UserCmdDone : Log_Base_V01
    {
        public const int ColIdx_UserCommand = 6;

        private E_Log_UserCommand _Command = E_Log_UserCommand.Unknown;

        public Log_UserCmdDone(E_Log_UserCommand cmd)
        {
            Severity = E_Log_Severity.Informational;
            Command = cmd;
        }

        public override void TextUpdate()
        {
            Text = string.Format(TM_LogFormat.Log_UserCmdDone, Translate.GetEnumString(Command));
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

            // The D format writes the enum's numeric value, not its name. When the base returns
            // six columns, index 6 is the one added slot.
            r[ColIdx_UserCommand] = string.Format("{0:D}", Command);

            return r;
        }
    }
}

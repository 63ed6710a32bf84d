/*
 * Informational entry for a firmware-upgrade step on a device. The IP address reaches only Text,
 * while the command is stored as a numeric column.
 */
using System;
using System.Net;

namespace IXNEREN.Share
{
    public class Log_UpgradeFw : Log_Base_V01
    {
        public Log_UpgradeFw(E_Log_UpgradeFw cmd, IPAddress ip) {
            this.Severity = E_Log_Severity.Informational;
            this.Command = cmd;
            // The address is kept in its text form; a null ip throws here.
            this.IP = ip.ToString();
        }

        #region Functions

        public override void TextUpdate() {
            Text = string.Format("{0}; IP: {1}", Translates.Translate.GetEnumString(Command), IP);
        }

        #endregion

        #region Parameters

        private E_Log_UpgradeFw _Command = E_Log_UpgradeFw.Unknown;
        public E_Log_UpgradeFw Command {
            get { return _Command; }
            set {
                _Command = value;
                DoPropertyChanged("Command");
            }
        }

        /// <summary>
        /// IP-адрес устройства
        /// </summary>
        public string IP { get; set; }


        #endregion

        #region Columns

        protected override string[] GetCols() {
            string[] columns = base.GetCols();
            string[] res = new string[columns.Length + 1];
            columns.CopyTo(res, 0);
            // The command goes into the last slot, index 6, as its integer value.
            res[res.Length - 1] = string.Format("{0:D}", (int)Command);
            return res;
        }

        #endregion

    }
}

/*
 * Backup log entries: an abstract base carries a backup command and writes it as a numeric seventh
 * column. Three concrete entries compose their Text from per-device results, batch totals or a
 * start time. All of them resolve to the single type code registered for Log_Backup, since LogType
 * matches by assignability.
 */
using System;
using IXNEREN.Translates;

namespace IXNEREN.Share
{
    public abstract class Log_Backup : Log_Base_V01
    {
        public Log_Backup(E_Log_Backup cmd)
        {
            this.Command = cmd;
            // Severity is set here, overriding the Warning default from Log_Base.
            Severity = E_Log_Severity.Informational;
        }

        #region Columns

        protected override string[] GetCols()
        {
            string[] columns = base.GetCols();
            string[] res = new string[columns.Length + 1];
            columns.CopyTo(res, 0);
            // Command is written as its integer value after the six Log_Base_V01 columns.
            res[res.Length - 1] = string.Format("{0:D}", (int)Command);
            return res;
        }

        #endregion

        #region Paras

        private E_Log_Backup _Command = E_Log_Backup.Unknown;
        public E_Log_Backup Command
        {
            get { return _Command; }
            set
            {
                _Command = value;
                DoPropertyChanged("Command");
            }
        }

        #endregion

    }

    public class Log_BackupConfigDeviceReport : Log_Backup
    {
        /// <summary>
        /// Product, serial, description and result feed only Text and are not added as columns.
        /// num_of_changes defaults to 0, which reads as no changes.
        /// </summary>
        public Log_BackupConfigDeviceReport(string product, string serial, string dev_description, bool successfully, int num_of_changes = 0) : base(E_Log_Backup.BackupConfigStarted)
        {
            this.Product = product;
            this.Serial = serial;
            this.Dev_Description = dev_description;
            this.Successfully = successfully;
            this.Num_Of_Changes = num_of_changes;
        }

        #region Functions

        public override void TextUpdate()
        {
            Text = string.Format("{0} - {1} [{2}] ({3})"
                , Successfully ? TM_Text.LogBackup_SuccessfullyBackedUp : TM_Text.LogBackup_BackupFailed
                , Product, Serial, Dev_Description);

            // The suffix appears only on success. A count of 0 gives the no-changes text, a
            // positive count such as 3 gives the changes label followed by 3, and a negative count
            // gives the new-backup text.
            if (Successfully)
            {
                Text += " - ";
                if (Num_Of_Changes == 0)
                {
                    Text += TM_Text.LogBackup_NoChanges;
                }
                else if (Num_Of_Changes > 0)
                {
                    Text += string.Format("{0}: {1}", TM_Text.LogBackup_Changes, Num_Of_Changes);
                }
                else
                {
                    Text += TM_Text.LogBackup_NewBackup;
                }
            }
        }

        #endregion

        #region Paras

        public string Product { get; set; }
        public string Serial { get; set; }
        public string Dev_Description { get; set; }
        public bool Successfully { get; set; }

        public int Num_Of_Changes { get; set; }

        #endregion

    }

    public class Log_BackupConfigReport : Log_Backup
        {
            public Log_BackupConfigReport(int succesfully, int failed, int anyChange, int noChange) : base(E_Log_Backup.BackupConfigReport)
            {
                this.Succesfully = succesfully;
                this.Failed = failed;
                this.AnyChange = anyChange;
                this.NoChange = noChange;

            }

            #region Functions

            public override void TextUpdate()
            {
                // Placeholders are reordered so that each count comes before its label. With 4
                // successful, 1 changed, 3 unchanged and 2 failed, the text reads: command: 4
                // successful-label (1 change-label, 3 no-change-label); 2 failed-label.
                Text = string.Format("{0}: {2} {1} ({4} {3}, {6} {5}); {8} {7}"
                    , Translate.GetEnumString(Command)
                    , TM_Text.LogBackup_Successful, Succesfully
                    , TM_Text.LogBackup_Change, AnyChange
                    , TM_Text.LogBackup_NoChange, NoChange
                    , TM_Text.LogBackup_Failed, Failed);
            }

            #endregion

            #region Paras

            public int Succesfully { get; set; }
            public int Failed { get; set; }
            public int AnyChange { get; set; }
            public int NoChange { get; set; }

            #endregion

        }

        public class Log_BackupConfigStarted : Log_Backup
        {
            public Log_BackupConfigStarted(DateTime date) : base(E_Log_Backup.BackupConfigStarted)
            {
                this.Date = date;
            }

            #region Functions

            public override void TextUpdate()
            {
                // Date is shown in day.month.year hour:minute form after the translated command
                // name.
                Text = string.Format("{0} {1}", Translate.GetEnumString(Command), Date.ToString("dd.MM.yyyy HH:mm"));
            }

            #endregion

            #region Paras

            public DateTime Date { get; set; }

            #endregion

        }

}

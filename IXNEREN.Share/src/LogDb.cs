/*
 * Keeps an observable in-memory list of log entries, numbers them and appends them to log.csv
 * under LogDir. FileLoad reads the existing file only to recover the last row number, so numbering
 * continues across runs. Add then stamps each entry and calls FileSave, which writes the unsaved
 * tail of Rows in batches. Setting LogDir turns file saving on, and EnableLogging gates Add.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;


namespace IXNEREN.Share
{
    public class LogDb : C_NotifyPropertyChanged {

        private ObservableCollection<Log_Base> _Rows = new ObservableCollection<Log_Base>();
        public ObservableCollection<Log_Base> Rows { get { return _Rows; } }
        
        private int _LastRowNum;
        public int LastRowNum {
              get { return _LastRowNum; }
              set { _LastRowNum = value;
                DoPropertyChanged("LastRowNum"); }
        }

        private bool _EnableLogging;
        public bool EnableLogging {
              get { return _EnableLogging; }
              set { _EnableLogging = value;
                DoPropertyChanged("EnableLogging"); }
        }

        public void Add(Log_Base r) {

            // Entries are dropped, not queued, while logging is off; FileLoad is what turns
            // logging on.
            if (!EnableLogging)
                return;
            // Row numbers continue from the value FileLoad recovered, so a file ending at row 57
            // makes the next entry 58.
            LastRowNum++;
            r.RowNum = LastRowNum;
            // TextUpdate runs before the save so that subclasses have filled Text by the time the
            // columns are built.
            r.TextUpdate();
            Rows.Add(r);
            this.FileSave();

        }
        public void FileLoad() {
            
            this.EnableLogging = true;
            var fName = string.Format(@"{0}/{1}", LogDir, "log.csv");
            if (File.Exists(fName))
            {
                try {
                    using (var fStream = new StreamReader(fName)) {
                        string sLine;
                        int lastRowNum = 0;
                        int readRowNum;
                        while ((sLine = fStream.ReadLine()) != null) {
                            int iTab1 = sLine.IndexOf(LogFile_Csv.TabChar);
                            // Only lines with a tab after at least one character count. The last
                            // line whose first field parses as an integer wins, and malformed
                            // lines leave the previous number in place.
                            if (iTab1 > 0) {
                                if (Int32.TryParse(sLine.Substring(0, iTab1), NumberStyles.Integer, CultureInfo.InvariantCulture, out readRowNum)) {
                                    lastRowNum = readRowNum;
                                }
                            }
                        }
                        this.LastRowNum = lastRowNum;
                    }
                } catch {
                    //ignore
                }
            }

        }

        private int _SavedCount;
        public int SavedCount {
            get { return _SavedCount; }
            set { _SavedCount = value; DoPropertyChanged("SavedCount"); }
        }
        public void FileSave() {
            if (!EnableFileSave)
                return;
            var needToSave = Rows.Count - SavedCount;
            // At most 10 rows are written per call. With 25 rows and SavedCount 10, rows 10 to 19
            // are written, SavedCount becomes 20, and 5 rows wait for later calls.
            if (needToSave > 10) {
                needToSave = 10;
            }
            var fromIdx = SavedCount;
            var lines = new List<string>();
            for (int i = 0; i < needToSave; i++) {
                lines.Add(LogFile_Csv.CreateLine(Rows[fromIdx + i]));
            }
            if (lines.Count == 0) {
                return;
            }
            var fName = string.Format(@"{0}/{1}", LogDir, "log.csv");
            try {
                File.AppendAllLines(fName, lines);
            } catch {
                // On a write error SavedCount is not advanced, so the same rows are tried again on
                // the next save.
                return;
            }
            SavedCount = SavedCount + needToSave;

        }

        private string _LogDir;
        public string LogDir {
            get { return _LogDir; }
            set {
                _LogDir = value;
                DoPropertyChanged("LogDir");
                EnableFileSave = (_LogDir != null);
            }
        }

        private bool _EnableFileSave;
        public bool EnableFileSave {
            get { return _EnableFileSave; }
            set { _EnableFileSave = value;
                DoPropertyChanged("EnableFileSave"); }
        }


    }// class
}// namespace

/*
 * Base for log entries: it holds the row number, timestamp, severity, text and format version, and
 * turns them into the string columns a tab-separated log line is built from. Subclasses fill Text
 * in TextUpdate and extend GetCols with columns appended after these five.
 */
using System;

namespace IXNEREN.Share
{
    public abstract class Log_Base : C_NotifyPropertyChanged {
        /// <summary>
        /// These indices match the order GetCols returns. ColIdx_MAX is the number of base columns
        /// and the first free index for subclasses.
        /// </summary>
        public const int ColIdx_RowNum = 0;
        public const int ColIdx_TimeStamp = 1;
        public const int ColIdx_Severity = 2;
        public const int ColIdx_Text = 3;
        public const int ColIdx_Version = 4;

        public const int ColIdx_MAX = 5;

        private string[] _Cols;
        public string[] Cols {
            get { return _Cols; }
            set {
                _Cols = value;
                DoPropertyChanged("Cols"); }
        }

        private int _RowNum; //№ запись
        public int RowNum {
              get { return _RowNum; }
              set {
                    _RowNum = value;
                    DoPropertyChanged("RowNum");
               }
        }

        /// <summary>
        /// Defaults to the moment the entry object is created, not the moment it is added to a log.
        /// </summary>
        private DateTime _TimeStamp = DateTime.Now; //Дата/время регистрации события
        public DateTime TimeStamp {
              get { return _TimeStamp; }
              set { _TimeStamp = value;
                    DoPropertyChanged("TimeStamp");
               }
        }

        private E_Log_Severity _Severity
            = E_Log_Severity.Warning; //Важность события
        public E_Log_Severity Severity {
              get { return _Severity; }
              set {
                    _Severity = value;
                    DoPropertyChanged("Severity");
                    // Clearing the cached translation and announcing SeverityString makes the next
                    // read translate the new severity.
                    _SeverityString = null;
                    DoPropertyChanged("SeverityString");
                }
        }

        private string _Text;
        /// <summary>
        /// Полный текст записи
        /// </summary>

        public string Text {
              get { return _Text; }
              set { _Text = value;
                    DoPropertyChanged("Text");
               }
        }

        /// <summary>
        /// Does nothing here; LogDb.Add calls it before saving so that derived entries can compose
        /// Text.
        /// </summary>
        public virtual void TextUpdate() {
        }

        private int _Version;
        public int Version {
            get { return _Version; }
            set { _Version = value;
                    DoPropertyChanged("Version");
               }
        }

        private string _SeverityString;
        public string SeverityString {
            get {
                if (_SeverityString == null) {
                    _SeverityString = Translates.Translate.GetEnumString(Severity);
                }
                return _SeverityString;
            }
        }

        protected Log_Base()
        { }

        #region Columns

        protected virtual string[] GetCols() {
            // Severity uses the D format, so the enum's numeric value is written rather than its
            // name. The timestamp keeps milliseconds and the K offset.
            return new string[]{string.Format("{0:D}", RowNum)
                , string.Format("{0:yyyy-MM-dd}T{0:HH:mm:ss.fffK}", TimeStamp)
                , string.Format("{0:D}", Severity)
                , string.Format("{0}", Text)
                , string.Format("{0:D}", Version)
            };
        }

        public void GenerateCols() {
            this.Cols = GetCols();
        }

        #endregion


    }
}

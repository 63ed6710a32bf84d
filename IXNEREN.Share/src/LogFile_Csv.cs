using System;
using System.Linq;
using System.Text;

namespace IXNEREN.Share
{
    /// <summary>
    /// Работа с файлом лога в формате csv
    /// </summary>
    public class LogFile_Csv {

        public static readonly char TabChar = '\t';


        /**
         * Создает строку для файла лога
         * */
        public static string CreateLine(Log_Base log) {
            // Columns are joined with tabs, and there is no quoting. A tab or newline inside Text
            // would break the row.
            var sbLine = new StringBuilder();
            log.GenerateCols();
            for (int i = 0; i < log.Cols.Count(); i++) {
                if (i == 0) {
                    // The {0} argument is not used here, so the first column is written without a
                    // tab in front of it.
                    sbLine.AppendFormat(@"{1}", TabChar, log.Cols[i]);
                } else {
                    sbLine.AppendFormat(@"{0}{1}", TabChar, log.Cols[i]);
                }
            }
            return sbLine.ToString();
        }

    }// class

}

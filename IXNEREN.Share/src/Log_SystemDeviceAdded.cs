/*
 * Notice-level entry that records a device's product string, which appears both in the translated
 * Text and as an extra column.
 */
using IXNEREN.Translates;

namespace IXNEREN.Share
{
    public class Log_SystemDeviceAdded : Log_Base_V01
    {
        public const int ColIdx_ProductString = 6;
        public Log_SystemDeviceAdded(string prod) {
            Severity = E_Log_Severity.Notice;
            ProductString = prod;

        }

        #region Functions

        public override void TextUpdate() {
            // ProductString fills the first placeholder of the translated template.
            Text = string.Format(TM_LogFormat.Log_SystemDeviceAdded, ProductString);
        }

        #endregion

        #region Parameters

        private string _ProductString;
        public string ProductString {
            get { return _ProductString; }
            set { _ProductString = value;
                DoPropertyChanged("ProductString"); }
        }

        #endregion

        #region Columns

        protected override string[] GetCols() {
            string[] columns = base.GetCols();
            string[] res = new string[columns.Length + 1];
            columns.CopyTo(res, 0);
            // Index 6 follows the type column from Log_Base_V01, giving seven columns in all.
            res[ColIdx_ProductString] = string.Format("{0}", ProductString);
            return res;
        }

        #endregion


    }
}

/*
 * Holds the data of a migration report window. Derived read-only properties such as SourceText,
 * SummaryText, IsSameEndpoint, HasCritical and HasIdentityWarning are computed on each get. Every
 * setter therefore also raises the names of the derived properties that depend on it.
 * BuildClipboardText turns the same endpoints, summary and row collections into plain text.
 */
using DeviceGenerator;
using IXNEREN.Translates;
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Text;

namespace IXNEREN.Controls
{
    /// <summary>
    /// Data-model pre okno detailu konverznej pravy (modelova migracia).
    /// Zobrazuje source/dest endpoint verzie, pocty prvkov a zoznam
    /// jednotlivych polozok migracie.
    /// </summary>
    public class VM_MigrationReport : VM_BaseForm
    {
        /// <summary>
        /// Acceptance stays allowed until something sets CanAccept to false.
        /// </summary>
        private bool _canAccept = true;
        private ProductIxneren _sourceProduct;
        private int _sourceVersion;
        private ProductIxneren _destProduct;
        private int _destVersion;
        private int _migratedCount;
        private int _criticalCount;
        private int _warningCount;
        private int _infoCount;
        private string _blockReason;
        private ObservableCollection<MigrationReportRow> _issueEntries = new ObservableCollection<MigrationReportRow>();
        private ObservableCollection<MigrationReportRow> _migratedEntries = new ObservableCollection<MigrationReportRow>();

        public ProductIxneren SourceProduct
        {
            get { return _sourceProduct; }
            // Every endpoint setter also raises IsSameEndpoint, because that property compares all
            // four endpoint fields.
            set { _sourceProduct = value; DoPropertyChanged("SourceProduct"); DoPropertyChanged("SourceText"); DoPropertyChanged("IsSameEndpoint"); }
        }

        public int SourceVersion
        {
            get { return _sourceVersion; }
            set { _sourceVersion = value; DoPropertyChanged("SourceVersion"); DoPropertyChanged("SourceText"); DoPropertyChanged("IsSameEndpoint"); }
        }

        public ProductIxneren DestProduct
        {
            get { return _destProduct; }
            set { _destProduct = value; DoPropertyChanged("DestProduct"); DoPropertyChanged("DestText"); DoPropertyChanged("IsSameEndpoint"); }
        }

        public int DestVersion
        {
            get { return _destVersion; }
            set { _destVersion = value; DoPropertyChanged("DestVersion"); DoPropertyChanged("DestText"); DoPropertyChanged("IsSameEndpoint"); }
        }

        public string SourceText { get { return FormatProductText(SourceProduct, SourceVersion); } }
        public string DestText { get { return FormatProductText(DestProduct, DestVersion); } }

        public bool IsSameEndpoint
        {
            // True only when both product and version match; the same product at versions 3 and 4
            // gives false.
            get { return SourceProduct == DestProduct && SourceVersion == DestVersion; }
        }

        private static string FormatProductText(ProductIxneren product, int version)
        {
            string name = product.GetStringNameFromValue<ProductIxneren>();
            return string.Format(CultureInfo.InvariantCulture, "{0} (v{1})", name, version);
        }

        public int MigratedCount
        {
            get { return _migratedCount; }
            // Each count setter raises SummaryText because the summary is formatted from the
            // counts on every get.
            set { _migratedCount = value; DoPropertyChanged("MigratedCount"); DoPropertyChanged("SummaryText"); }
        }

        public int CriticalCount
        {
            get { return _criticalCount; }
            // Only CriticalCount also raises HasCritical, which becomes true for any count above
            // zero.
            set { _criticalCount = value; DoPropertyChanged("CriticalCount"); DoPropertyChanged("SummaryText"); DoPropertyChanged("HasCritical"); }
        }

        public int WarningCount
        {
            get { return _warningCount; }
            set { _warningCount = value; DoPropertyChanged("WarningCount"); DoPropertyChanged("SummaryText"); }
        }

        public int InfoCount
        {
            get { return _infoCount; }
            set { _infoCount = value; DoPropertyChanged("InfoCount"); DoPropertyChanged("SummaryText"); }
        }

        public bool HasCritical => CriticalCount > 0;

        public bool CanAccept
        {
            get { return _canAccept; }
            set { _canAccept = value; DoPropertyChanged("CanAccept"); }
        }

        public string BlockReason
        {
            get { return _blockReason; }
            set { _blockReason = value; DoPropertyChanged("BlockReason"); DoPropertyChanged("HasBlockReason"); }
        }

        /// <summary>
        /// Null and empty both count as no reason.
        /// </summary>
        public bool HasBlockReason => !string.IsNullOrEmpty(BlockReason);

        private bool _isSummaryView;
        private bool _isBlockedView;
        private bool _isIncompatibleView;
        /// <summary>
        /// The three view flags are independent; setting one does not clear the others.
        /// </summary>
        public bool IsSummaryView { get { return _isSummaryView; } set { _isSummaryView = value; DoPropertyChanged("IsSummaryView"); } }
        public bool IsBlockedView { get { return _isBlockedView; } set { _isBlockedView = value; DoPropertyChanged("IsBlockedView"); } }
        public bool IsIncompatibleView { get { return _isIncompatibleView; } set { _isIncompatibleView = value; DoPropertyChanged("IsIncompatibleView"); } }

        // --- Device identity (file vs device) ---

        private string _sourceSerial;
        private string _destSerial;
        private string _sourceMac;
        private string _destMac;

        public string SourceSerial { get { return _sourceSerial; } set { _sourceSerial = value; RaiseIdentityChanged(); } }
        public string DestSerial { get { return _destSerial; } set { _destSerial = value; RaiseIdentityChanged(); } }
        public string SourceMac { get { return _sourceMac; } set { _sourceMac = value; RaiseIdentityChanged(); } }
        public string DestMac { get { return _destMac; } set { _destMac = value; RaiseIdentityChanged(); } }

        /// <summary>
        /// Raises all identity-related names for any single change, since HasIdentityWarning and
        /// both identity texts read fields of both sides.
        /// </summary>
        private void RaiseIdentityChanged()
        {
            DoPropertyChanged("SourceSerial");
            DoPropertyChanged("DestSerial");
            DoPropertyChanged("SourceMac");
            DoPropertyChanged("DestMac");
            DoPropertyChanged("HasIdentityWarning");
            DoPropertyChanged("SourceIdentityText");
            DoPropertyChanged("DestIdentityText");
        }

        /// <summary>
        /// True pri nesúlade identity (seriove cislo alebo MAC).
        /// </summary>
        public bool HasIdentityWarning
        {
            get { return Differs(SourceSerial, DestSerial) || Differs(SourceMac, DestMac); }
        }

        /// <summary>
        /// Reports a difference only when both values are present, so a null or empty side never
        /// warns. Case is ignored, so "ab12" and "AB12" count as equal.
        /// </summary>
        private static bool Differs(string a, string b)
        {
            return !string.IsNullOrEmpty(a) && !string.IsNullOrEmpty(b)
                   && !string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        public string SourceIdentityText
        {
            // The translated template receives the serial as {0} and the MAC as {1}; null values
            // format as empty text.
            get { return string.Format(CultureInfo.InvariantCulture, TM_Text.MigrationDeviceIdentityFile, SourceSerial, SourceMac); }
        }

        public string DestIdentityText
        {
            get { return string.Format(CultureInfo.InvariantCulture, TM_Text.MigrationDeviceIdentityDevice, DestSerial, DestMac); }
        }

        public string SummaryText
        {
            // The template receives the critical, warning and migrated counts as {0}, {1} and {2}.
            get { return string.Format(CultureInfo.InvariantCulture, TM_Text.MigrationSummary, CriticalCount, WarningCount, MigratedCount); }
        }

        public ObservableCollection<MigrationReportRow> IssueEntries { get { return _issueEntries; } }
        /// <summary>
        /// The collection references never change; their contents are edited in place, and the
        /// count properties are set separately rather than derived from them.
        /// </summary>
        public ObservableCollection<MigrationReportRow> MigratedEntries { get { return _migratedEntries; } }

        /// <summary>
        /// Textovy export celeho migracneho reportu (summary + vsetky riadky oboch
        /// tabov) pre schranku.
        /// </summary>
        public string BuildClipboardText()
        {
            // Layout: a header line with both endpoints, then the summary and a blank line. After
            // that comes a headed section for each non-empty collection, issues first; an empty
            // collection adds no header.
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(CultureInfo.InvariantCulture, "{0} {1}  →  {2} {3}", TM_Text.MigrationSource, SourceText, TM_Text.MigrationDestination, DestText);
            sb.AppendLine();
            sb.AppendLine(SummaryText);
            sb.AppendLine();

            if (IssueEntries.Count > 0)
            {
                sb.AppendFormat("--- {0} ---", TM_Text.MigrationIssuesTab);
                sb.AppendLine();
                foreach (MigrationReportRow row in IssueEntries)
                    AppendRow(sb, row);

                // A blank line separates the issues section from the migrated one.
                sb.AppendLine();
            }

            if (MigratedEntries.Count > 0)
            {
                sb.AppendFormat("--- {0} ---", TM_Text.MigrationMigratedTab);
                sb.AppendLine();
                foreach (MigrationReportRow row in MigratedEntries)
                    AppendRow(sb, row);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Writes one line such as "[Category] Config / Property  (a → b)  - detail". The value
        /// pair appears when either value is non-empty, and the detail only when it is non-empty.
        /// </summary>
        private static void AppendRow(StringBuilder sb, MigrationReportRow row)
        {
            sb.AppendFormat(CultureInfo.InvariantCulture, "[{0}] {1} / {2}", row.Category, row.ConfigDisplayName, row.PropertyDisplayName);
            if (!string.IsNullOrEmpty(row.SourceValue) || !string.IsNullOrEmpty(row.DestValue))
            {
                sb.AppendFormat(CultureInfo.InvariantCulture, "  ({0} → {1})", row.SourceValue, row.DestValue);
            }
            if (!string.IsNullOrEmpty(row.Detail))
            {
                sb.AppendFormat(CultureInfo.InvariantCulture, "  - {0}", row.Detail);
            }
            sb.AppendLine();
        }
    }
}

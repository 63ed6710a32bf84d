/*
 * Holds the texts and progress value shown while a file is migrated from one product and version
 * to another. Each setter raises its own change notification. The product and version setters also
 * notify SourceText or DestText, which are composed on every get rather than stored.
 */
using DeviceGenerator;
using System.Globalization;

namespace IXNEREN.Controls
{
    public class VM_MigrationProgress : VM_BaseForm
    {
        private string _fileName;
        private ProductIxneren _sourceProduct;
        private int _sourceVersion;
        private ProductIxneren _destProduct;
        private int _destVersion;
        private string _fileIdentityText;
        private string _phaseText;
        private int _progressValue;

        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; DoPropertyChanged("FileName"); }
        }

        public ProductIxneren SourceProduct
        {
            get { return _sourceProduct; }
            // SourceText is raised as well because it is derived from this value and has no setter
            // of its own.
            set { _sourceProduct = value; DoPropertyChanged("SourceProduct"); DoPropertyChanged("SourceText"); }
        }

        public int SourceVersion
        {
            get { return _sourceVersion; }
            set { _sourceVersion = value; DoPropertyChanged("SourceVersion"); DoPropertyChanged("SourceText"); }
        }

        public ProductIxneren DestProduct
        {
            get { return _destProduct; }
            set { _destProduct = value; DoPropertyChanged("DestProduct"); DoPropertyChanged("DestText"); }
        }

        public int DestVersion
        {
            get { return _destVersion; }
            set { _destVersion = value; DoPropertyChanged("DestVersion"); DoPropertyChanged("DestText"); }
        }

        public string SourceText { get { return FormatProductText(SourceProduct, SourceVersion); } }
        public string DestText { get { return FormatProductText(DestProduct, DestVersion); } }

        /// <summary>
        /// Joins the product's display name with the version; for example, version 7 gives
        /// "&lt;name&gt; (v7)". The invariant culture keeps the number format independent of the
        /// user's locale.
        /// </summary>
        private static string FormatProductText(ProductIxneren product, int version)
        {
            string name = product.GetStringNameFromValue<ProductIxneren>();
            return string.Format(CultureInfo.InvariantCulture, "{0} (v{1})", name, version);
        }

        public string FileIdentityText
        {
            get { return _fileIdentityText; }
            set { _fileIdentityText = value; DoPropertyChanged("FileIdentityText"); }
        }

        public string PhaseText
        {
            get { return _phaseText; }
            set { _phaseText = value; DoPropertyChanged("PhaseText"); }
        }

        /// <summary>
        /// Notification is raised on every assignment, even when the value is unchanged.
        /// </summary>
        public int ProgressValue
        {
            get { return _progressValue; }
            set { _progressValue = value; DoPropertyChanged("ProgressValue"); }
        }
    }
}

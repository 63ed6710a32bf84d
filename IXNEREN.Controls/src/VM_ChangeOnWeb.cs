/*
 * Holds a web address as text and exposes it as a Uri for binding.
 */
using IXNEREN.Share;
using System;

namespace IXNEREN.Controls
{
    public class VM_ChangeOnWeb : C_NotifyPropertyChanged
    {
        public VM_ChangeOnWeb()
        {
            Url = string.Empty;
        }

        public string Url
        {
            get { return _url; }
            set
            {
                _url = value;
                DoPropertyChanged("Url");
                DoPropertyChanged("Uri");
            }
        }
        private string _url;

        public Uri Uri
        {
            get
            {
                // Empty text gives null; any other text goes to the absolute-Uri constructor,
                // which throws on a relative or malformed address.
                return !string.IsNullOrEmpty(Url) ? new Uri(Url) : null;
            }
        }
    }
}

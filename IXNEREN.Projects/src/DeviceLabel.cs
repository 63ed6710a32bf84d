/*
 * Holds four visibility flags for a device label and raises PropertyChanged with the property's
 * name each time a setter runs, even when the value is unchanged. The constructor shows IP,
 * description and product and hides the MAC. The class is marked serializable, and the event's
 * backing field is excluded so that subscribers are not serialized along with the flags.
 */
using System;
using System.ComponentModel;

using ShareIxneren;
namespace IXNEREN.Projects
{
    [Serializable]
    public class DeviceLabel : INotifyPropertyChanged
    {
        private bool _isProductVisible;
        public bool IsProductVisible
        {
            get { return _isProductVisible; }
            set { _isProductVisible = value; DoPropertyChanged("IsProductVisible"); }
        }
        private bool _isIPVisible;
        public bool IsIPVisible
        {
            get { return _isIPVisible; }
            set { _isIPVisible = value; DoPropertyChanged("IsIPVisible"); }
        }

        private bool _isMACVisible;
        public bool IsMACVisible
        {
            get { return _isMACVisible; }
            set { _isMACVisible = value; DoPropertyChanged("IsMACVisible"); }
        }
        private bool _isDescriptionVisible;
        public bool IsDescriptionVisible
        {
            get { return _isDescriptionVisible; }
            set { _isDescriptionVisible = value; DoPropertyChanged("IsDescriptionVisible"); }
        }


        public DeviceLabel()
        {
            // The chained assignment runs every setter, but no handler can be attached while the
            // constructor runs, so nothing is notified.
            IsIPVisible = IsDescriptionVisible = IsProductVisible = true;
            IsMACVisible = false;
        }

        /// <summary>
        /// Without this, serializing a label would also try to serialize every object subscribed to
        /// PropertyChanged.
        /// </summary>
        [field: NonSerialized()]
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The names passed in are literals, so a renamed property must have its string changed as
        /// well.
        /// </summary>
        private void DoPropertyChanged(string pn) { if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs(pn)); } }


    }
}

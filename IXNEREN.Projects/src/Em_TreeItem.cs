/*
 * A node of the output trees built by the Em_CreateOut builders. It holds child nodes, a heading
 * for its children (SubDesc), an optional code in Bytes, an optional Em_Byte4 and a display text.
 * The display text can be tied to a C_Label: Desc then reads as the label text followed by
 * DescPrefix in brackets, and writing Desc writes back into the label. Every setter raises
 * PropertyChanged for its own property.
 */
using IXNEREN.Simuland4.Devices;
using System.Collections.ObjectModel;
namespace IXNEREN.Projects
{
    public class Em_TreeItem : Em_Base
    {
        private ObservableCollection<Em_TreeItem> _SubItems;
        public ObservableCollection<Em_TreeItem> SubItems
        {
            get { return _SubItems; }
            set
            {
                _SubItems = value;
                DoPropertyChanged("SubItems");
            }
        }

        private string _SubDesc;
        public string SubDesc
        {
            get { return _SubDesc; }
            set
            {
                _SubDesc = value;
                DoPropertyChanged("SubDesc");
            }
        }

        /// <summary>
        /// The builders set this on selectable leaves and leave it null on grouping nodes.
        /// </summary>
        private byte[] _Bytes;
        public byte[] Bytes
        {
            get { return _Bytes; }
            set
            {
                _Bytes = value;
                DoPropertyChanged("Bytes");
            }
        }

        private Em_Byte4 _Byte4;
        public Em_Byte4 Byte4
        {
            get { return _Byte4; }
            set
            {
                _Byte4 = value;
                DoPropertyChanged("Byte4");
            }
        }

        private string _Desc;
        private C_Label _DescLabel;
        private string _DescPrefix = "";
        private IKey _Cfg;

        public Em_TreeItem()
        {
            // Created up front so builders can add children right after construction.
            this.SubItems = new ObservableCollection<Em_TreeItem>();
        }

        public string Desc
        {
            get
            {
                // With a label, the stored text is rebuilt on every read, replacing any plain text
                // set earlier. Label "Uplink" with prefix "P1" gives "Uplink [P1]".
                if (_DescLabel != null)
                {
                    _Desc = string.Format("{1} [{0}]", DescPrefix, _DescLabel.Text);
                }
                return _Desc;
            }
            set
            {
                _Desc = value;
                // Writing through a label strips a trailing " [prefix]". With prefix "P1", "Door
                // [P1]" sets the label to "Door", while "Door" alone is taken whole. A null value
                // throws here when a label is attached.
                if (_DescLabel != null)
                {
                    string suffix = string.Format(" [{0}]", DescPrefix);
                    if (_Desc.EndsWith(suffix))
                    {
                        _DescLabel.Text = _Desc.Substring(0, _Desc.Length - suffix.Length);
                    }
                    else
                    {
                        _DescLabel.Text = _Desc;
                    }

                }
                DoPropertyChanged("Desc");
            }
        }
        public C_Label DescLabel
        {
            get => _DescLabel;
            set
            {
                // Unhooking the old label first means a replaced label no longer raises Desc
                // changes here. Reassigning the same label leaves exactly one subscription.
                if (_DescLabel != null)
                {
                    _DescLabel.PropertyChanged -= _DescLabel_PropertyChanged;
                }
                _DescLabel = value;
                if (_DescLabel != null)
                {
                    _DescLabel.PropertyChanged += _DescLabel_PropertyChanged;
                }
                DoPropertyChanged("DescLabel");
            }
        }

        public IKey Cfg
        {
            get { return _Cfg; }
            set
            {
                _Cfg = value;
                DoPropertyChanged("Cfg");
            }
        }

        public string DescPrefix // label suffix
        {
            get { return _DescPrefix; }
            set
            {
                _DescPrefix = value;
                DoPropertyChanged("DescPrefix");
                // Desc is raised as well because the displayed text includes the prefix.
                DoPropertyChanged("Desc");
            }
        }

        private void _DescLabel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Any change on the label, whatever the property, is reported as a Desc change.
            DoPropertyChanged("Desc");
        }
    }
}

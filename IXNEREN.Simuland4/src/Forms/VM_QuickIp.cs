/*
 * View model for assigning a block of IP addresses to several devices. It holds the network
 * choices and the first, last, mask, gateway and DNS strings. Ip_Last is kept in step with
 * Ip_First and DevCount.
 */
using IXNEREN.Controls;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Share;
using System.Collections.ObjectModel;

namespace IXNEREN.Simuland4.Forms
{
    public class VM_QuickIp : VM_BaseForm
    {
        public VM_QuickIp()
        {
            PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(VM_QuickIp_PropertyChanged);
        }

        /// <summary>
        /// Reacts only to Ip_First changes, so changing DevCount alone leaves Ip_Last as it was.
        /// </summary>
        private void VM_QuickIp_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("Ip_First"))
            {
                try
                {
                    var ip0 = IpAddr.Parse(Ip_First);
                    // SetNext is called DevCount − 1 times, twice for 3 devices; with DevCount 0
                    // or 1 the last address is the parsed first one.
                    for (int i = 1; i < DevCount; i++)
                        ip0.SetNext();
                    Ip_Last = ip0.ToString();
                }
                catch
                {
                    // Unparseable input is copied through unchanged rather than clearing the last
                    // address.
                    Ip_Last = Ip_First;
                }
            }
        }
        private int _DevCount;

        public int DevCount
        {
            get { return _DevCount; }
            set { _DevCount = value; DoPropertyChanged("DevCount"); }
        }

        private ObservableCollection<C_IpNetwork> _Networks = new System.Collections.ObjectModel.ObservableCollection<C_IpNetwork>();

        public ObservableCollection<C_IpNetwork> Networks
        {
            get { return _Networks; }
        }

        private C_IpNetwork _SelectedNetwork;

        public C_IpNetwork SelectedNetwork
        {
            get { return _SelectedNetwork; }
            set { _SelectedNetwork = value; DoPropertyChanged("SelectedNetwork"); }
        }

        private string _Ip_First;

        public string Ip_First
        {
            get { return _Ip_First; }
            set { _Ip_First = value; DoPropertyChanged("Ip_First"); }
        }

        private string _Ip_Last;

        public string Ip_Last
        {
            get { return _Ip_Last; }
            set { _Ip_Last = value; DoPropertyChanged("Ip_Last"); }
        }

        private string _Ip_Mask;

        public string Ip_Mask
        {
            get { return _Ip_Mask; }
            set { _Ip_Mask = value; DoPropertyChanged("Ip_Mask"); }
        }

        private string _Ip_Gw;

        public string Ip_Gw
        {
            get { return _Ip_Gw; }
            set { _Ip_Gw = value; DoPropertyChanged("Ip_Gw"); }
        }

        private string _Ip_Dns;

        public string Ip_Dns
        {
            get { return _Ip_Dns; }
            set { _Ip_Dns = value; DoPropertyChanged("Ip_Dns"); }
        }

    }
}

/*
 * Bindable row for one network interface: description, IP address and a disabled flag, each of
 * which raises PropertyChanged when set.
 */
namespace IXNEREN.Simuland4.Forms
{
    using IXNEREN.Share;
    using System.Net;


    public class VM_NetInterfaces_Item : VM_Base
    {

        private string _Description;
        public string Description { get => _Description; set { _Description = value; DoPropertyChanged("Description"); } }

        private IPAddress _Ip;
        public IPAddress Ip { get => _Ip; set { _Ip = value; DoPropertyChanged("Ip"); } }

        private bool _IsDisabled;
        public bool IsDisabled { get => _IsDisabled; set { _IsDisabled = value; DoPropertyChanged("IsDisabled"); } }

    }
}

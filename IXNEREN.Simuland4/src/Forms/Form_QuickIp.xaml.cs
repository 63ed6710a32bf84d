/*
 * Fills the quick-IP window's view model with one entry per IPv4 address on active, non-loopback
 * network interfaces. It then mirrors the chosen entry into text fields. The constructor attaches
 * the property handler before calling ComputerRange, so selections made while listing addresses
 * are already observed. The handler copies the selected entry's first address, mask, gateway and
 * DNS into strings. OK marks the view model closed before closing; Cancel only closes.
 */
using System.Linq;

namespace IXNEREN.Simuland4.Forms {
    /// <summary>
    /// Interakční logika pro Form_QuickIp.xaml
    /// </summary>
    public partial class Form_QuickIp : Syncfusion.Windows.Shared.ChromelessWindow {
        public Form_QuickIp() {
            this.InitializeComponent();
            x_VM.PropertyChanged += x_VM_PropertyChanged;

            ComputerRange();
        }

        private void ComputerRange() {
            // The list is rebuilt from scratch; with no network available it stays empty and
            // nothing is selected.
            x_VM.Networks.Clear();

            // Create the IP range list.
            if (!System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable()) return;

            foreach (var n in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces()) {
                if (n.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Loopback) continue;
                if (n.OperationalStatus != System.Net.NetworkInformation.OperationalStatus.Up) continue;

                var properties = n.GetIPProperties();
                foreach (var unicast in properties.UnicastAddresses) {
                    if (unicast.Address.AddressFamily != System.Net.Sockets.AddressFamily.InterNetwork) continue;

                    // Each IPv4 unicast address becomes its own entry, so an adapter with two IPv4
                    // addresses yields two entries that share one gateway and one DNS server.
                    var l = new Share.C_IpNetwork();
                    l.IpAddr = unicast.Address;
                    l.IpMask = unicast.IPv4Mask;

                    // Only the first gateway is examined; if it is missing or IPv6, the entry's
                    // own IP stands in, even when a later gateway is IPv4.
                    if (properties.GatewayAddresses.Count() >= 1 &&
                        properties.GatewayAddresses[0].Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork) {

                        l.GwAddr = properties.GatewayAddresses[0].Address;
                    } else {
                        l.GwAddr = l.IpAddr;
                    }

                    if (properties.DnsAddresses.Count() >= 1 &&
                        properties.DnsAddresses[0].AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork) {

                        // Builds a new IPAddress from the first DNS server's address bytes. A
                        // missing or IPv6 first DNS falls back to the entry's own IP, as with the
                        // gateway.
                        l.DnsAddr = new System.Net.IPAddress(properties.DnsAddresses[0].GetAddressBytes());
                    } else {
                        l.DnsAddr = l.IpAddr;
                    }

                    x_VM.Networks.Add(l);
                    // Selecting on every add leaves the last listed address selected once both
                    // loops end.
                    x_VM.SelectedNetwork = l;
                }
            }
        }

        private void x_VM_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            if (!e.PropertyName.Equals(nameof(x_VM.SelectedNetwork))) return;

            x_VM.Ip_First = x_VM.SelectedNetwork.IpFirst.ToString();
            x_VM.Ip_Mask = x_VM.SelectedNetwork.IpMask.ToString();
            x_VM.Ip_Gw = x_VM.SelectedNetwork.GwAddr.ToString();
            x_VM.Ip_Dns = x_VM.SelectedNetwork.DnsAddr.ToString();
        }

        private void ui_Ok_Click(object sender, System.Windows.RoutedEventArgs e) {
            // IsClosed is set only here, so a true value tells OK apart from Cancel or closing the
            // window.
            x_VM.IsClosed = true;
            Close();
        }

        private void ui_Cancel_Click(object sender, System.Windows.RoutedEventArgs e) {
            this.Close();
        }

        private void ChromelessWindow_Loaded(object sender, System.Windows.RoutedEventArgs e) {

        }
    }
}

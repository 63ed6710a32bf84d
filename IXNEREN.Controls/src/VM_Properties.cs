/*
 * View model that exposes a device's editable properties as a tree keyed by a translated group
 * name. It holds one Basic group and remembers the starting values so that Restore can put them
 * back. The device's interfaces decide which properties appear: IP devices that are not Ixneren
 * list Ip, Product and Description, Ixneren devices list IpConn, and any IDeviceDescription adds
 * Description.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Windows;
using IXNEREN.Translates;
using ShareIxneren.Interfaces;

namespace IXNEREN.Controls
{
    public class VM_Properties : DependencyObject, INotifyPropertyChanged
    {
        protected void DoPropertyChanged(string pn)
        { PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(pn)); }
        public event PropertyChangedEventHandler PropertyChanged;

        IDevice _device;
        IPAddress _ip;
        IPAddress _ipConn;
        string _product;
        string _description;

        public VM_Properties(IDevice device)
        {
            _device = device;
            // The List constructor inside CreateTree runs the lazy CreateBasic enumeration to its
            // end, so _ip, _ipConn, _product and _description are captured here, before any edit.
            Tree = CreateTree(device);
        }

        private Dictionary<string, IList> CreateTree(object device)
        {
            var tree = new Dictionary<string, IList>
            {
                [TM_Text.Basic] = new List<PropertyInfoExt>(CreateBasic(device)),
            };
            return tree;
        }

        private IEnumerable<PropertyInfoExt> CreateBasic(object device)
        {
            // Devices that are not Ixneren record Ip, Product and Description. Ixneren devices
            // record only IpConn.
            if (device is IDeviceIP deviceIp)
            {
                if (!(device is IDeviceIxneren devIxneren))
                {
                    _ip = (IPAddress)deviceIp.GetProperty("Ip").Value;
                    _product = (string)deviceIp.GetProperty("Product").Value;
                    _description = (string)deviceIp.GetProperty("Description").Value;
                    yield return deviceIp.GetProperty("Ip");                    
                    yield return deviceIp.GetProperty("Product");
                    yield return deviceIp.GetProperty("Description");
                } 
                else
                {
                    _ipConn = (IPAddress)deviceIp.GetProperty("IpConn").Value;
                    yield return deviceIp.GetProperty("IpConn");
                }
            }

            // A device that is both a non-Ixneren IP device and an IDeviceDescription yields
            // Description twice.
            if(device is IDeviceDescription deviceDescription)
            {
                yield return device.GetProperty("Description");
            }
        }

        private IEnumerable<PropertyInfoExt> CreateConnection(object device)
        {
            // Lists an Ixneren device's authentication settings as the properties of
            // IAuthenticationPasswords; any other device gives null.
            if (device is IDeviceIxneren devIxneren)
                return devIxneren.Authentification.GetPropertiesOf<IAuthenticationPasswords>();
            else
                return null;
        }



        public IDictionary<string, IList> Tree
        {
            get
            {
                return _tree;
            }
            // Only the constructor sets Tree, and the setter raises the change notification.
            private set
            {
                _tree = value;
                DoPropertyChanged("Tree");
            }
        }

        public void Restore()
        {
            // Writes back the values captured at construction: Ip for IP devices that are not
            // Ixneren, and IpConn for Ixneren ones. Devices that are not IDeviceIP are left
            // untouched.
            if (_device is IDeviceIP devIP)
            {
                if (!(devIP is IDeviceIxneren devIxneren))
                {
                    (devIP as IDeviceIP).Ip = _ip;                    
                }
                else
                {
                    (devIP as IDeviceIP).IpConn = _ipConn;                    
                }

                // Product and Description stay null for Ixneren devices, so they are left as they
                // are.
                if (_product != null) _device.Product = _product;
                if (_description != null) _device.Description = _description;
            }
        }

        IDictionary<string, IList> _tree;
    }
}

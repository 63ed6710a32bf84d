/*
 * Holds a product value and an integer version. Each setter stores the new value and then passes
 * the property's name to DoPropertyChanged, even when the value is unchanged.
 */
using System;
using IXNEREN.Share;
using DeviceGenerator;

namespace IXNEREN.Devices
{
    public class DevFactoryIxneren : C_NotifyPropertyChanged
    {
        private ProductIxneren _Product;
        private Int32 _Version;

        public ProductIxneren Product {
            get { return _Product; }
            set {
                _Product = value;
                DoPropertyChanged("Product");
            }
        }
        public Int32 Version {
            get { return _Version; }
            set {
                _Version = value;
                DoPropertyChanged("Version");
            }
        }
    }
}

/*
 * Orders objects that expose a device IP address by that address's numeric value, for sorting
 * lists of devices. Any failure in a comparison makes the two items count as equal rather than
 * throwing.
 */
using ShareIxneren.Interfaces;
using System;
using System.Collections;
using System.Collections.Generic;

namespace IXNEREN.Share.Classes {
    public class IPAddressComparer : IComparer<object> {
        int IComparer<object>.Compare(object x, object y) {
            try {
                var bytes1 = ((IDeviceIP)x).Ip.GetAddressBytes();
                var bytes2 = ((IDeviceIP)y).Ip.GetAddressBytes();
                if (BitConverter.IsLittleEndian) {
                    Array.Reverse(bytes1);
                    Array.Reverse(bytes2);
                }
                var value1 = BitConverter.ToUInt32(bytes1, 0);
                var value2 = BitConverter.ToUInt32(bytes2, 0);
                if (value1 < value2)
                    return -1;
                if (value1 == value2)
                    return 0;
                return 1;
            }
            catch (Exception) {
                return 0;
            }
        }
    }
}

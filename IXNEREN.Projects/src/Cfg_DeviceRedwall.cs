/*
 * IP device configuration that adds no members and leaves ProductType untouched in its
 * constructor.
 */
using IXNEREN.Devices.Resources;
using IXNEREN.Share;
using ShareIxneren;
using ShareIxneren.Devices;
using ShareIxneren.Interfaces;
using System.Xml.Serialization;

namespace IXNEREN.Projects
{
    public class Cfg_DeviceRedwall : Cfg_DeviceIp
    {
        public Cfg_DeviceRedwall() : base()
        {
        }

    }
}

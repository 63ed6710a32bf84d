/*
 * SnmpTest.Send reports whether the connection settings of an Ixneren device support SNMP; any
 * exception is passed on to the caller.
 */
namespace IXNEREN.Projects
{
    using System;
    using Devices;

    public class DeviceHelper
    {

    }

    public class SnmpTest
    {        
        public bool Send(Cfg_DeviceIxneren ixnerenDevice) {
            try {
                return ixnerenDevice.NewConfig.Connection.IsSnmpSupported();
            } catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

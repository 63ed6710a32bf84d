/*
 * Adds one bus TCP port, declared between 0 and 65535 and stored through the inherited
 * ReadProperty and WriteProperty calls.
 */
using System.Linq.Expressions;
using System;

namespace IXNEREN.Simuland4.Devices
{
    public class EthernetBbBusV22Config : EthernetBaseConfig
    {
        [ValueMinValue(0)]
        [ValueMaxValue(65535)]
        public int TcpPortBus
        {
            get { return (Int32)ReadProperty(() => this.TcpPortBus); }
            set { WriteProperty(() => this.TcpPortBus, value); }
        }
    }

}

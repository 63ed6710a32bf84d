/*
 * Holds the receive and transmit IP addresses and ports. Every getter and setter goes through
 * BaseConfig's descriptor cache, keyed by property name. A read may call ReadFunc, and a write
 * calls WriteFunc and then raises PropertyChanged.
 */
using IXNEREN.Simuland4.Devices.Migration;
using System.Linq.Expressions;
using IXNEREN.Translates;

namespace IXNEREN.Simuland4.Devices
{
    public class AudioEthV04Config : AudioEthBaseConfig
	{
		public IpAddr RxAddr
		{
			get => (IpAddr)ReadProperty(() => RxAddr);
			set => WriteProperty(() => RxAddr, value);
		}

		public IpAddr TxAddr
		{
			get => (IpAddr)ReadProperty(() => TxAddr);
			set => WriteProperty(() => TxAddr, value);
		}

		[ValueMinValue(1)]
		[ValueMaxValue(65535)]
		public int RxPort
		{
			get => (int)ReadProperty(() => RxPort);
			set => WriteProperty(() => RxPort, value);
		}

		[ValueMinValue(1)]
		[ValueMaxValue(65535)]
		public int TxPort
		{
			get => (int)ReadProperty(() => TxPort);
			set => WriteProperty(() => TxPort, value);
		}
	}
}

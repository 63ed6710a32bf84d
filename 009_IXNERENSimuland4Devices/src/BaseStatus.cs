using System.Net.Sockets;
using System.Windows;
using IXNEREN.COM;

namespace IXNEREN.Simuland4.Devices; 

public abstract class BaseStatus : BaseConfig {
	/// <summary>
	/// Status values are not cached, so each read goes to the device.
	/// </summary>
	public BaseStatus() {
		SetReadCache(fCacheRead: false);
	}
}

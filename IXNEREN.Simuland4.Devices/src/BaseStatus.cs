/*
 * Abstract BaseConfig subclass whose constructor calls SetReadCache with en set to false.
 */
using System.Net.Sockets;
using System.Windows;

namespace IXNEREN.Simuland4.Devices; 

public abstract class BaseStatus : BaseConfig {
	public BaseStatus() {
		SetReadCache(en: false);
	}
}

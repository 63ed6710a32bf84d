/*
 * Starts and stops per-device polling threads. Register creates the device config, starts a
 * Thread_Device and stores it on the device. Both unregister methods only request a quit.
 */
using System.Linq;
using IXNEREN.Share;

namespace IXNEREN.Projects
{
	public static class FactoryThread_Device
	{
		public static void Register(Cfg_Device d)
		{
			d.CreateConfig();
			Thread_Device t = new Thread_Device(d);
			d.MyThread = t;
			t.Start();
		}
		public static void Unregister(Cfg_Device d)
		{
			d.MyThread.Quit();
		}
		public static void UnregisterAll()
		{
			ThreadItem_Base[] iar = null;
			// The matching threads are copied under the lock, and Quit is called after the lock is
			// released.
			lock (FactoryThread_Base.MyItems)
				iar = FactoryThread_Base.MyItems.Where(w => w.MyThread is Thread_Device).ToArray();
			for (int i = 0; i < iar.Length; i++)
				(iar[i].MyThread as Thread_Device).Quit();
		}
	}
}

/*
 * Runs a device's tasks in a fixed order: boot sync, delayed reboot, ping, then config. Each pass
 * ends with about 100 ms of sleep, and the quit flag is checked between steps.
 */
using IXNEREN.Share;
using ShareIxneren;

namespace IXNEREN.Projects
{
	public class Thread_Device : Thread_Base
	{
		Cfg_Device _MyDevice;

		public Thread_Device(Cfg_Device d)
		{
			this.IsLooped = true;
			MyDevice = d;
		}

		public Cfg_Device MyDevice { get { return _MyDevice; } set { _MyDevice = value; this.DoPropertyChanged("MyDevice"); } }

		protected override void MyTask()
		{
			if (this.IsQuitPending) return;
			Task_RunningBootSync.MyTask(MyDevice);
			if (this.IsQuitPending) return;
			Task_DelayedReboot.MyTask(MyDevice);
			if (this.IsQuitPending) return;
			Task_Ping.MyTask(MyDevice);
			if (this.IsQuitPending) return;
			Task_Config.MyTask(MyDevice);

			// Sleeping in 10 ms slices lets a Quit take effect within about 10 ms.
			for (int i = 0; i < 10; i++)
			{
				if (this.IsQuitPending) break;
				SleepMs(10);
			}
		}

		public void Quit()
		{
			// Only sets the flag; a task already running finishes first.
			this.IsQuitPending = true;
		}
	}
}

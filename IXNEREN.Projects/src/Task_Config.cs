/*
 * Both task hooks have empty bodies, so calling them does nothing.
 */
using IXNEREN.Share;
using System.Net.NetworkInformation;

namespace IXNEREN.Projects
{
	public static class Task_Config
	{
		public static void MyTask(Cfg_Device d)
		{
		}
		public static void Ping(Cfg_Device d)
		{
		}
	}
}

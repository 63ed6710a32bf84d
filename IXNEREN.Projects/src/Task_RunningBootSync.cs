using IXNEREN.Share;
using IXNEREN.Simuland4.Devices;
using System;
using System.Net.NetworkInformation;
using System.Threading.Tasks;

namespace IXNEREN.Projects
{
	/// <summary>
	/// Checks whether running and boot configs match on SwitchG devices, at most every 20 s.
	/// </summary>
	public class Task_RunningBootSync
	{
		const int RUNNING_BOOT_CONFIG_SYNC_CHECK_INTERVAL = 20;
		const string RUNNING_BOOT_CONFIG_SYNC_OID = "1.8.401.1.1.0"; //RunningBootSyncValue

		public static void MyTask(Cfg_Device d)
		{
			//normal interval for checking regular device
			CheckSync(d);
			return;
		}

		public static void CheckSync(Cfg_Device d, bool ignoreTimer = false)
		{
			Cfg_DeviceIxneren cdm = d as Cfg_DeviceIxneren;

			if (cdm != null)
			{
				if (cdm.BasedProject == DeviceGenerator.E_Projects.SwitchG)
				{
					try
					{
						if (ignoreTimer == false)
						{
							if (DateTime.UtcNow.Subtract(cdm.LastConfigSyncCheckTime).TotalSeconds < RUNNING_BOOT_CONFIG_SYNC_CHECK_INTERVAL)
								return;
						}
						#region ConfigSync code
						NewEthIxnerenConnection tc = new NewEthIxnerenConnection((ShareIxneren.Interfaces.IDeviceIxneren)cdm);
						try
						{
							tc.Connect(); //calling method on transport layer object	

							//get ConfigSync flag
							object isIdenticalObjVal = tc.SnmpGetIxneren(RUNNING_BOOT_CONFIG_SYNC_OID, 0); //RunningBootSyncValue

							// 1 means in sync, 2 means differ; any other value is treated as
							// unsupported.
							switch ((int)isIdenticalObjVal)
							{
								case 1:
									cdm.IsBootRunningInSync = true;
									break;

								case 2:
									cdm.IsBootRunningInSync = false;
									break;

								default:
									//RunningBootSync is not supported
									throw new InvalidOperationException("Checking whether running and boot configs are sync, is NOT SUPPORTED on this device \n-> " + cdm.Product + " | Ip: " + cdm.IpString);
							}
						}
						catch (InvalidOperationException ioe)
						{
							// As below, these rethrows reach only the outer catch, which discards
							// them.
							throw (ioe); //rethrow ioe - passing the exception to VM
						}
						catch (InvalidCastException ice)
						{
							throw (ice); //rethrow ice - passing the exception to VM
						}
						catch (Exception ve)
						{
							return;
						}
						finally
						{
							try
							{
								tc.Disconnect();
							}
							catch { }
							// Updated even after a failure, so retries wait the full interval.
							cdm.LastConfigSyncCheckTime = DateTime.UtcNow;
						}
						#endregion
					}
					catch (Exception oe)
					{
						//detected error throwing out, current Task canceled
					}
				}
				else
					return;
			}
			else
				return;
		}
		/// <summary>
		/// Reuses the device's open connection; no timer and no connect or disconnect.
		/// </summary>
		public static void CheckSyncUSB(Cfg_Device d)
		{
			Cfg_DeviceIxneren cdm = d as Cfg_DeviceIxneren;

			if (cdm != null)
			{
				if (cdm.BasedProject == DeviceGenerator.E_Projects.SwitchG)
				{
					try
					{
						#region ConfigSync code

						//get ConfigSync flag
						object isIdenticalObjVal = cdm.Dev.Con.SnmpGetIxneren(RUNNING_BOOT_CONFIG_SYNC_OID, 0); //RunningBootSyncValue

						switch ((int)isIdenticalObjVal)
						{
							case 1:
								cdm.IsBootRunningInSync = true;
								break;

							case 2:
								cdm.IsBootRunningInSync = false;
								break;

							default:
								//RunningBootSync is not supported
								throw new InvalidOperationException("Checking whether running and boot configs are sync, is NOT SUPPORTED on this device \n-> " + cdm.Product + " | Ip: " + cdm.IpString);
						}
						#endregion
					}
					catch (InvalidOperationException ioe)
					{
						throw (ioe); //rethrow ioe - passing the exception to VM
					}
					catch (InvalidCastException ice)
					{
						throw (ice); //rethrow ice - passing the exception to VM
					}
					catch (Exception oe)
					{
						//detected error throwing out, current Task canceled
					}
				}
				else
					return;
			}
			else
				return;
		}
	}
}

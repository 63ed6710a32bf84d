using IXNEREN.Share;
using IXNEREN.Simuland4.Devices;
using ShareIxneren;
using ShareIxneren.Interfaces;
using System;
using System.Net.NetworkInformation;
using System.Threading.Tasks;

namespace IXNEREN.Projects
{
	/// <summary>
	/// Polls the delayed-reboot countdown of SwitchG devices; a read of 0 means no reboot is pending.
	/// </summary>
	public class Task_DelayedReboot
	{
		const int DELAYED_REBOOT_CHECK_INTERVAL_LONG = 30;
		const int DELAYED_REBOOT_CHECK_INTERVAL_SHORT = 1;
		const string DELAYED_REBOOT_OID = "1.3.101.0";

		/// <summary>
		/// A pending reboot is polled every 1 s, otherwise every 30 s, both measured from
		/// LastPendingRestartCheckTime.
		/// </summary>
		public static void MyTask(Cfg_Device d)
		{
			Cfg_DeviceIxneren m = d as Cfg_DeviceIxneren;
			if (m != null && m.BasedProject == DeviceGenerator.E_Projects.SwitchG)
			{
				if (m.IsDelayedRebootPending)
					CheckPendingRebootShort(m);		//normal interval for checking when reboot is pending	
				else
					CheckPendingRebootLong(m);      //normal interval for checking when reboot is not pending
			}
		}

		/// <summary>
		/// ignoreTimer forces a check regardless of the interval. Other devices are ignored.
		/// </summary>
		public static void CheckPendingRebootLong(Cfg_Device d, bool ignoreTimer = false)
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
							if (DateTime.UtcNow.Subtract(cdm.LastPendingRestartCheckTime).TotalSeconds < DELAYED_REBOOT_CHECK_INTERVAL_LONG)
								return;
						}
						#region Pending restart code
						NewEthIxnerenConnection tc = new NewEthIxnerenConnection((IDeviceIxneren)cdm);
						try
						{
							tc.Connect(); //calling method on transport layer object	

							//get pending restart flag
							object wriKSec = tc.SnmpGetIxneren(DELAYED_REBOOT_OID, 0); //WillRebootInSecs
							// A read of 0 becomes null, so for example 120 means a reboot in 120 s
							// and 0 means none. A non-int reply throws InvalidCastException.
							int? ikSec = ((int)wriKSec == 0 ? null : (int?)wriKSec);

							//notify if change
							int? lastRead = cdm.LastRebootInSecsReadValue;
							// Properties are written only on change, to avoid repeated
							// notifications; the last value is always stored.
							if (lastRead != ikSec)
							{
								cdm.WillRebootInSecs = ikSec; //set wheter reboot is pending - notifies if change
								cdm.IsDelayedRebootPending = ikSec == null ? false : true;
							}

							cdm.LastRebootInSecsReadValue = ikSec;


						}
						catch (InvalidOperationException ioe)
						{
							// These are rethrown but then swallowed by the outer catch, so callers
							// never see them.
							throw (ioe); //rethrow ioe - passing the exception to VM
						}
						catch (InvalidCastException ice)
						{
							throw (ice); //rethrow ice - passing the exception to VM
						}
						catch (Exception ve)
						{
							// Any other failure ends the check quietly; the finally block still
							// runs.
							return;
						}
						finally
						{
							try
							{
								// A failed disconnect must not stop the timestamp update, or the
								// interval would never advance.
								tc.Disconnect();
							}
							catch { }
							// Set even on failure, so an unreachable device is retried only after
							// the interval.
							cdm.LastPendingRestartCheckTime = DateTime.UtcNow;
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

		public static void CheckPendingRebootShort(Cfg_Device d, bool ignoreTimer = false)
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
							if (DateTime.UtcNow.Subtract(cdm.LastPendingRestartCheckTime).TotalSeconds < DELAYED_REBOOT_CHECK_INTERVAL_SHORT)
								return;
						}
						#region Pending restart code
						NewEthIxnerenConnection tc = new NewEthIxnerenConnection((IDeviceIxneren)cdm);
						try
						{
							tc.Connect(); //calling method on transport layer object	

							//get pending restart flag
							object wriKSec = tc.SnmpGetIxneren(DELAYED_REBOOT_OID, 0); //WillRebootInSecs
							int? ikSec = ((int)wriKSec == 0 ? null : (int?)wriKSec);

							//notify if change
							int? lastRead = cdm.LastRebootInSecsReadValue;
							if (lastRead != ikSec)
							{
								cdm.WillRebootInSecs = ikSec; //set wheter reboot is pending - notifies if change
								cdm.IsDelayedRebootPending = ikSec == null ? false : true;
							}

							cdm.LastRebootInSecsReadValue = ikSec;


						}
						catch (InvalidOperationException ioe)
						{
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
							cdm.LastPendingRestartCheckTime = DateTime.UtcNow;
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
		/// Uses the device's existing connection, so it neither connects, disconnects nor checks
		/// the timer.
		/// </summary>
		public static void CheckPendingRebootUSB(Cfg_Device d)
		{
			Cfg_DeviceIxneren cdm = d as Cfg_DeviceIxneren;

			if (cdm != null)
			{
				if (cdm.BasedProject == DeviceGenerator.E_Projects.SwitchG)
				{
					try
					{
						#region Pending restart code

						//get pending restart flag
						object wriKSec = cdm.Dev.Con.SnmpGetIxneren(DELAYED_REBOOT_OID, 0); //WillRebootInSecs
						int? ikSec = ((int)wriKSec == 0 ? null : (int?)wriKSec);

						//notify if change
						int? lastRead = cdm.LastRebootInSecsReadValue;
						if (lastRead != ikSec)
						{
							cdm.WillRebootInSecs = ikSec; //set wheter reboot is pending - notifies if change
							cdm.IsDelayedRebootPending = ikSec == null ? false : true;
						}

						cdm.LastRebootInSecsReadValue = ikSec;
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

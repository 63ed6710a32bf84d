/*
 * Polls one device for live diagnostics on a timer and pushes each snapshot to its detail control.
 * OnlineDiagnostic owns the DispatcherTimer and the IsRunning flag: Start runs one tick at once
 * and then one per interval, and Stop halts the timer. DeviceDetailOnline's tick starts a
 * background read unless a read for the device is still pending. Read asks the device connection
 * for port, supply, PoE, digital input and output, bus and ring values in one batch and turns them
 * into a DeviceDetailCmdArgs. That result goes back through the UI dispatcher and is shown only
 * while the timer is enabled, so the default view that Stop sets is not overwritten by a late
 * read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using TopologyGraphic.Controls;
using System.Windows.Threading;
using System.ComponentModel;
using IXNEREN.Projects;
using IXNEREN.Simuland4.Devices;
using TopologyGraphic.Events;
using ShareIxneren.Interfaces;
using IXNEREN.Devices;
using System.Threading.Tasks;
using ShareIxneren.Devices;
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Topology
{
	/// <summary>
	/// Live diagnostics for the Cfg_DeviceIxneren shown in one Con_DeviceDetail control.
	/// </summary>
	public class DeviceDetailOnline : OnlineDiagnostic
	{
		/// <summary>
		/// Project device whose Id matches the control's device; every tick reads this one
		/// instance.
		/// </summary>
		private Cfg_DeviceIxneren _device;

		public DeviceDetailOnline(Con_DeviceDetail deviceControl)
			: base(deviceControl)
		{
			// Single throws when the project holds no device with this Id, or more than one, so
			// construction fails rather than polling the wrong device.
			_device = App_Global.CurrentProject.Devices2.OfType<Cfg_DeviceIxneren>().Where(w => w.Id.Equals(Control.Device.Id)).Single();
		}

		public override void Stop()
		{
			base.Stop();
			result.Clear();
			// Stop sends default args straight to the control so the last live values are cleared;
			// PassResult would not pass these on, because the timer is already stopped.
			var args = new DeviceDetailCmdArgs() { Device = _device, Default = true };
			Control.Con_DeviceDetail_Update(args);
			// Pending reads are forgotten so the next Start can launch a read at once; a read
			// still running finishes, but its result is dropped while the timer stays stopped.
			_activeTasks.Clear();
		}

		/// <summary>
		/// Maps each device to its in-flight read; it is used only on the UI thread, by the tick
		/// and the dispatcher-invoked continuation, and it keeps at most one read per device.
		/// </summary>
		private Dictionary<IDevice, Task<DeviceDetailCmdArgs>> _activeTasks = new Dictionary<IDevice, Task<DeviceDetailCmdArgs>>();

		protected override void statusTimer_Tick(object sender, EventArgs e)
		{


			// A task is built on every tick but started only when no read for the device is
			// pending; a tick that finds one leaves its task unstarted, so that task's
			// continuation never runs.
			Task<DeviceDetailCmdArgs> readTask = new Task<DeviceDetailCmdArgs>(() =>
			{
				return Read(_device);
			});

			readTask.ContinueWith(t =>
			{
				// Invoke moves the work to the UI thread, where the control is updated and the map
				// shared with the tick handler is changed.
				App.Current.Dispatcher.Invoke(new Action(() =>
				{
					PassResult(readTask.Result);
					// The entry is removed only if it still is this task, so an entry added for a
					// newer read after Stop cleared the map is kept.
					if (_activeTasks.TryGetValue(_device, out var current) && current == readTask)
						_activeTasks.Remove(_device);
				}));
			});


			// For example, with a 1000 ms interval and a 3 s read, the ticks that fall during the
			// read start nothing, and the first tick after completion starts a fresh read.
			if (!_activeTasks.ContainsKey(_device))
			{
				_activeTasks.Add(_device, readTask);
				readTask.Start();
			}
		}

		private Dictionary<Cfg_DeviceIxneren, DeviceStatus> cacheStatus = new Dictionary<Cfg_DeviceIxneren, DeviceStatus>();

		private readonly int IS_USEMI_POE_BT_FIRMWARE = 26;

		/// <summary>
		/// Failures while reading are reported through ReadingResult instead of being thrown; only
		/// an argument that is not a Cfg_DeviceIxneren throws.
		/// </summary>
		private DeviceDetailCmdArgs Read(object obj)
		{
			// The read runs on a pool thread, so the thread language is set first; the translated
			// EZS state texts built below depend on it.
			C_ShareGlobal.SetThreadLanguage();
			if (obj is Cfg_DeviceIxneren)
			{
				var device = (Cfg_DeviceIxneren)obj;
				var r = new DeviceDetailCmdArgs();
				r.Device = device;
				try
				{
					// Every RWItem that is needed is gathered here so the connection fetches them
					// in one batch before any Value is used.
					var rw = new List<RWItem>();

					var status = device.NewConfig.Status.OfType<IpStatus>().First();
					rw.AddRange(status.Ports.Select(x => x.Link));
					rw.Add(status.Supply.Primary);
					rw.Add(status.Supply.Backup);
					if (status.System.PoeVersion != null) rw.Add(status.System.PoeVersion);
					rw.AddRange(status.ComIO.DIO.ComIOdioInputsStatus.Select(x => x.Mode));
					rw.AddRange(status.ComIO.DIO.ComIOdioInputsStatus.Select(x => x.State));
					rw.AddRange(status.ComIO.DIO.ComIOdioOutputsStatus.Select(x => x.State));
					rw.AddRange(status.ComIO.BUS.ComIObusBusesStatus.Select(x => x.CheckRXState));
					rw.AddRange(status.ComIO.BUS.ComIObusBusesStatus.Select(x => x.CheckTXState));
					rw.AddRange(status.ComIO.EZS.ComIOezsLoopStatus.Select(x => x.State));
					rw.AddRange(status.Ports.OfType<PortPoeStatusItemSwitch>().Select(x => x.Poe));
					rw.AddRange(status.Rings.Select(x => x.ID));
					rw.AddRange(status.Rings.Select(x => x.State));
					rw.AddRange(status.Rings.Select(x => x.Enable));
					// Wait blocks this worker thread, not the UI thread, until the batch read
					// completes.
					device.NewConfig.Connection.ReadAsync(rw).Wait();
					if (rw.Count > 0)
					{
						// The first exception is thrown only when every item failed, which yields
						// RESULT_FAIL; after a partial failure the code goes on, and items left
						// null are skipped below.
						if (rw.All(x => x.Exception != null))
							throw rw[0].Exception;
					}

					// Ports whose link value did not arrive get no entry here.
					foreach (var portStatus in status.Ports.Where(x => x.Link.Value != null))
					{
						var port = new PortStatus();

						port.LinkStatus = ((bool)portStatus.Link.Value) ? LinkStatus.LinkUp : LinkStatus.LinkDown;
						r.PortStatus.Add(portStatus.PortIfName, port);
					}

					// POE LED flashing is supported by firmware whose first version number is 26.
					FwVersion currentFwVersion = status.System.PoeVersion?.Value as FwVersion;

					if (currentFwVersion != null && currentFwVersion.VersionNumerals.Length == 4)
					{
						r.PoeLedFlashingStatus.Mode = PoeLedFlashingMode.uSemiNegative;

						if (currentFwVersion.VersionNumerals[0] == IS_USEMI_POE_BT_FIRMWARE)
						{
							r.PoeLedFlashingStatus.Mode = PoeLedFlashingMode.uSemiPositive;
						}
					}

					foreach (var portStatus in status.Ports.OfType<PortPoeStatusItemSwitch>())
					{
						if (portStatus.Poe.Value != null)
						{
							r.PortStatus[portStatus.PortIfName].PoeStatus = PoeStatus.Unknown;

							switch ((PoeStatusState)portStatus.Poe.Value)
							{
								case PoeStatusState.Ok:
									r.PortStatus[portStatus.PortIfName].PoeStatus = PoeStatus.Up;
									break;
								case PoeStatusState.Fail:
									r.PortStatus[portStatus.PortIfName].PoeStatus = PoeStatus.Fail;
									break;
								default:
									r.PortStatus[portStatus.PortIfName].PoeStatus = PoeStatus.Down;
									break;
							}
						}
					}


					// The entries are keyed "Primary" and "Secondary". A supply whose voltage did
					// not arrive is left out, so the dictionary can be empty.
					r.SupplyStatus = new Dictionary<string, SupplyStatus>();

					if (status.Supply.Primary.Value != null)
					{
						var supply = new SupplyStatus() { Voltage = (decimal)status.Supply.Primary.Value };
						r.SupplyStatus.Add("Primary", supply);
					}

					if (status.Supply.Backup.Value != null)
					{
						var supply = new SupplyStatus() { Voltage = (decimal)status.Supply.Backup.Value };
						r.SupplyStatus.Add("Secondary", supply);
					}

					foreach (var portStatus in status.Ports.OfType<PortNonPoeStatusItemSwitch>())
					{
						// A non-PoE port may have no entry when its link read failed, so one is
						// created here; missing ingress or egress totals show as 0.
						if (!r.PortStatus.ContainsKey(portStatus.PortIfName))
						{
							r.PortStatus.Add(portStatus.PortIfName, new PortStatus());
						}

						var traffic = new TrafficStatus();

						traffic.IngressSpeed = portStatus.IngressTotal.Value != null ? (decimal)portStatus.IngressTotal.Value : 0;
						traffic.EgressSpeed = portStatus.EgressTotal.Value != null ? (decimal)portStatus.EgressTotal.Value : 0;
						r.PortStatus[portStatus.PortIfName].TrafficStatus = traffic;
					}

					foreach (var comIO in status.ComIO.DIO.ComIOdioInputsStatus)
					{
						if (comIO.State.Value != null)
						{
							var auxCom = new InOutStatus() { Name = comIO.Label.Value };
							// Only the Default and Ezs modes are mapped. Any other mode throws,
							// the outer catch takes it, and the whole snapshot becomes
							// RESULT_FAIL.
							switch ((InputModeEnum)comIO.Mode.Value)
							{
								case InputModeEnum.Default:
									auxCom.Type = InOutType.InDigital;
									break;
								case InputModeEnum.Ezs:
									auxCom.Type = InOutType.InAlarm;
									break;
								default:
									throw new NotImplementedException("File: " + new System.Diagnostics.StackTrace(true).GetFrame(0).GetFileName() + "\r\nLine: " + new System.Diagnostics.StackTrace(true).GetFrame(0).GetFileLineNumber().ToString());
							}

							switch (auxCom.Type)
							{
								case InOutType.InDigital:
									switch ((InputStateEnum)comIO.State.Value)
									{
										case InputStateEnum.Enabled:
											auxCom.Value = 1;
											break;
										case InputStateEnum.Disabled:
											auxCom.Value = 0;
											break;
										default:
											auxCom.Value = -1;
											break;
									}
									break;
								case InOutType.InAlarm:
									// The EZS loop status is looked up by the input's label text,
									// and its state is shown as translated text instead of a
									// numeric Value.
									switch ((EzsLoopStateEnum)status.ComIO.EZS.ComIOezsLoopStatus[comIO.Label.Value].State.Value)
									{
										case EzsLoopStateEnum.Sabotage:
											auxCom.ValueString = Translates.Translate.GetConfigPropertyString("InputEzsConfig","SabotageShort");
											break;
										case EzsLoopStateEnum.LowResistor:
											auxCom.ValueString = Translates.Translate.GetConfigPropertyString("InputEzsConfig", "LowResistance");
											break;
										case EzsLoopStateEnum.NormalState:
											auxCom.ValueString = Translates.Translate.GetConfigPropertyString("InputEzsConfig", "NormalState");
											break;
										case EzsLoopStateEnum.HighResistor:
											auxCom.ValueString = Translates.Translate.GetConfigPropertyString("InputEzsConfig", "HighResistance");
											break;
										case EzsLoopStateEnum.Alarm:
											auxCom.ValueString = Translates.Translate.GetConfigPropertyString("InputEzsConfig", "Alarm");
											break;
										case EzsLoopStateEnum.Failure:
											auxCom.ValueString = Translates.Translate.GetConfigPropertyString("InputEzsConfig", "Failure");
											break;
										case EzsLoopStateEnum.Masking:
											auxCom.ValueString = Translates.Translate.GetConfigPropertyString("InputEzsConfig", "Masking");
											break;
										case EzsLoopStateEnum.SabotageGround:
											auxCom.ValueString = Translates.Translate.GetConfigPropertyString("InputEzsConfig", "SabotageGround");
											break;
										case EzsLoopStateEnum.ErrorReading:
										default:
											auxCom.ValueString = Translates.TM_Text.Unknown;
											break;
									}
									break;
							}
							// Entries are keyed by the label key, while Name above carries the
							// label value that is displayed.
							r.InOutStatus.Add(comIO.Label.Key, auxCom);
						}
					}

					foreach (var comIO in status.ComIO.DIO.ComIOdioOutputsStatus)
					{
						if (comIO.State.Value != null)
						{
							var auxCom = new InOutStatus() { Type = InOutType.OutDigital, Name = comIO.Label.Value };
							switch ((OutputStateEnum)comIO.State.Value)
							{
								case OutputStateEnum.Enabled:
									auxCom.Value = 1;
									break;
								case OutputStateEnum.Disabled:
									auxCom.Value = 0;
									break;
								default:
									auxCom.Value = -1;
									break;
							}
							r.InOutStatus.Add(comIO.Label.Key, auxCom);
						}
					}

					foreach (var comIO in status.ComIO.BUS.ComIObusBusesStatus)
					{
						var aux = new BusStatus() { Name = comIO.Label.Key };
						aux.RxActive = (bool)comIO.CheckRXState.Value;
						aux.TxActive = (bool)comIO.CheckTXState.Value;
						r.BusStatus.Add(comIO.Label.Key, aux);
					}

					// Errors while reading rings are swallowed. Rings added before the failing one
					// stay in RingStatus, and the read still reports RESULT_OK.
					try
					{
						foreach (var comBusDevice in status.Rings)
						{
							var ringStatus = new RingStatus((int)comBusDevice.ID.Value);
							ringStatus.RingIdx = comBusDevice.RingIdx;
							if ((bool)comBusDevice.Enable.Value)
							{
								ringStatus.Enabled = true;
								ringStatus.RingState = (RingState)comBusDevice.State.Value;
								// The four master states mark this device as ring master; every
								// other state leaves IsMaster false.
								switch ((RingState)comBusDevice.State.Value)
								{
									case RingState.masterOk:
									case RingState.masterCheck:
									case RingState.masterFail:
									case RingState.masterBackup:
										ringStatus.IsMaster = true;
										break;
									default:
										ringStatus.IsMaster = false;
										break;
								}
							}
							else
							{
								ringStatus.Enabled = false;
							}
							// The indexer is used so that a repeated ring ID replaces the earlier
							// entry instead of throwing.
							r.RingStatus[ringStatus.RingID] = ringStatus;
						}
					}
					catch
					{
					}
					r.ReadingResult = DeviceDetailCmdArgs.RESULT_OK;
				}
				catch (Exception)
				{
					r.ReadingResult = DeviceDetailCmdArgs.RESULT_FAIL;
				}
				return r;
			}
			else
			{
				throw new NotImplementedException("File: " + new System.Diagnostics.StackTrace(true).GetFrame(0).GetFileName() + "\r\nLine: " + new System.Diagnostics.StackTrace(true).GetFrame(0).GetFileLineNumber().ToString());
			}
		}

		private void PassResult(DeviceDetailCmdArgs result)
		{
			// Results that arrive after Stop are dropped here.
			if (_statusTimer.IsEnabled)
			{
				Control.Con_DeviceDetail_Update(result);
			}
		}

		/// <summary>
		/// Typed view of the base control, used for detail updates.
		/// </summary>
		private Con_DeviceDetail Control
		{
			get { return (Con_DeviceDetail)_control; }
		}

	}

	/// <summary>
	/// Timer and running-state base for online diagnostics; subclasses supply the tick work.
	/// </summary>
	public abstract class OnlineDiagnostic : INotifyPropertyChanged
	{
		protected GraphicControl _control;
		private bool _isRunning;

		protected abstract void statusTimer_Tick(object sender, EventArgs e);

		protected DispatcherTimer _statusTimer = new DispatcherTimer();
		protected Queue<DeviceDetailCmdArgs> result = new Queue<DeviceDetailCmdArgs>();


		public OnlineDiagnostic(GraphicControl control)
		{
			_control = control;
			IsRunning = false;
		}

		/// <summary>
		/// The interval is in milliseconds. One tick runs synchronously right away so the first
		/// read does not wait a full interval, and IsRunning is raised after that.
		/// </summary>
		public void Start(double milisecondsTick)
		{
			_statusTimer.Interval = TimeSpan.FromMilliseconds(milisecondsTick);
			_statusTimer.Tick += new EventHandler(statusTimer_Tick);
			_statusTimer.Start();
			statusTimer_Tick(this, new EventArgs());
			IsRunning = true;
		}

		public virtual void Stop()
		{
			_statusTimer.Stop();
			IsRunning = false;
		}

		public GraphicControl Control
		{
			get { return _control; }
			set { _control = value; }
		}

		public bool IsRunning
		{
			get { return _isRunning; }
			// Raises PropertyChanged on every set, even when the value does not change.
			protected set
			{
				_isRunning = value;
				OnPropertyChanged("IsRunning");
			}
		}

		#region INotifyPropertyChanged
		public event PropertyChangedEventHandler PropertyChanged;

		private void OnPropertyChanged(string pn)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(pn));
			}
		}
		#endregion
	}
}

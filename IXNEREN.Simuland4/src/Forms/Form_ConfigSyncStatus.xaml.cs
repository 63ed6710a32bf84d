/*
 * A window that copies the running config to the boot config on a set of devices and shows
 * progress. Loading the form calls Start, which runs ThreadStart on a dedicated thread. That
 * thread adds one row per Cfg_DeviceIxneren through the UI dispatcher, and marks devices not based
 * on SwitchG as OK at once. It then copies the SNMP-capable SwitchG devices in parallel and posts
 * each result row and log entry back to the dispatcher. When the loop ends, IsRunning turns off,
 * which re-enables OK and lets LoggingListView collapse an all-OK log into one summary line.
 */
using Syncfusion.Windows.Shared;
using IXNEREN.Projects;
using IXNEREN.Share;
using ShareIxneren.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using IXNEREN.Translates;

namespace IXNEREN.Simuland4.Forms
{
	/// <summary>
	/// Interaction logic for Form_ConfigSyncStatus.xaml
	/// </summary>
	public partial class Form_ConfigSyncStatus : ChromelessWindow, INotifyPropertyChanged
	{
		#region Fields

		/// <summary>
		/// Created in the constructor and started at most once, guarded by _wasLoaded.
		/// </summary>
		private readonly Thread _syncThread;
		private ObservableCollection<InfoItem> _itemSource = new ObservableCollection<InfoItem>();
		/// <summary>
		/// Set after the first Start so that a later Loaded event does not start the thread a
		/// second time.
		/// </summary>
		private bool _wasLoaded;
		private bool _isRunning;

		#endregion
		#region Properties

		public InfoItem SelectedItem { get; set; }
		public ObservableCollection<LogInfo> LoggingList { get; set; }
		public ObservableCollection<InfoItem> ItemSource
		{
			get => _itemSource;
			set
			{
				_itemSource = value;
				OnPropertyChanged("ItemSource");
			}
		}
		public Cfg_Device[] Devices { get; private set; }

		/// <summary>
		/// The OK button stays disabled for as long as the sync thread runs.
		/// </summary>
		private bool IsRunning
		{
			get => _isRunning;
			set
			{
				_isRunning = value;
				btnOk.IsEnabled = !_isRunning;
			}
		}
		/// <summary>
		/// Example: three log entries all OK and the run finished gives the single summary entry.
		/// Any non-OK entry, or a run still in progress, gives the visible entries instead, as does
		/// an empty log.
		/// </summary>
		public IEnumerable<LogInfo> LoggingListView
		{
			get
			{
				if (LoggingList.Count > 0)
				{
					if (LoggingList.Count(x => x.LogType == LogImageType.OK) == LoggingList.Count && !IsRunning)
						return new[] { new LogInfo(TM_Text.ConfigSync_AllDevicesCopyOK, LogImageType.OK) };
					else
						return LoggingList.Where(x => x.Visible);
				}
				else
					return LoggingList.Where(x => x.Visible);
			}
		}
		#endregion

		#region Constructor
		public Form_ConfigSyncStatus(Cfg_Device[] devices)
		{
			_syncThread = new Thread(ThreadStart)
			{
				Name = $"Running/Boot Sync THREAD"

			};
			LoggingList = new ObservableCollection<LogInfo>();
			// Every log change re-raises LoggingListView, so the filtered or summary view is
			// rebuilt.
			LoggingList.CollectionChanged += LoggingList_CollectionChanged;
			Devices = devices;
			ItemSource = new ObservableCollection<InfoItem>();
			InitializeComponent();
		}
		#endregion
		#region ThreadMethods
		/// <summary>
		/// Called here only from dispatcher callbacks, so the bound collection changes on the UI
		/// thread.
		/// </summary>
		public int AddLog(string text, LogImageType imageType)
		{
			var li = new LogInfo(text, imageType);
			LoggingList.Add(li);

			return LoggingList.IndexOf(li);
		}

		public void Start()
		{
			if (_wasLoaded)
				return;

			IsRunning = true;
			_syncThread.Start();
		}


		private void ThreadStart()
		{
			// Applies the shared thread language setting before this thread builds translated
			// texts.
			C_ShareGlobal.SetThreadLanguage();
			Thread.Sleep(1000);

			// SwitchG devices get a Writing row and are copied below. All other devices are marked
			// OK at once, without any copy.
			foreach (Cfg_DeviceIxneren device in Devices.OfType<Cfg_DeviceIxneren>())
			{
				if (device.BasedProject == DeviceGenerator.E_Projects.SwitchG)
				{
					Application.Current.Dispatcher.Invoke(() =>
					{
						ItemSource.Add(new InfoItem(device) { Msg = TM_Progress.Writing });
					});
				}
				else
				{

					Application.Current.Dispatcher.Invoke(() =>
					{
						ItemSource.Add(new InfoItem(device) { Msg = TM_Text.Ok });
						AddLog($"{TM_Text.Product} {device.Product}, IP: {device.Ip}, {TM_Text.Ok}", LogImageType.OK);
					});
				}

			};

			// Holds the same collection as ItemSource, so the rows found below are the ones the
			// grid shows.
			var infoList = ItemSource;

			// Takes only the SwitchG devices from the rows just added. Those without SNMP support
			// are never copied and keep their Writing message.
			var meteorDevices = infoList.Select(x => x.Device).OfType<Cfg_DeviceIxneren>().Where(device => device.BasedProject == DeviceGenerator.E_Projects.SwitchG).ToList();
			var cToken = new CancellationTokenSource();
			try
			{
				// Each parallel body runs the copy, waits for it, then runs the busy check and
				// waits, so the two steps for one device stay in order while devices run side by
				// side.
				System.Threading.Tasks.Parallel.ForEach(meteorDevices, cfgdeviceIxneren =>
				{
					if (cfgdeviceIxneren.IsSnmpSupported)
					{
						var t = Task.Factory.StartNew(() =>
							cfgdeviceIxneren.CopyRunningConfigToBoot(doConnect: true),
							cToken.Token,
							TaskCreationOptions.AttachedToParent,
							TaskScheduler.Current);

						t.Wait();
						// A false result from the copy skips the busy check and marks the row with
						// the write error.
						if (t.Result)
						{
							var t0 =
								Task.Factory.StartNew(() =>
										cfgdeviceIxneren.BlockCopyRunningToBootIfBusy(doConnect: true),
									cToken.Token,
									TaskCreationOptions.LongRunning | TaskCreationOptions.AttachedToParent,
									TaskScheduler.Current);

							t0.Wait();
							if (t0.Result)
							{
								// Results are posted with BeginInvoke, so the worker does not wait
								// for the UI. The device's row is found by Equals.
								Application.Current.Dispatcher.BeginInvoke(new Action(() =>
								{
									infoList.Single(x => x.Device.Equals(cfgdeviceIxneren)).Msg = TM_Text.ConfigSync_SingleDeviceCopyOK;
									AddLog($"{TM_Text.Product} {cfgdeviceIxneren.Product}, IP: {cfgdeviceIxneren.Ip}, {TM_Text.ConfigSync_SingleDeviceCopyOK}", LogImageType.OK);
									// After a successful copy, the sync state is re-checked with
									// the check interval ignored.
									Task_RunningBootSync.CheckSync(cfgdeviceIxneren, ignoreTimer: true);
								}
								));
							}
							else
							{
								Application.Current.Dispatcher.BeginInvoke(new Action(() =>
								{
									infoList.Single(x => x.Device.Equals(cfgdeviceIxneren)).Msg = TM_Text.ErrorDuringWrite;
									AddLog($"{TM_Text.Product} {cfgdeviceIxneren.Product}, IP: {cfgdeviceIxneren.Ip}, {TM_Text.ErrorDuringWrite}",
										LogImageType.Error);
								}));
							}
						}
						else
						{
							Application.Current.Dispatcher.BeginInvoke(new Action(() =>
							{
								infoList.Single(x => x.Device.Equals(cfgdeviceIxneren)).Msg = TM_Text.ErrorDuringWrite;
								AddLog($"{TM_Text.Product} {cfgdeviceIxneren.Product}, IP: {cfgdeviceIxneren.Ip}, {TM_Text.ErrorDuringWrite}",
									LogImageType.Error);
							}));
						}
					}

				});
			}
			catch (Exception)
			{
			}
			finally
			{
				// Runs synchronously on the UI thread. Clearing IsRunning before refreshing
				// LoggingListView lets the all-OK summary appear.
				Application.Current.Dispatcher.Invoke(() =>
				{
					IsRunning = false;
					OnPropertyChanged("LoggingListView");
				});
			}
		}
		#endregion


		#region Commands

		private void CloseCommandHandler(object sender, ExecutedRoutedEventArgs e)
		{
			Close();
		}
		#endregion




		#region Label Translation

		/// <summary>
		/// Translated label texts for the XAML bindings.
		/// </summary>
		public string Ok => TM_Text.Ok;
		public string Cancel => TM_Text.Cancel;
		public string Ip => TM_Text.Ip;
		public string Product => TM_Text.Product;
		public string Description => TM_Text.Description;
		public string Serial => TM_Text.Serial;
		public string Label_State => TM_Text.State;
		public string Label_Information => Translate.GetConfigString("Information");
		public string Label_Devices => Translate.GetConfigString("Devices");

		#endregion

		#region Notify Property Changed
		public event PropertyChangedEventHandler PropertyChanged;
		private void OnPropertyChanged(string pn)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(pn));
		}

		#endregion

		private void LoggingList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			OnPropertyChanged("LoggingListView");
		}

		#region EventHandlers

		/// <summary>
		/// Start returns early if _wasLoaded is already set, so only the first Loaded event starts
		/// the sync.
		/// </summary>
		private void Form_Loaded(object sender, RoutedEventArgs e)
		{

			Start();
			_wasLoaded = true;
		}

		private void OkButton_Click(object sender, RoutedEventArgs e)
		{
			Close();
		}
		#endregion


	}
}

/*
 * Window for viewing and setting a device's clock over SNMP. The device time is read before the
 * window is shown, and the window closes if that read fails. A one-second DispatcherTimer then
 * advances the displayed device time locally, and also the proposed new time unless the user has
 * focused the time editor. Apply writes the proposed time to the device as text and reads it back.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using IXNEREN.Projects;
using IXNEREN.Share;
using IXNEREN.Share.MessageBox;
using IXNEREN.Translates;

using Syncfusion.Windows.Shared;
using System.Globalization;
using MessageBoxButton = IXNEREN.Share.MessageBox.MessageBoxButton;
using MessageBoxResult = IXNEREN.Share.MessageBox.MessageBoxResult;


namespace IXNEREN.Controls
{
	/// <summary>
	/// Interaction logic for Form_ConfigSetTime.xaml
	/// </summary>
	public partial class Form_ConfigSetTime : ChromelessWindow
	{
		public Form_ConfigSetTime()
		{
			this.InitializeComponent();

			AutoRefreshTime = true;

			// This DispatcherTimer constructor starts the timer immediately, calling
			// RefreshTimeNow every second on the window's dispatcher.
			DispatcherTimer t = new DispatcherTimer(
				new TimeSpan(0, 0, 1),// tick every second
				DispatcherPriority.Normal,
				RefreshTimeNow,
				base.Dispatcher);

            IsEdited = false;
            
		}

		private void RefreshTimeNow(object sender, EventArgs e)
		{
            // The device time is not re-read each tick; one second is added to the last value
            // read.
            x_VM.DevTime = x_VM.DevTime.AddSeconds(1);

			if (AutoRefreshTime)
			{
                if(!IsEdited)
				    x_VM.NewTime = x_VM.NewTime.AddSeconds(1);
			}
		}

		public VM_ConfigSetTime VM { get { return x_VM; } }

		private void ui_Ok_Click(object sender, RoutedEventArgs e)
        {
            // IsClosed is set even when applying fails, because ui_Apply_Click shows its own error
            // and returns normally. The window itself is not closed here.
            ui_Apply_Click(sender, e);
			x_VM.IsClosed = true;
		}

		private void ui_Apply_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				Dev_ConfigAny d = Dev_ConfigAny.NewDevice(VM.Dev);
				d.Connect(false);
			    // The read-back value is parsed with de-DE culture, which accepts this
			    // day.month.year layout.
			    string fittedTime = VM.NewTime.ToString("dd.MM.yyyy HH:mm:ss");
			    d.Con.SnmpSetIxneren("1.8.2.2.0", (object)fittedTime);
			    string devTime = "";
                devTime = (string)d.Con.SnmpGetIxneren("1.8.2.2.0", (object)devTime);
				x_VM.DevTime = DateTime.Parse(devTime, new CultureInfo("de-DE"));
                
                d.Disconnect();
			}
			catch (Exception ex)
			{
				WPFMessageBox.Show(this, TM_Text.ConnectionError, TM_Text.Error, MessageBoxButton.OK, MessageBoxImage.Stop, MessageBoxResult.OK);
				return;
			}
		}

		private void ui_GetComputerTime_Click(object sender, RoutedEventArgs e)
		{
			// Clearing IsEdited lets the proposed time resume ticking from the computer's current
			// time.
			AutoRefreshTime = true;
            IsEdited = false;
            VM.NewTime = DateTime.Now;
		}

		private bool GetDeviceTime(object sender, RoutedEventArgs e)
		{
			try
			{
				Dev_ConfigAny d = Dev_ConfigAny.NewDevice(VM.Dev);
				d.Connect(false);
				string devTime = "";
				devTime = (string)d.Con.SnmpGetIxneren("1.8.2.2.0", (object)devTime);
				d.Disconnect();
				x_VM.DevTime = DateTime.Parse(devTime, new CultureInfo("de-DE"));
			    return true;
			}
			catch (Exception ex)
			{
				WPFMessageBox.Show(this.Owner, TM_Text.ConnectionError, TM_Text.Error, MessageBoxButton.OK, MessageBoxImage.Stop, MessageBoxResult.OK);
				return false;
			}
		}

        public bool AutoRefreshTime { get; set; }

        public bool IsEdited { get; set; }

        /// <summary>
        /// Focusing the editor freezes the proposed time so the timer stops overwriting it; the
        /// computer-time button clears this flag.
        /// </summary>
        private void x_DeviceTime_GotFocus(object sender, RoutedEventArgs e)
        {
            IsEdited = true;
        }

        private void ui_GetDeviceTime_Click(object sender, RoutedEventArgs e)
        {
            GetDeviceTime(sender, e);
        }

        /// <summary>
        /// Reading the device time before the window is shown lets a failed connection close the
        /// window without it being displayed. The process screen is closed on both paths.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            if (!GetDeviceTime(this, new RoutedEventArgs()))
            {
                this.Close();
            }
            else
            {
                base.OnSourceInitialized(e);
            }
            // finish screening
            Form_ProcessScreen.CustomWindowClose();
        }
        }
}

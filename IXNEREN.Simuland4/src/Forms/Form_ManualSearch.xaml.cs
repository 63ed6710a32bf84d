/*
 * A dialog for adding a device by typed IP address. The constructor binds the given
 * `VM_ManualSearch` and focuses the IP box once the window has loaded. The button parses the text
 * and awaits `AddManualIpAsync`. A true result closes the dialog with DialogResult true, and a
 * false result shows a not-reachable error while leaving the dialog open.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using IXNEREN.Share.MessageBox;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Simuland4.Topology;

using Syncfusion.Windows.Shared;
using Syncfusion.Windows.Tools.Controls;
using TopologyGraphic.Controls;
using TopologyGraphic.Core;
using System;
using System.Net;

using MessageBoxButton = IXNEREN.Share.MessageBox.MessageBoxButton;
using IXNEREN.Translates;

namespace IXNEREN.Simuland4.Forms
{
	public partial class Form_ManualSearch : ChromelessWindow
	{
		public Form_ManualSearch(VM_ManualSearch vm)
		{
			InitializeComponent();
			DataContext = vm;

			Loaded += (s, e) =>
			{
				IpBox.Focus();
			};
		}

		private async void Button_Click(object sender, RoutedEventArgs e)
		{
			VM_ManualSearch vm = (VM_ManualSearch)DataContext;

			try
			{
				// `IPAddress.Parse` throws on text that is not an address, which lands in the
				// catch below and shows the invalid-format message.
				IPAddress ip = IPAddress.Parse(IpBox.Text);

				if (await vm.AddManualIpAsync(ip))
				{
					DialogResult = true;
					Close();
				}
				else
				{
					WPFMessageBox.Show(    
						Translates.TM_Text.IPNotReachable ?? "",              
						Translates.TM_Text.Error ?? "",          
						MessageBoxButton.OK,                             
						MessageBoxImage.Error
					);
				}
			}
			catch (Exception)
			{
				WPFMessageBox.Show(
					Translates.TM_Text.InvalidIpFormat ?? "",
					Translates.TM_Text.Error ?? "",
					MessageBoxButton.OK,
					MessageBoxImage.Error
				);
			}
		}
	}
}

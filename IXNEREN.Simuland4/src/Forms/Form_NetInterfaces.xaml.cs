/*
 * Lists the machine's IP interfaces together with every blocked address in `App_Global.NetConfig`,
 * so the user can mark which ones are disabled. OK rebuilds the blocked list from the marked items
 * and saves the configuration. A warning appears when every listed interface is disabled.
 */
using System.Windows;
using System.Windows.Input;

using IXNEREN.Simuland4.Devices;
using IXNEREN.Share.MessageBox;

using Syncfusion.UI.Xaml.Grid;
using Syncfusion.Windows.Shared;

using MessageBoxButton = IXNEREN.Share.MessageBox.MessageBoxButton;

using IXNEREN.Controls.Controls;

using Syncfusion.Windows.Tools.Controls;
using System.Collections.Generic;
using System.Net;
using System.Linq;
using IXNEREN.Translates;

namespace IXNEREN.Simuland4.Forms
{
	public partial class Form_NetInterfaces : ChromelessWindow
	{
		public Form_NetInterfaces()
		{
			InitializeComponent();
			this.GenInterfaces();
		}

		private void GenInterfaces()
		{
			List<IPAddress> ips = EthConnectionUtil.GetIpInterfaces(true);
			// `InterfacesWifi` and `InterfacesDescription` are read by index alongside `ips`.
			// Blocked addresses appended below sit past the end of these arrays.
			bool[] isWlan = EthConnectionUtil.InterfacesWifi;
			string[] description = EthConnectionUtil.InterfacesDescription;

			//lesen der bekannten ganzen blockierten ips
			foreach (IPAddress ip in App_Global.NetConfig.BlockedIps)
			{
				//mann weiß nicht, ob nicht schon bekannt
				if (((from w in ips where w.Equals(ip) select w).Count()) <= 0)
					ips.Add(ip);
			}

			int ni = 0;

			foreach (IPAddress ip in ips)
			{
				VM_NetInterfaces_Item n = new VM_NetInterfaces_Item();
				n.Ip = ip;
				// Example: with two interfaces and arrays of length 2, a third, blocked-only
				// address at index 2 gets just its address as its description.
				if (ni < isWlan.Length && ni < description.Length)
				{
					n.Description = $"{ip.ToString()} [{(isWlan[ni] ? "WiFi - " : "")}{description[ni]}]";
				}
				else
				{
					n.Description = ip.ToString();
				}
				// An item starts disabled when its address is already in the saved blocked list.
				n.IsDisabled = (from w in App_Global.NetConfig.BlockedIps where w.Equals(ip) select w).Count() > 0;
				x_VM.MyList.Add(n);
				ni++;
			}
		}

		#region UI handling

		private void ui_Closed(object sender, System.EventArgs e)
		{

		}
		private void ui_Cancel_Click(object sender, RoutedEventArgs e)
		{
		}

		private void ui_Ok_Click(object sender, RoutedEventArgs e)
		{
			// The saved blocked list is replaced entirely by the items currently marked disabled.
			// Addresses that are unmarked here are therefore unblocked.
			this.x_VM.IsClosed = true;
			List<IPAddress> lst = new List<IPAddress>();
			foreach (VM_NetInterfaces_Item n in x_VM.MyList)
				if (n.IsDisabled)
					lst.Add(n.Ip);
			App_Global.NetConfig.BlockedIps = lst.ToArray();
			App_Global.NetConfigSave();
			// The warning only appears for a non-empty list with no enabled item. The new blocked
			// list has already been saved by then, and the window still closes.
			if (x_VM.MyList.Count() > 0)
				if ((from w in x_VM.MyList where w.IsDisabled == false select w).Count() == 0)
					WPFMessageBox.Show(this, TM_Text.AllInterfacesBlocked, TM_Text.Simuland, MessageBoxButton.OK, MessageBoxImage.Warning);

			this.Close();
		}

		#endregion
	}
}

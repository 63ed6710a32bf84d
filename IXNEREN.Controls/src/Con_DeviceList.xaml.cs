/*
 * Shows devices in a Syncfusion data grid and keeps the grid's selection and the view model's
 * SelectedDevices in step both ways. Context-menu clicks, double clicks and Enter become bubbling
 * routed events that carry the chosen device as their source. The blockSel flag is shared by both
 * selection handlers so a change made by one does not echo back through the other. Opening the
 * context menu first sets item visibility from the selected device's type and virtual state, then
 * rebuilds the tool items from SourceToolItems, and hides the menu when nothing is visible. Copy
 * is replaced by one fixed-width text line per selected row.
 */
namespace IXNEREN.Controls;

using ShareIxneren.Interfaces;
using Syncfusion.Data;
using Syncfusion.UI.Xaml.Grid;
using Syncfusion.UI.Xaml.ScrollAxis;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using IXNEREN.Projects;
using IXNEREN.Share;
using IXNEREN.Translates;

public partial class Con_DeviceList : UserControl, I_FocusMe
{
	/// <summary>
	/// Each event below bubbles up from this control, so a parent can handle it through the
	/// matching CLR event wrapper further down.
	/// </summary>
	public static readonly RoutedEvent RestartDeviceEvent = EventManager.RegisterRoutedEvent("RestartDeviceEvent", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Con_DeviceList));

	public static readonly RoutedEvent OpenDevicePropertiesEvent = EventManager.RegisterRoutedEvent("OpenDevicePropertiesEvent", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Con_DeviceList));

	public static readonly RoutedEvent OpenDeviceSyncEvent = EventManager.RegisterRoutedEvent("OpenDeviceSyncEvent", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Con_DeviceList));

	public static readonly RoutedEvent ChangeFirmwareEvent = EventManager.RegisterRoutedEvent("ChangeFirmware", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Con_DeviceList));

	public static readonly RoutedEvent ChangeDescriptionEvent = EventManager.RegisterRoutedEvent("ChangeDescription", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Con_DeviceList));

	public static readonly RoutedEvent OpenConfigEvent = EventManager.RegisterRoutedEvent("OpenConfigEvent", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Con_DeviceList));

	public static readonly RoutedEvent BackupsHistoryEvent = EventManager.RegisterRoutedEvent("BackupsHistoryEvent", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Con_DeviceList));

	/// <summary>
	/// Reentrancy guard: while it is true, VM_PropertyChanged and x_DataGrid_SelectionChanged both
	/// return at once, so pushing the grid's selection into the VM does not rewrite the grid, and
	/// the reverse.
	/// </summary>
	private bool blockSel;

	public Con_DeviceList()
	{
		InitializeComponent();
		// x_VM comes from the XAML, so the handler can only be attached after InitializeComponent.
		VM.PropertyChanged += VM_PropertyChanged;
	}

	private void VM_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
	{
		if (!e.PropertyName.Equals("SelectedDevices"))
		{
			return;
		}
		if (blockSel)
		{
			return;
		}
		blockSel = true;
		// The previous grid selection is cleared first, so the grid ends up holding only the VM's
		// devices.
		x_DataGrid.SelectedItem = null;
		foreach (Cfg_Device device in VM.SelectedDevices)
		{
			x_DataGrid.SelectedItems.Add(device);
		}
		blockSel = false;
	}

	/// <summary>
	/// Only a virtual Ixneren or Mios device shows the firmware item; any other type, or no
	/// selection, hides it.
	/// </summary>
	private void FixFirmwareVersion()
	{
		bool visible = false;
		if (VM.SelectedDevice is Cfg_DeviceIxneren cfg_DeviceIxneren)
		{
			visible = cfg_DeviceIxneren.IsVirtual;
		}
		else if (VM.SelectedDevice is Cfg_DeviceMios cfg_DeviceMios)
		{
			visible = cfg_DeviceMios.IsVirtual;
		}
		x_FirmwareVersion.Visibility = visible ? Visibility.Visible : Visibility.Collapsed;
	}

	private void FixVirtualDevice()
	{
		bool visible = false;
		if (VM.SelectedDevice != null && VM.SelectedDevice.IsVirtual)
		{
			visible = true;
		}
		x_AssignDevice.Visibility = visible ? Visibility.Visible : Visibility.Collapsed;
	}

	private void FixRestartDevice()
	{
		bool visible = false;
		// A null device fails the pattern, so IsVirtual is read only on an Ixneren device; virtual
		// devices get no restart item.
		if (VM.SelectedDevice is not null and Cfg_DeviceIxneren && !VM.SelectedDevice.IsVirtual)
		{
			visible = true;
		}
		x_RestartDevice.Visibility = visible ? Visibility.Visible : Visibility.Collapsed;
	}

	private void FixBackupsHistory()
	{
		bool isVisible = false;
		// Backup history is offered only for non-virtual Cfg_DeviceIxneren devices other than
		// Cfg_DeviceIxnerenObretoGama, and the cast to IBackupHistory relies on that check.
		if (VM.SelectedDevice != null && VM.SelectedDevice is Cfg_DeviceIxneren && VM.SelectedDevice is not Cfg_DeviceIxnerenObretoGama && !VM.SelectedDevice.IsVirtual)
		{
			isVisible = true;
		}
		x_BackupHistory.Visibility = isVisible ? Visibility.Visible : Visibility.Collapsed;
		if (!isVisible)
		{
			return;
		}
		// The header shows the backup count; with zero backups the item stays visible but is
		// disabled.
		x_BackupHistory.Header = $"{TM_Text.BackupsHistory} ({TM_Text.Backups}: {((IBackupHistory)VM.SelectedDevice).ListBackups.Count()})";
		if (((IBackupHistory)VM.SelectedDevice).ListBackups.Count() == 0)
		{
			x_BackupHistory.IsEnabled = false;
		}
		else
		{
			x_BackupHistory.IsEnabled = true;
		}
	}

	private void FixDescription()
	{
		bool isVisible = false;
		bool isLoaded = false;
		// A Mios device shows Description once it is loaded and never Properties; any other device
		// shows Properties and never Description, so an unloaded Mios shows neither.
		if (VM.SelectedDevice is Cfg_DeviceMios cfg_DeviceMios)
		{
			isVisible = true;
			if (cfg_DeviceMios.IsLoaded)
			{
				isLoaded = true;
			}
		}
		x_Description.Visibility = (isVisible && isLoaded) ? Visibility.Visible : Visibility.Collapsed;
		x_Properties.Visibility = (!isVisible) ? Visibility.Visible : Visibility.Collapsed;
	}

	public VM_DeviceList VM => x_VM;

	private void MenuItemProperties_Click(object sender, RoutedEventArgs e)
	{
		// The menu item's CommandParameter must be the ContextMenu whose PlacementTarget is the
		// grid. The event fires only when exactly one Cfg_Device is selected; zero or several do
		// nothing.
		IEnumerable<Cfg_Device> items = (((sender as MenuItem).CommandParameter as ContextMenu).PlacementTarget as SelDataGrid).SelectedItems.OfType<Cfg_Device>();
		if (items.Count() == 1)
		{
			RaiseEvent(new RoutedEventArgs(OpenDevicePropertiesEvent, items.Single()));
		}
	}

	private void BackupsHistory_Click(object sender, RoutedEventArgs e)
	{
		IEnumerable<Cfg_Device> items = (((sender as MenuItem).CommandParameter as ContextMenu).PlacementTarget as SelDataGrid).SelectedItems.OfType<Cfg_Device>();
		if (items.Count() == 1)
		{
			RaiseEvent(new RoutedEventArgs(BackupsHistoryEvent, items.Single()));
		}
	}

	public event RoutedEventHandler RestartDevice
	{
		add
		{
			AddHandler(RestartDeviceEvent, value);
		}
		remove
		{
			RemoveHandler(RestartDeviceEvent, value);
		}
	}

	public event RoutedEventHandler OpenDeviceProperties
	{
		add
		{
			AddHandler(OpenDevicePropertiesEvent, value);
		}
		remove
		{
			RemoveHandler(OpenDevicePropertiesEvent, value);
		}
	}

	public event RoutedEventHandler OpenDeviceSync
	{
		add
		{
			AddHandler(OpenDeviceSyncEvent, value);
		}
		remove
		{
			RemoveHandler(OpenDeviceSyncEvent, value);
		}
	}

	public event RoutedEventHandler ChangeFirmware
	{
		add
		{
			AddHandler(ChangeFirmwareEvent, value);
		}
		remove
		{
			RemoveHandler(ChangeFirmwareEvent, value);
		}
	}

	public event RoutedEventHandler ChangeDescription
	{
		add
		{
			AddHandler(ChangeDescriptionEvent, value);
		}
		remove
		{
			RemoveHandler(ChangeDescriptionEvent, value);
		}
	}

	public event RoutedEventHandler OpenConfig
	{
		add
		{
			AddHandler(OpenConfigEvent, value);
		}
		remove
		{
			RemoveHandler(OpenConfigEvent, value);
		}
	}

	public event RoutedEventHandler BackupsHistory
	{
		add
		{
			AddHandler(BackupsHistoryEvent, value);
		}
		remove
		{
			RemoveHandler(BackupsHistoryEvent, value);
		}
	}

	private void RestartDevice_Click(object sender, RoutedEventArgs e)
	{
		IEnumerable<Cfg_Device> items = (((sender as MenuItem).CommandParameter as ContextMenu).PlacementTarget as SelDataGrid).SelectedItems.OfType<Cfg_Device>();
		if (items.Count() == 1)
		{
			RaiseEvent(new RoutedEventArgs(RestartDeviceEvent, items.Single()));
		}
	}

	private void MenuItemSync_Click(object sender, RoutedEventArgs e)
	{
		IEnumerable<Cfg_Device> items = (((sender as MenuItem).CommandParameter as ContextMenu).PlacementTarget as SelDataGrid).SelectedItems.OfType<Cfg_Device>();
		if (items.Count() == 1)
		{
			RaiseEvent(new RoutedEventArgs(OpenDeviceSyncEvent, items.Single()));
		}
	}

	private void FirmwareVersion_Click(object sender, RoutedEventArgs e)
	{
		// Ixneren devices are checked first. When exactly one Ixneren is selected, the Mios check
		// is skipped.
		IEnumerable<Cfg_DeviceIxneren> items = (((sender as MenuItem).CommandParameter as ContextMenu).PlacementTarget as SelDataGrid).SelectedItems.OfType<Cfg_DeviceIxneren>();
		// With two Ixneren and one Mios selected, this count is 2, so the code falls through and
		// raises the event for the Mios.
		if (items.Count() == 1)
		{
			RaiseEvent(new RoutedEventArgs(ChangeFirmwareEvent, items.Single()));
			return;
		}
		IEnumerable<Cfg_DeviceMios> cfg_DeviceMios = (((sender as MenuItem).CommandParameter as ContextMenu).PlacementTarget as SelDataGrid).SelectedItems.OfType<Cfg_DeviceMios>();
		if (cfg_DeviceMios.Count() == 1)
		{
			RaiseEvent(new RoutedEventArgs(ChangeFirmwareEvent, cfg_DeviceMios.Single()));
		}
	}

	private void x_DataGrid_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
	{
		if (blockSel)
		{
			return;
		}
		blockSel = true;
		// Grid selection is copied into the VM as an array; the guard stops the VM's change
		// notification from rewriting the grid.
		x_VM.SelectedDevices = x_DataGrid.SelectedItems.OfType<Cfg_Device>().ToArray();
		blockSel = false;
	}

	private void Description_Click(object sender, RoutedEventArgs e)
	{
		IEnumerable<Cfg_DeviceMios> items = (((sender as MenuItem).CommandParameter as ContextMenu).PlacementTarget as SelDataGrid).SelectedItems.OfType<Cfg_DeviceMios>();
		if (items.Count() == 1)
		{
			RaiseEvent(new RoutedEventArgs(ChangeDescriptionEvent, items.Single()));
		}
	}

	private void ContextMenu_Opened(object sender, RoutedEventArgs e)
	{
		// The Fix methods must run before the visibility count below, because they decide which
		// built-in items are visible.
		FixFirmwareVersion();
		FixDescription();
		FixVirtualDevice();
		FixRestartDevice();
		FixBackupsHistory();
		AddTools(x_ContextMenu);
		// When no item is visible, the menu itself is hidden instead of opening empty; the tool
		// separator and tool items count as visible.
		if (x_ContextMenu.Items.Cast<Control>().Where((Control x) => x.Visibility == Visibility.Visible).Count() == 0)
		{
			(sender as UIElement).Visibility = Visibility.Hidden;
		}
		else
		{
			(sender as UIElement).Visibility = Visibility.Visible;
		}
	}

	/// <summary>
	/// Restores the menu's Visibility so a menu hidden on the last opening can show again; the
	/// grid's ContextMenuOpening calls this too.
	/// </summary>
	private void x_ContextMenu_Closed(object sender, RoutedEventArgs e)
	{
		(sender as UIElement).Visibility = Visibility.Visible;
	}

	private void AddTools(ContextMenu contextMenu)
	{
		// Items tagged true were added by an earlier opening; removing them keeps repeated
		// openings from stacking duplicate tools. The ToArray snapshot is needed because the live
		// Items collection is changed inside the loop.
		foreach (Control item in contextMenu.Items.OfType<Control>().ToArray())
		{
			if (item.Tag is bool isMyMenuItem && isMyMenuItem)
			{
				contextMenu.Items.Remove(item);
			}
		}
		if (SourceToolItems == null)
		{
			return;
		}
		// The separator is added only when there is at least one tool, so the default empty list
		// adds nothing.
		if (SourceToolItems != null && SourceToolItems.Any())
		{
			contextMenu.Items.Add(new Separator
			{
				Tag = true
			});
		}
		foreach (KeyValuePair<string, Action<Cfg_Device>> item2 in SourceToolItems)
		{
			MenuItem newMenuItem = AddContextMenuItem(item2.Key, item2.Value);
			newMenuItem.Tag = true;
			contextMenu.Items.Add(newMenuItem);
		}
	}

	private void RunTool(Action<Cfg_Device> action)
	{
		// A non-virtual SelectedDevice alone gets the action, whatever else is selected.
		// Otherwise, when more than one device is selected, each non-null, non-virtual one gets
		// it. Example: a virtual SelectedDevice with three selected devices, one virtual, runs the
		// action twice.
		if (VM.SelectedDevice != null && VM.SelectedDevice != null && !VM.SelectedDevice.IsVirtual)
		{
			action(VM.SelectedDevice);
		}
		else if (VM.SelectedDevices != null && VM.SelectedDevices.Count() > 1)
		{
			Cfg_Device[] selectedDevices = VM.SelectedDevices;
			foreach (Cfg_Device device in selectedDevices)
			{
				if (device != null && !device.IsVirtual)
				{
					action(device);
				}
			}
		}
	}

	private MenuItem AddContextMenuItem(string text, Action<Cfg_Device> action)
	{
		MenuItem menuItem = new MenuItem
		{
			Header = text
		};
		// The closure captures this item's own action, so each tool entry runs its own delegate.
		menuItem.Click += delegate
		{
			RunTool(action);
		};
		return menuItem;
	}

	public IEnumerable<KeyValuePair<string, Action<Cfg_Device>>> SourceToolItems
	{
		get
		{
			return (IEnumerable<KeyValuePair<string, Action<Cfg_Device>>>)GetValue(SourceToolItemsProperty);
		}
		set
		{
			SetValue(SourceToolItemsProperty, value);
		}
	}

	/// <summary>
	/// The default value is one empty list held in the metadata, so every instance that never sets
	/// the property reads the same list.
	/// </summary>
	public static readonly DependencyProperty SourceToolItemsProperty = DependencyProperty.Register("SourceToolItems", typeof(IEnumerable<KeyValuePair<string, Action<Cfg_Device>>>), typeof(Con_DeviceList), new UIPropertyMetadata(new List<KeyValuePair<string, Action<Cfg_Device>>>()));

	private void x_DataGrid_KeyDown(object sender, KeyEventArgs e)
	{
		if (e.Key == Key.Return)
		{
			// Marking Enter as handled stops later handlers from also processing the key.
			e.Handled = true;
			VM.OpenConfig();
		}
	}

	private void KeyBinding_Changed(object sender, EventArgs e)
	{
	}

	private void x_DataGrid_PreviewKeyDown(object sender, KeyEventArgs e)
	{
	}

	private void x_DataGrid_SortColumnsChanged(object sender, GridSortColumnsChangedEventArgs e)
	{
		// Every sort description's direction is written into every comparer that implements
		// ISortDirection, so with several sort columns all comparers end up with the last one's
		// direction. Example: Ascending then Descending leaves them all Descending.
		foreach (System.ComponentModel.SortDescription sortDescriptor in ((System.ComponentModel.ICollectionView)x_DataGrid.View).SortDescriptions)
		{
			foreach (SortComparer item in x_DataGrid.SortComparers)
			{
				if (item.Comparer is ISortDirection)
				{
					(item.Comparer as ISortDirection).SortDirection = sortDescriptor.Direction;
				}
			}
		}
	}

	public void SortFix()
	{
		((System.ComponentModel.ICollectionView)x_DataGrid.View).Refresh();
	}

	public void FocusMe()
	{
		x_DataGrid.Focus();
		// When nothing is selected and the list has items, the first row is selected so keyboard
		// focus has a row to act on.
		if (x_DataGrid.SelectedItems.Count == 0 && x_VM.MyList.Any())
		{
			x_DataGrid.SelectedIndex = 0;
		}
	}

	private void x_DataGrid_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
	{
		// Starting at int.MaxValue means that if the reflection lookup throws, the double click is
		// still treated as landing on a row.
		int rowIndex = int.MaxValue;
		try
		{
			// The grid's non-public VisualContainer property is read by reflection to map the
			// mouse position to a row index; an index of 0 or below is ignored.
			VisualContainer visualContainer = (VisualContainer)x_DataGrid.GetType().GetProperty("VisualContainer", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(x_DataGrid, null);
			rowIndex = visualContainer.PointToCellRowColumnIndex(e.GetPosition(visualContainer), false).RowIndex;
		}
		catch
		{
		}
		if (rowIndex > 0)
		{
			// DeviceOpened is set for any mouse button, but the event fires only for a left double
			// click with exactly one device selected.
			x_VM.DeviceOpened = true;
			IEnumerable<Cfg_Device> items = x_DataGrid.SelectedItems.OfType<Cfg_Device>();
			if (items.Count() == 1 && e.ChangedButton == MouseButton.Left)
			{
				RaiseEvent(new RoutedEventArgs(OpenConfigEvent, items.Single()));
			}
		}
	}

	private void x_DataGrid_ContextMenuOpening(object sender, ContextMenuEventArgs e)
	{
		x_ContextMenu_Closed(x_ContextMenu, new RoutedEventArgs());
	}

	private void x_DataGrid_CopyGridContent(object sender, GridCopyPasteEventArgs e)
	{
		System.Text.StringBuilder builder = new System.Text.StringBuilder();
		if (e.OriginalSender is SfDataGrid dataGrid)
		{
			((List<GridRowInfo>)dataGrid.SelectionController.SelectedRows).Sort((GridRowInfo a, GridRowInfo b) => a.RowIndex - b.RowIndex);
			foreach (GridRowInfo row in dataGrid.SelectionController.SelectedRows)
			{
				if (row.RowData is Cfg_DeviceIxneren cfg_DeviceIxneren)
				{
					// Each field is left-aligned and padded to a fixed width: IP 16, product 38,
					// description 17, serial 16, firmware 15, then SNMP version and a newline.
					// Longer values are not cut off, so they push the later columns to the right.
					builder.AppendFormat("{0,-16}{1,-38}{2,-17}{3,-16}{4,-15}{5}{6}", cfg_DeviceIxneren.IpConn, cfg_DeviceIxneren.Product, cfg_DeviceIxneren.Description, cfg_DeviceIxneren.Serial, cfg_DeviceIxneren.FwVerDeviceString, cfg_DeviceIxneren.SnmpVer, Environment.NewLine);
				}
				else if (row.RowData is Cfg_DeviceMios cfg_DeviceMios)
				{
					// Mios rows take the IP from their connection object and leave the SNMP column
					// empty.
					builder.AppendFormat("{0,-16}{1,-38}{2,-17}{3,-16}{4,-15}{5}{6}", ((Cfg_DeviceIp)cfg_DeviceMios.ConnToDevice).IpConn, cfg_DeviceMios.Product, cfg_DeviceMios.Description, cfg_DeviceMios.Serial, cfg_DeviceMios.FwVerDeviceString, string.Empty, Environment.NewLine);
				}
				else if (row.RowData is Cfg_DeviceIp cfg_DeviceIp)
				{
					// Plain IP devices fill only the IP, product and description columns.
					builder.AppendFormat("{0,-16}{1,-38}{2,-17}{3,-16}{4,-15}{5}{6}", cfg_DeviceIp.IpConn, cfg_DeviceIp.Product, cfg_DeviceIp.Description, string.Empty, string.Empty, string.Empty, Environment.NewLine);
				}
				else
				{
					builder.AppendLine("### !!! UNSUPPORTED DEVICE !!! ###");
				}
			}
			// The clipboard text is replaced, and marking the event handled suppresses the grid's
			// default copy.
			Clipboard.SetText(builder.ToString());
			e.Handled = true;
		}
	}
}

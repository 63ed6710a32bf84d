/*
 * Builds the WPF context menus and double-click handlers for diagram nodes, choosing the items by
 * DiagramContextMenuType. Every handler finds the clicked Node, either through the menu's
 * PlacementTarget or through the sender for double-clicks, and reads the Cfg_Block stored in its
 * Tag, so nodes must carry that Tag before a menu is used. Most clicks become a
 * BlockClickEventArgs raised on Model.Instance, while the neighbor and new-device items open
 * dialogs and the change-icon submenu writes into Model.Instance.UserImages. Loaded handlers
 * attached by AddContextMenu hide or relabel items just before a menu appears. Several handler
 * names have two overloads, one for menu clicks and one for mouse double-clicks, and the delegate
 * type decides which is used.
 */
using IXNEREN.Share;
using IXNEREN.Translates;
using ShareIxneren;
using ShareIxneren.Devices;
using ShareIxneren.Interfaces;
using Syncfusion.Windows.Diagram;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TopologyGraphic.Controls;
using TopologyGraphic.Forms;
using TopologyGraphic.Global;
using TopologyGraphic.Images;

namespace TopologyGraphic.Utility;

internal static class DiagramContextMenu
{
	/// <summary>
	/// Choices of the change-icon submenu; each member's name is stored in a MenuItem's Uid and
	/// parsed back in ChangeIcon_Click. User is declared but no submenu item uses it.
	/// </summary>
	private enum PredefinedIcons
	{
		CameraStatic,
		Router,
		User,
		PC,
		Switch,
		OBRETO,
		Network,
		Recorder,
		Server,
		CameraPtz
	}

	/// <summary>
	/// Maps an icon choice to the device ProductType it stands for: OBRETO gives Monitor, CameraPtz
	/// gives CameraDome, and User and Network fall through to Unknown, which ChangeIcon_Click
	/// treats as an image-path icon rather than a type override.
	/// </summary>
	private static ProductType ProductType(this PredefinedIcons value)
	{
		return value switch
		{
			PredefinedIcons.CameraStatic => ShareIxneren.Devices.ProductType.CameraStatic, 
			PredefinedIcons.Router => ShareIxneren.Devices.ProductType.Router, 
			PredefinedIcons.PC => ShareIxneren.Devices.ProductType.PC, 
			PredefinedIcons.Switch => ShareIxneren.Devices.ProductType.Switch, 
			PredefinedIcons.OBRETO => ShareIxneren.Devices.ProductType.Monitor, 
			PredefinedIcons.Recorder => ShareIxneren.Devices.ProductType.Recorder, 
			PredefinedIcons.Server => ShareIxneren.Devices.ProductType.Server, 
			PredefinedIcons.CameraPtz => ShareIxneren.Devices.ProductType.CameraDome, 
			_ => ShareIxneren.Devices.ProductType.Unknown, 
		};
	}

	/// <summary>
	/// Builds a new menu on each call, so any Loaded handler attached here belongs to that menu
	/// alone. Types without a case, such as CategoryOthers and FrontpanelMios, get an empty menu.
	/// In each menu that has a bold item, that item uses the same handler name AddDoubleClickMethod
	/// maps for the type; for example, TopologyTemp bolds GoToInterlayer with ShowTemp_Click, and
	/// its double-click is ShowTemp_Click. DevicePortDetail has a bold item but no double-click
	/// entry.
	/// </summary>
	public static ContextMenu AddContextMenu(this DiagramContextMenuType type)
	{
		ContextMenu contextMenu = new ContextMenu();
		switch (type)
		{
		case DiagramContextMenuType.CategoryRing:
		case DiagramContextMenuType.CategoryRstp:
			contextMenu.Items.Add(AddContextMenuItem(TM_Text.GoToTopology, ShowTopology_Click, bold: true));
			contextMenu.Items.Add(AddContextMenuItem(TM_Text.Rename, RenameTopology_Click));
			break;
		case DiagramContextMenuType.DeviceDetail:
			contextMenu.Items.Add(AddContextMenuItem(TM_Text.GoToMios, DeviceDetail_Click, bold: true));
			contextMenu.Items.Add(AddContextMenuItem(TM_Text.GoToConfiguration, Configure_Click));
			contextMenu.Items.Add(AddContextMenuItem(TM_Text.GoToStatus, Status_Click));
			contextMenu.Items.Add(AddContextMenuItem(TM_Text.RestartDevice, Restart_Click));
			contextMenu.Items.Add(AddContextMenuItem(TM_Text.Properties, Properties_Click));
			// menu_DeviceDetailLoaded rewrites Items[0], so GoToMios must stay the first item
			// added in this case.
			contextMenu.Loaded += menu_DeviceDetailLoaded;
			break;
		case DiagramContextMenuType.DeviceMiosDetail:
			contextMenu.Items.Add(AddContextMenuItem(TM_Text.GoToConfiguration, Configure_Click, bold: true));
			contextMenu.Items.Add(AddContextMenuItem(TM_Text.GoToStatus, Status_Click));
			contextMenu.Items.Add(AddContextMenuItem(TM_Text.RestartDevice, Restart_Click));
			break;
		case DiagramContextMenuType.DeviceNeighborDetailBase:
			AddChangeIconMenu(contextMenu);
			contextMenu.Items.Add(AddContextMenuItem(TM_Text.Properties, Properties_Click));
			break;
		case DiagramContextMenuType.DeviceNeighborDetailIxneren:
			contextMenu.Items.Add(AddContextMenuItem(TM_Text.GoToDetail, DeviceDetail_Click, bold: true));
			contextMenu.Items.Add(AddContextMenuItem(TM_Text.GoToConfiguration, Configure_Click));
			contextMenu.Items.Add(AddContextMenuItem(TM_Text.RestartDevice, Restart_Click));
			contextMenu.Items.Add(AddContextMenuItem(TM_Text.Properties, Properties_Click));
			break;
		case DiagramContextMenuType.DevicePortDetail:
			contextMenu.Items.Add(AddContextMenuItem(TM_Text.NewDevice, AddNewDevice_Click, bold: true));
			contextMenu.Items.Add(AddContextMenuItem(TM_Text.AddNeighborDevice, AddNeighborDevice_Click));
			break;
		case DiagramContextMenuType.CategoryFrontpanel:
		case DiagramContextMenuType.TopologyFrontpanel:
			contextMenu.Items.Add(AddContextMenuItem(TM_Text.GoToDetail, DeviceDetail_Click, bold: true));
			contextMenu.Items.Add(AddContextMenuItem(TM_Text.GoToConfiguration, Configure_Click));
			contextMenu.Items.Add(AddContextMenuItem(TM_Text.GoToStatus, Status_Click));
			contextMenu.Items.Add(AddContextMenuItem(TM_Text.RestartDevice, Restart_Click));
			AddChangeIconMenu(contextMenu);
			contextMenu.Items.Add(AddContextMenuItem(TM_Text.Properties, Properties_Click));
			// menu_XFrontpanelLoaded matches items by header text, so the ChangeIcon and
			// Properties headers must stay the TM_Text strings used here.
			contextMenu.Loaded += menu_XFrontpanelLoaded;
			break;
		case DiagramContextMenuType.TopologyTemp:
			contextMenu.Items.Add(AddContextMenuItem(TM_Text.GoToInterlayer, ShowTemp_Click, bold: true));
			contextMenu.Items.Add(AddContextMenuItem(TM_Text.GoToDetail, DeviceDetail_Click));
			contextMenu.Items.Add(AddContextMenuItem(TM_Text.GoToConfiguration, Configure_Click));
			contextMenu.Items.Add(AddContextMenuItem(TM_Text.GoToStatus, Status_Click));
			contextMenu.Items.Add(AddContextMenuItem(TM_Text.RestartDevice, Restart_Click));
			contextMenu.Items.Add(AddContextMenuItem(TM_Text.Properties, Properties_Click));
			contextMenu.Items.Add(AddContextMenuItem(TM_Text.Rename, RenameTopology_Click));
			break;
		}
		return contextMenu;
	}

	/// <summary>
	/// Adds a Change Icon parent item whose children carry a PredefinedIcons name in Uid. Because
	/// the children sit inside this MenuItem, ChangeIcon_Click has to climb two Parent levels to
	/// reach the ContextMenu.
	/// </summary>
	private static void AddChangeIconMenu(ContextMenu menu)
	{
		MenuItem menuItem = new MenuItem
		{
			Header = TM_Text.ChangeIcon
		};
		menuItem.Items.Add(AddContextMenuItem(TM_Text.CameraStatic, ChangeIcon_Click, PredefinedIcons.CameraStatic));
		menuItem.Items.Add(AddContextMenuItem(TM_Text.CameraDome, ChangeIcon_Click, PredefinedIcons.CameraPtz));
		menuItem.Items.Add(AddContextMenuItem(TM_Text.Recorder, ChangeIcon_Click, PredefinedIcons.Recorder));
		menuItem.Items.Add(AddContextMenuItem(TM_Text.Server, ChangeIcon_Click, PredefinedIcons.Server));
		menuItem.Items.Add(AddContextMenuItem(TM_Text.Computer, ChangeIcon_Click, PredefinedIcons.PC));
		menuItem.Items.Add(AddContextMenuItem(TM_Text.Switch, ChangeIcon_Click, PredefinedIcons.Switch));
		menuItem.Items.Add(AddContextMenuItem(TM_Text.Router, ChangeIcon_Click, PredefinedIcons.Router));
		menuItem.Items.Add(AddContextMenuItem(TM_Text.Network, ChangeIcon_Click, PredefinedIcons.Network));
		menuItem.Items.Add(AddContextMenuItem(TM_Text.OBRETO, ChangeIcon_Click, PredefinedIcons.OBRETO));
		menu.Items.Add(menuItem);
	}

	/// <summary>
	/// Runs as a frontpanel menu loads. Tag must be null or a Cfg_BlockDev, or the cast throws; a
	/// null block or device leaves every item visible. For a Switch, only the Change Icon submenu
	/// is collapsed. For any other product type, everything except Properties and Change Icon is
	/// collapsed, so a Router node shows just those two.
	/// </summary>
	private static void menu_XFrontpanelLoaded(object sender, RoutedEventArgs e)
	{
		ContextMenu menu = sender as ContextMenu;
		if ((sender as ContextMenu).PlacementTarget.GetType() != typeof(Node))
		{
			throw new NotSupportedException();
		}
		Cfg_BlockDev cfg_BlockDev = (Cfg_BlockDev)(menu.PlacementTarget as Node).Tag;
		if (cfg_BlockDev?.Device == null)
		{
			return;
		}
		ProductType productType = cfg_BlockDev.Device.ProductType;
		if (productType == ShareIxneren.Devices.ProductType.Switch)
		{
			using IEnumerator<MenuItem> enumerator = ((IEnumerable)(sender as ContextMenu).Items).OfType<MenuItem>().Where((MenuItem x) => x.Header.Equals(TM_Text.ChangeIcon)).GetEnumerator();
			while (enumerator.MoveNext())
			{
				enumerator.Current.Visibility = Visibility.Collapsed;
			}
			return;
		}
		using IEnumerator<MenuItem> enumerator2 = ((IEnumerable)(sender as ContextMenu).Items).OfType<MenuItem>().Where((MenuItem x) => !x.Header.Equals(TM_Text.Properties) && !x.Header.Equals(TM_Text.ChangeIcon)).GetEnumerator();
		while (enumerator2.MoveNext())
		{
			enumerator2.Current.Visibility = Visibility.Collapsed;
		}
	}

	/// <summary>
	/// Rewrites Items[0] each time the DeviceDetail menu loads: it is enabled and given a slave
	/// count when the block has a topology, and disabled otherwise.
	/// </summary>
	private static void menu_DeviceDetailLoaded(object sender, RoutedEventArgs e)
	{
		ContextMenu contextMenu = sender as ContextMenu;
		if ((sender as ContextMenu).PlacementTarget.GetType() != typeof(Node))
		{
			throw new NotSupportedException();
		}
		Cfg_BlockDev cfg_BlockDev = (Cfg_BlockDev)(contextMenu.PlacementTarget as Node).Tag;
		if (cfg_BlockDev?.Topology != null)
		{
			((sender as ContextMenu).Items[0] as MenuItem).IsEnabled = true;
			// Counts the slave blocks in the topology. For example, 3 slaves gives the header "(3
			// IPSENs)" and 1 gives "(1 ZALTANOR)". A topology with 0 slaves still gets an enabled
			// item with the singular form.
			int num = ((IEnumerable)cfg_BlockDev.Topology.Blocks).OfType<Cfg_BlockDevSlave>().Count();
			((sender as ContextMenu).Items[0] as MenuItem).Header = TM_Text.GoToMios + " (" + num + ((num > 1) ? " IPSENs)" : " ZALTANOR)");
		}
		else
		{
			((sender as ContextMenu).Items[0] as MenuItem).IsEnabled = false;
			((sender as ContextMenu).Items[0] as MenuItem).Header = TM_Text.GoToMios + " (0 ZALTANOR)";
		}
	}

	/// <summary>
	/// Returns the double-click handler for a type. The method groups resolve to the
	/// MouseButtonEventArgs overloads further down, not the menu ones, so a double-click on a
	/// CategoryFrontpanel node opens the detail only for Switch devices. DevicePortDetail and any
	/// unlisted type throw ArgumentException, so callers must not ask for a handler for them.
	/// </summary>
	public static MouseButtonEventHandler AddDoubleClickMethod(this DiagramContextMenuType type)
	{
		return type switch
		{
			DiagramContextMenuType.CategoryFrontpanel => DeviceDetail_Click, 
			DiagramContextMenuType.TopologyFrontpanel => DeviceDetail_Click, 
			DiagramContextMenuType.CategoryRing => ShowTopology_Click, 
			DiagramContextMenuType.CategoryOthers => ShowTopology_Click, 
			DiagramContextMenuType.CategoryRstp => ShowTopology_Click, 
			DiagramContextMenuType.DeviceMiosDetail => Configure_Click, 
			DiagramContextMenuType.DeviceDetail => DeviceDetail_Click, 
			DiagramContextMenuType.DeviceNeighborDetailBase => DeviceDetail_Click, 
			DiagramContextMenuType.DeviceNeighborDetailIxneren => DeviceDetail_Click, 
			DiagramContextMenuType.TopologyTemp => ShowTemp_Click, 
			DiagramContextMenuType.FrontpanelMios => DeviceDetail_Click, 
			_ => throw new ArgumentException("Nespravny typ kontextove nabidky."), 
		};
	}

	/// <summary>
	/// Opens NewNeighbor modally, owned by the Window above the node's Con_DeviceDetail. Only the
	/// node's Label is used, to name the node the neighbor is attached to; its Tag is not read.
	/// </summary>
	private static void AddNeighborDevice_Click(object sender, RoutedEventArgs e)
	{
		ContextMenu contextMenu = ((sender as MenuItem).Parent as ContextMenu);
		if (contextMenu.PlacementTarget.GetType() != typeof(Node))
		{
			throw new NotSupportedException();
		}
		Node node = (Node)contextMenu.PlacementTarget;
		Con_DeviceDetail conDeviceDetail = ((DependencyObject)contextMenu.PlacementTarget).FindAncestor<Con_DeviceDetail>();
		NewNeighbor newNeighbor = new NewNeighbor();
		((Window)newNeighbor).Owner = conDeviceDetail.FindAncestor<Window>();
		((Window)newNeighbor).ShowDialog();
		// DialogResult is nullable, so closing the dialog without setting it counts as a cancel. A
		// device must also be selected; SelectedPort is passed along with it.
		if (((Window)newNeighbor).DialogResult.HasValue && ((Window)newNeighbor).DialogResult.Value && newNeighbor.VM.SelectedDevice != null)
		{
			conDeviceDetail.AddNeighborDevice(node.Label, newNeighbor.VM.SelectedDevice, newNeighbor.VM.SelectedPort);
		}
	}

	/// <summary>
	/// Opens the add-device window returned by Properties.Settings.Default.GetWndAddDeviceCallback
	/// and then checks its LastAddedDevice. Null means nothing was added. An IDeviceIP is attached
	/// to this node with an empty port string. Any other device shows the OnlyIp message and is
	/// passed to GetRemoveDeviceCallback.
	/// </summary>
	private static void AddNewDevice_Click(object sender, RoutedEventArgs e)
	{
		ContextMenu contextMenu = ((sender as MenuItem).Parent as ContextMenu);
		if (contextMenu.PlacementTarget.GetType() != typeof(Node))
		{
			throw new NotSupportedException();
		}
		Node node = (Node)contextMenu.PlacementTarget;
		Con_DeviceDetail conDeviceDetail = ((DependencyObject)contextMenu.PlacementTarget).FindAncestor<Con_DeviceDetail>();
		Model.Instance.Devices.ToArray();
		INewDeviceWindow newDeviceWindow = Properties.Settings.Default.GetWndAddDeviceCallback();
		newDeviceWindow.Owner = conDeviceDetail.FindAncestor<Window>();
		newDeviceWindow.ShowDialog();
		if (newDeviceWindow.LastAddedDevice == null)
		{
			return;
		}
		if (newDeviceWindow.LastAddedDevice is IDeviceIP)
		{
			conDeviceDetail.AddNeighborDevice(node.Label, newDeviceWindow.LastAddedDevice, "");
			return;
		}
		global::IXNEREN.Share.MessageBox.WPFMessageBox.Show(newDeviceWindow.Owner, TM_Text.OnlyIp, TM_Text.Simuland, global::IXNEREN.Share.MessageBox.MessageBoxButton.OK, MessageBoxImage.Hand, global::IXNEREN.Share.MessageBox.MessageBoxResult.OK);
		Properties.Settings.Default.GetRemoveDeviceCallback(newDeviceWindow.LastAddedDevice);
	}

	/// <summary>
	/// Stores the enum member's name in Uid. ChangeIcon_Click reads it back with Enum.Parse, so the
	/// value passed must be a PredefinedIcons member.
	/// </summary>
	private static MenuItem AddContextMenuItem(string text, RoutedEventHandler methodClick, Enum index)
	{
		MenuItem menuItem = AddContextMenuItem(text, methodClick);
		menuItem.Uid = index.ToString();
		return menuItem;
	}

	/// <summary>
	/// Selected by the named bold argument; the item is set bold to mark the menu's default action.
	/// </summary>
	private static MenuItem AddContextMenuItem(string text, RoutedEventHandler methodClick, bool bold)
	{
		MenuItem menuItem = AddContextMenuItem(text, methodClick);
		menuItem.FontWeight = FontWeights.Bold;
		return menuItem;
	}

	/// <summary>
	/// Base builder for all items; a null handler leaves the item without a Click subscription.
	/// </summary>
	private static MenuItem AddContextMenuItem(string text, RoutedEventHandler methodClick)
	{
		MenuItem menuItem = new MenuItem();
		menuItem.Header = text;
		if (methodClick != null)
		{
			menuItem.Click += methodClick;
		}
		return menuItem;
	}

	/// <summary>
	/// Menu version of opening the detail. A null Tag throws. A block whose Topology is a
	/// Cfg_TopologyTemp is given the device's front topology from Model.Instance instead of the
	/// temporary one. A null Device throws only after that lookup, and a null topology skips the
	/// event without an error.
	/// </summary>
	private static void DeviceDetail_Click(object sender, RoutedEventArgs e)
	{
		ContextMenu contextMenu = ((sender as MenuItem).Parent as ContextMenu);
		if (contextMenu.PlacementTarget.GetType() != typeof(Node))
		{
			throw new NotSupportedException();
		}
		Cfg_BlockDev cfg_BlockDev = (Cfg_BlockDev)(contextMenu.PlacementTarget as Node).Tag;
		if (cfg_BlockDev != null)
		{
			BlockClickEventArgs blockClickEventArgs = new BlockClickEventArgs();
			blockClickEventArgs.Action = DiagramContextMenuAction.OpenDetail;
			blockClickEventArgs.Device = ((cfg_BlockDev != null) ? cfg_BlockDev.Device : null);
			if (cfg_BlockDev.Topology is Cfg_TopologyTemp)
			{
				blockClickEventArgs.Topology = Model.Instance.GetFrontTopology(blockClickEventArgs.Device);
			}
			else
			{
				blockClickEventArgs.Topology = cfg_BlockDev.Topology;
			}
			if (blockClickEventArgs.Device == null)
			{
				throw new ArgumentNullException("Cfg_BlockDevMini nema definovane Device");
			}
			if (blockClickEventArgs.Topology != null)
			{
				Model.Instance.OnBlockDoubleClick(cfg_BlockDev, blockClickEventArgs);
			}
		}
		else
		{
			throw new Exception("Neplatny odkaz pro Device detail");
		}
	}

	private static void ShowInTopology_Click(object sender, RoutedEventArgs e)
	{
		if (((sender as MenuItem).Parent as ContextMenu).PlacementTarget.GetType() != typeof(Node))
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Raises OpenTopology with the block's own topology, which is sent even if null. Tag must be
	/// null or a Cfg_Block; a null Tag does nothing.
	/// </summary>
	private static void ShowTopology_Click(object sender, RoutedEventArgs e)
	{
		ContextMenu contextMenu = ((sender as MenuItem).Parent as ContextMenu);
		if (contextMenu.PlacementTarget.GetType() != typeof(Node))
		{
			throw new NotSupportedException();
		}
		Cfg_Block cfg_Block = (Cfg_Block)(contextMenu.PlacementTarget as Node).Tag;
		if (cfg_Block != null)
		{
			BlockClickEventArgs blockClickEventArgs = new BlockClickEventArgs();
			blockClickEventArgs.Action = DiagramContextMenuAction.OpenTopology;
			blockClickEventArgs.Topology = cfg_Block.Topology;
			Model.Instance.OnBlockDoubleClick(cfg_Block, blockClickEventArgs);
		}
	}

	/// <summary>
	/// Raises LoadConfiguration through OnBlockConfigureClick. Unlike DeviceDetail_Click, a null
	/// Device is passed on without a check.
	/// </summary>
	private static void Configure_Click(object sender, RoutedEventArgs e)
	{
		ContextMenu contextMenu = ((sender as MenuItem).Parent as ContextMenu);
		if (contextMenu.PlacementTarget.GetType() != typeof(Node))
		{
			throw new NotSupportedException();
		}
		Cfg_BlockDev cfg_BlockDev = (Cfg_BlockDev)(contextMenu.PlacementTarget as Node).Tag;
		if (cfg_BlockDev != null)
		{
			BlockClickEventArgs blockClickEventArgs = new BlockClickEventArgs();
			blockClickEventArgs.Action = DiagramContextMenuAction.LoadConfiguration;
			blockClickEventArgs.Device = cfg_BlockDev.Device;
			Model.Instance.OnBlockConfigureClick(cfg_BlockDev, blockClickEventArgs);
		}
	}

	/// <summary>
	/// Follows the same pattern as Configure_Click but raises LoadStatus through
	/// OnBlockStatusClick.
	/// </summary>
	private static void Status_Click(object sender, RoutedEventArgs e)
	{
		ContextMenu contextMenu = ((sender as MenuItem).Parent as ContextMenu);
		if (contextMenu.PlacementTarget.GetType() != typeof(Node))
		{
			throw new NotSupportedException();
		}
		Cfg_BlockDev cfg_BlockDev = (Cfg_BlockDev)(contextMenu.PlacementTarget as Node).Tag;
		if (cfg_BlockDev != null)
		{
			BlockClickEventArgs blockClickEventArgs = new BlockClickEventArgs();
			blockClickEventArgs.Action = DiagramContextMenuAction.LoadStatus;
			blockClickEventArgs.Device = cfg_BlockDev.Device;
			Model.Instance.OnBlockStatusClick(cfg_BlockDev, blockClickEventArgs);
		}
	}

	/// <summary>
	/// Tag must be null or a Cfg_Block. Only Cfg_BlockDev blocks raise the restart event; other
	/// block types do nothing.
	/// </summary>
	private static void Restart_Click(object sender, RoutedEventArgs e)
	{
		ContextMenu contextMenu = ((sender as MenuItem).Parent as ContextMenu);
		if (contextMenu.PlacementTarget.GetType() != typeof(Node))
		{
			throw new NotSupportedException();
		}
		Cfg_Block cfg_Block = (Cfg_Block)(contextMenu.PlacementTarget as Node).Tag;
		if (cfg_Block != null && cfg_Block is Cfg_BlockDev)
		{
			BlockClickEventArgs blockClickEventArgs = new BlockClickEventArgs();
			blockClickEventArgs.Action = DiagramContextMenuAction.RestartDevice;
			blockClickEventArgs.Device = (cfg_Block as Cfg_BlockDev).Device;
			Model.Instance.OnBlockDeviceRestartClick(cfg_Block, blockClickEventArgs);
		}
	}

	/// <summary>
	/// Uses the same block filter as Restart_Click and raises the event through
	/// OnBlockPropertiesClick.
	/// </summary>
	private static void Properties_Click(object sender, RoutedEventArgs e)
	{
		ContextMenu contextMenu = ((sender as MenuItem).Parent as ContextMenu);
		if (contextMenu.PlacementTarget.GetType() != typeof(Node))
		{
			throw new NotSupportedException();
		}
		Cfg_Block cfg_Block = (Cfg_Block)(contextMenu.PlacementTarget as Node).Tag;
		if (cfg_Block != null && cfg_Block is Cfg_BlockDev)
		{
			BlockClickEventArgs blockClickEventArgs = new BlockClickEventArgs();
			blockClickEventArgs.Action = DiagramContextMenuAction.LoadStatus;
			blockClickEventArgs.Device = (cfg_Block as Cfg_BlockDev).Device;
			Model.Instance.OnBlockPropertiesClick(cfg_Block, blockClickEventArgs);
		}
	}

	/// <summary>
	/// The ContextMenu is two Parent levels up because icon items sit in the Change Icon submenu.
	/// The chosen icon is parsed from the item's Uid.
	/// </summary>
	private static void ChangeIcon_Click(object sender, RoutedEventArgs e)
	{
		ContextMenu contextMenu = (((sender as MenuItem).Parent as MenuItem).Parent as ContextMenu);
		if (contextMenu.PlacementTarget.GetType() != typeof(Node))
		{
			throw new NotSupportedException();
		}
		if (sender is MenuItem)
		{
			PredefinedIcons predefinedIcons = (PredefinedIcons)Enum.Parse(typeof(PredefinedIcons), (sender as MenuItem).Uid);
			_ = (contextMenu.PlacementTarget as Node).Content;
			IDeviceIP deviceIP = null;
			try
			{
				// deviceIP stays null when the Tag is not a Cfg_BlockDev or its Device is not an
				// IDeviceIP, and in that case nothing is changed.
				deviceIP = (IDeviceIP)((contextMenu.PlacementTarget as Node).Tag as Cfg_BlockDev).Device;
			}
			catch (Exception)
			{
			}
			// The path is used only when the choice maps to Unknown. Of the submenu choices, only
			// Network does, giving the cloud image.
			string imagePath = predefinedIcons switch
			{
				PredefinedIcons.Switch => "pack://application:,,,/TopologyGraphic;component/Images/Png/switch.png", 
				PredefinedIcons.CameraStatic => "pack://application:,,,/TopologyGraphic;component/Images/Png/kam.png", 
				PredefinedIcons.CameraPtz => "pack://application:,,,/TopologyGraphic;component/Images/Png/dome.png", 
				PredefinedIcons.Router => "pack://application:,,,/TopologyGraphic;component/Images/Png/router.png", 
				PredefinedIcons.Recorder => "pack://application:,,,/TopologyGraphic;component/Images/Png/recorder.png", 
				PredefinedIcons.Server => "pack://application:,,,/TopologyGraphic;component/Images/Png/server.png", 
				PredefinedIcons.PC => "pack://application:,,,/TopologyGraphic;component/Images/Png/client.png", 
				PredefinedIcons.OBRETO => "pack://application:,,,/TopologyGraphic;component/Images/Png/OBRETO.png", 
				PredefinedIcons.Network => "pack://application:,,,/TopologyGraphic;component/Images/Png/cloud.png", 
				_ => "pack://application:,,,/TopologyGraphic;component/Images/Png/unknown.png", 
			};
			if (deviceIP != null)
			{
				// Choices that map to a type store an OverrideType instead of an image. Picking
				// the device's own type removes any entry: choosing Router for a Router device
				// clears an earlier Server override, while choosing Server for that Router stores
				// OverrideType Server.
				if (predefinedIcons.ProductType() != ShareIxneren.Devices.ProductType.Unknown)
				{
					if (((ShareIxneren.Interfaces.IDevice)deviceIP).ProductType == predefinedIcons.ProductType())
					{
						if (Model.Instance.UserImages.ContainsKey((ShareIxneren.Interfaces.IDevice)deviceIP))
						{
							Model.Instance.UserImages.Remove((ShareIxneren.Interfaces.IDevice)deviceIP);
						}
					}
					else
					{
						Model.Instance.UserImages[(ShareIxneren.Interfaces.IDevice)deviceIP] = new ImageItem
						{
							OverrideType = predefinedIcons.ProductType()
						};
					}
				}
				else
				{
					// The Network choice replaces the entry with an ImageItem that has only
					// ImagePath set, so any earlier OverrideType for the device is dropped.
					Model.Instance.UserImages[(ShareIxneren.Interfaces.IDevice)deviceIP] = new ImageItem
					{
						ImagePath = imagePath
					};
				}
			}
		}
		else
		{
			throw new ArgumentException("Selected icon doesn't defined. PM");
		}
	}

	/// <summary>
	/// Raises the same OpenTopology event as ShowTopology_Click, using the block's own topology. It
	/// backs the bold GoToInterlayer item of TopologyTemp menus.
	/// </summary>
	private static void ShowTemp_Click(object sender, RoutedEventArgs e)
	{
		ContextMenu contextMenu = (sender as MenuItem).Parent as ContextMenu;
		if (contextMenu.PlacementTarget.GetType() != typeof(Node))
		{
			throw new NotSupportedException();
		}
		Cfg_Block cfg_Block = (Cfg_Block)(contextMenu.PlacementTarget as Node).Tag;
		if (cfg_Block != null)
		{
			BlockClickEventArgs blockClickEventArgs = new BlockClickEventArgs();
			blockClickEventArgs.Action = DiagramContextMenuAction.OpenTopology;
			blockClickEventArgs.Topology = cfg_Block.Topology;
			Model.Instance.OnBlockDoubleClick(cfg_Block, blockClickEventArgs);
		}
	}

	/// <summary>
	/// Public, unlike the other handlers. Tag must hold a Cfg_Block whose Topology is used. The
	/// dialog opens with the current label already selected.
	/// </summary>
	public static void RenameTopology_Click(object sender, RoutedEventArgs e)
	{
		ContextMenu contextMenu = ((sender as MenuItem).Parent as ContextMenu);
		if (contextMenu.PlacementTarget.GetType() != typeof(Node))
		{
			throw new NotSupportedException();
		}
		Cfg_Topology topology = ((contextMenu.PlacementTarget as Node).Tag as Cfg_Block).Topology;
		if (topology != null)
		{
			Form_Text form_Text = new Form_Text(topology.Label, TM_Text.Rename);
			form_Text.AutoSelectText = true;
			((Window)form_Text).ShowDialog();
			// A cancel leaves the label unchanged and raises no event.
			if (!form_Text.IsOkClosed)
			{
				return;
			}
			// When confirmed, the dialog text is written back to the label, and the rename event
			// is then raised with that topology.
			topology.Label = form_Text.Text;
			BlockClickEventArgs blockClickEventArgs = new BlockClickEventArgs();
			blockClickEventArgs.Action = DiagramContextMenuAction.RenameTopology;
			blockClickEventArgs.Topology = topology;
			Model.Instance.OnTopologyRenameClick(topology, blockClickEventArgs);
		}
	}

	/// <summary>
	/// Double-click opens the detail only for Switch devices. Other devices, and
	/// blocks without a device, are ignored without raising an event.
	/// </summary>
	private static void DeviceDetail_Click(object sender, MouseButtonEventArgs e)
	{
		Cfg_BlockDev cfg_BlockDev = (Cfg_BlockDev)((FrameworkElement)(sender as Node)).Tag;
		if (cfg_BlockDev?.Device != null)
		{
			ProductType productType = cfg_BlockDev.Device.ProductType;
			if (productType == ShareIxneren.Devices.ProductType.Switch)
			{
				BlockClickEventArgs blockClickEventArgs = new BlockClickEventArgs();
				blockClickEventArgs.Action = DiagramContextMenuAction.OpenDetail;
				blockClickEventArgs.Device = ((cfg_BlockDev != null) ? cfg_BlockDev.Device : null);
				// Uses the block's own topology, unlike the menu version, which swaps a temporary
				// topology for the front topology. The event is raised even when this topology is
				// null.
				blockClickEventArgs.Topology = cfg_BlockDev.Topology;
				if (blockClickEventArgs.Device == null)
				{
					throw new ArgumentNullException("Cfg_BlockDevMini nema definovane Device");
				}
				Model.Instance.OnBlockDoubleClick(cfg_BlockDev, blockClickEventArgs);
			}
		}
	}

	private static void ShowInTopology_Click(object sender, MouseButtonEventArgs e)
	{
		if (sender.GetType() != typeof(Node))
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Double-click twin of the menu ShowTopology_Click; here the sender itself is the Node.
	/// </summary>
	private static void ShowTopology_Click(object sender, MouseButtonEventArgs e)
	{
		if (sender.GetType() != typeof(Node))
		{
			throw new NotSupportedException();
		}
		Cfg_Block cfg_Block = (Cfg_Block)((FrameworkElement)(sender as Node)).Tag;
		if (cfg_Block != null)
		{
			BlockClickEventArgs blockClickEventArgs = new BlockClickEventArgs();
			blockClickEventArgs.Action = DiagramContextMenuAction.OpenTopology;
			blockClickEventArgs.Topology = cfg_Block.Topology;
			Model.Instance.OnBlockDoubleClick(cfg_Block, blockClickEventArgs);
		}
	}

	/// <summary>
	/// Reads Device through Cfg_BlockPhyDev instead of Cfg_BlockDev as the menu version does. It is
	/// the double-click action for DeviceMiosDetail nodes.
	/// </summary>
	private static void Configure_Click(object sender, MouseButtonEventArgs e)
	{
		if (sender.GetType() != typeof(Node))
		{
			throw new NotSupportedException();
		}
		Cfg_Block cfg_Block = (Cfg_Block)((FrameworkElement)(sender as Node)).Tag;
		if (cfg_Block != null)
		{
			BlockClickEventArgs blockClickEventArgs = new BlockClickEventArgs();
			blockClickEventArgs.Action = DiagramContextMenuAction.LoadConfiguration;
			blockClickEventArgs.Device = (cfg_Block as Cfg_BlockPhyDev).Device;
			Model.Instance.OnBlockConfigureClick(cfg_Block, blockClickEventArgs);
		}
	}

	/// <summary>
	/// Does the same as the double-click ShowTopology_Click and is the handler mapped for
	/// TopologyTemp.
	/// </summary>
	private static void ShowTemp_Click(object sender, MouseButtonEventArgs e)
	{
		if (sender.GetType() != typeof(Node))
		{
			throw new NotSupportedException();
		}
		Cfg_Block cfg_Block = (Cfg_Block)((FrameworkElement)(sender as Node)).Tag;
		if (cfg_Block != null)
		{
			BlockClickEventArgs blockClickEventArgs = new BlockClickEventArgs();
			blockClickEventArgs.Action = DiagramContextMenuAction.OpenTopology;
			blockClickEventArgs.Topology = cfg_Block.Topology;
			Model.Instance.OnBlockDoubleClick(cfg_Block, blockClickEventArgs);
		}
	}
}

/*
 * A window for adding devices to a project through a VM_AddDevice view model built from that
 * project. In AddingMultiple mode it stays open for repeated adds. In AddAndSelectOne mode the add
 * button is labelled Place, and the window closes after the first add that returns a device. That
 * device is then exposed through INewDeviceWindow.LastAddedDevice.
 */
using Syncfusion.Windows.Shared;
using Syncfusion.Windows.Tools.Controls;
using IXNEREN.Projects;
using IXNEREN.Projects.Device;
using IXNEREN.Share;
using IXNEREN.Translates;
using ShareIxneren;
using ShareIxneren.Interfaces;
using System;
using System.Windows;

namespace IXNEREN.Simuland4.Forms
{
	public partial class Form_AddDevice : INewDeviceWindow
	{
		#region Fields
		private readonly VM_AddDevice x_VM;
		#endregion

		#region Constructor
		public Form_AddDevice(Cfg_Project project, FormModes mode = FormModes.AddingMultiple)
		{
			this.InitializeComponent();
			Mode = mode;
			// The view model is created before the label change and before DataContext is set, so
			// the bindings pick up Label_Add.
			x_VM = new VM_AddDevice(project);
			if (Mode == FormModes.AddAndSelectOne)
			{
				x_VM.Label_Add = TM_Text.Place;
			}
			DataContext = x_VM;
		}
		#endregion

		#region EventHandlers

		private void AddButton_Click(object sender, RoutedEventArgs e)
		{
			// LastAddedDevice is overwritten on every click, including with null when Add returns
			// nothing.
			LastAddedDevice = x_VM.Add();
			if (Mode == FormModes.AddAndSelectOne && LastAddedDevice != null)
			{
				Close();
			}
		}

		private void trvMenu_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			// The tree items are Cfg_DeviceTreeItem. The view model gets both the device and its
			// key string.
			x_VM.SelectedDevice = (trvMenu.SelectedItem as Cfg_DeviceTreeItem).Device;
			x_VM.SelectedDeviceString = (trvMenu.SelectedItem as Cfg_DeviceTreeItem).Key;
		}

		private void ChromelessWindow_Closed(object sender, System.EventArgs e)
		{
			// Detaches the view model's project event when the window closes.
			if (x_VM == null) return;
			x_VM.ClearProjectEvent(); ;
		}
		#endregion

		#region Member Variables

		private FormModes Mode { get; set; }
		public Cfg_Device LastAddedDevice { get; private set; }
		/// <summary>
		/// Explicit interface members expose the concrete Cfg_Device and the Window Owner and
		/// ShowDialog to callers that only know INewDeviceWindow.
		/// </summary>
		IDevice INewDeviceWindow.LastAddedDevice => LastAddedDevice;

		public enum FormModes : int
		{
			AddingMultiple = 0,
			AddAndSelectOne = 1,
		}
		#endregion

		Window INewDeviceWindow.Owner { get => base.Owner; set => base.Owner = value; }
		Nullable<bool> INewDeviceWindow.ShowDialog() { return base.ShowDialog(); }
	}
}

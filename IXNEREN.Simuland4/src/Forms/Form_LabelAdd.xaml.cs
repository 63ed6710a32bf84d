/*
 * Dialog for picking labels and devices. Selection changes in the device grid are mirrored into
 * x_VM.SelectedDevices. Add copies the VM_LabelRow items selected in x_dgView into
 * x_VM.SelectedLabels. The Closed handler sets IsClosed, so the flag is set however the window is
 * closed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Syncfusion.UI.Xaml.Grid;
using Syncfusion.Windows.Shared;
using IXNEREN.Projects;

namespace IXNEREN.Simuland4.Forms
{
    /// <summary>
    /// Interakční logika pro Form_LabelAdd.xaml
    /// </summary>
    public partial class Form_LabelAdd : ChromelessWindow
    {
        public Form_LabelAdd()
        {
            InitializeComponent();
            x_VM.PropertyChanged += X_VM_PropertyChanged;
        }

        private void X_VM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SelectedDevices"))
            {
            }
        }

        private void ui_Close_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void ui_Closed(object sender, EventArgs e)
        {
            // Set in Closed rather than in the Close button, so closing from the window chrome
            // sets it too.
            x_VM.IsClosed = true;
        }

        private void ui_Add_Click(object sender, RoutedEventArgs e)
        {
            // Clearing first makes the list hold only the current selection. For example, adding
            // rows A and B, then adding again with only C selected, leaves just C.
            x_VM.SelectedLabels.Clear();
            // OfType drops any selected item that is not a VM_LabelRow.
            foreach (VM_LabelRow lab in x_dgView.SelectedItems.OfType<VM_LabelRow>())
            {
                x_VM.SelectedLabels.Add(lab);
            }
        }

        private void x_DataGrid_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            // Removals are applied before additions. A row that appears in both lists of the same
            // event therefore ends up selected.
            foreach (GridRowInfo gg in e.RemovedItems.OfType<GridRowInfo>())
            {
                // The cast throws if a row's data is not a Cfg_Device.
                Cfg_Device dev = (Cfg_Device)gg.RowData;
                x_VM.SelectedDevices.Remove(dev);
            }
            foreach (GridRowInfo gg in e.AddedItems.OfType<GridRowInfo>())
            {
                Cfg_Device dev = (Cfg_Device)gg.RowData;
                x_VM.SelectedDevices.Add(dev);
            }
        }
    }
}

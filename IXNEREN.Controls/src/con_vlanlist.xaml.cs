/*
 * Shows a grid of VLAN ports and handles row selection in code instead of using the grid's own
 * mouse handling. PreviewMouseDown and PreviewMouseUp are marked handled. Click, Ctrl-click and
 * Shift-click are rebuilt by turning the mouse position into a grid row index and looking up that
 * row's data item. Every selection change is copied into VM.SelectedPorts. A click on one of a
 * row's radio buttons, while several rows are selected, applies that tag to all selected ports.
 * Mouse wheel and bring-into-view requests are kept from scrolling the grid.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using IXNEREN.Simuland4.Devices;
using Syncfusion.UI.Xaml.Grid;
using Syncfusion.UI.Xaml.ScrollAxis;

namespace IXNEREN.Controls;

/// <summary>
/// Interaktionslogik für Con_VLANList.xaml
/// </summary>
public partial class Con_VLANList : UserControl
{
    /// <summary>
    /// These strings are compared with RadioButton.Name in RadioButtonClick, so the radio buttons'
    /// names in the markup must match them exactly.
    /// </summary>
    private const string PORT_TAG_UNMODIFIED = "Unmodified";
    private const string PORT_TAG_TAGGED = "Tagged";
    private const string PORT_TAG_UNTAGGED = "Untagged";
    private const string PORT_TAG_ISNOTAMEMBER = "IsNotAMember";
    /// <summary>
    /// Explicit cast of DataContext: null when no context is set, and an InvalidCastException when
    /// the context is of another type.
    /// </summary>
    private VM_VLANList? VM => (VM_VLANList?)DataContext;
    public Con_VLANList()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Consumes the wheel event and raises a copy on the grid's parent, so the surrounding
    /// container scrolls instead of the grid.
    /// </summary>
    private void X_DataGrid_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
    {
        e.Handled = true;
        var eventArg = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
        {
            RoutedEvent = MouseWheelEvent,
            Source = sender
        };
        (X_DataGrid.Parent as UIElement).RaiseEvent(eventArg);
    }
    /// <summary>
    /// Marking the request handled stops it from reaching enclosing scroll viewers, so focusing a
    /// cell does not scroll the page to it.
    /// </summary>
    private void X_DataGrid_RequestBringIntoView(object sender, RequestBringIntoViewEventArgs e)
    {
        e.Handled = true;
    }
    /// <summary>
    /// With more than one row selected, the clicked row is added to the selection and the tag named
    /// by the button is set on every port in VM.SelectedPorts; a name matching no constant changes
    /// nothing. With one or no row selected, the button is just checked.
    /// </summary>
    private void RadioButtonClick(System.Windows.Controls.RadioButton radioButton)
    {
        var vlanPort = ((VM_VLANPort)radioButton.DataContext);
        if (X_DataGrid.SelectedItems.Count > 1)
        {
            if (!X_DataGrid.SelectedItems.Contains(vlanPort))
                X_DataGrid.SelectedItems.Add(vlanPort);
            foreach (var port in VM.SelectedPorts)
            {
                switch (radioButton.Name)
                {
                    case PORT_TAG_UNMODIFIED:
                        port.IsUnmodified = true;
                        break;
                    case PORT_TAG_UNTAGGED:
                        port.IsUntagged = true;
                        break;
                    case PORT_TAG_TAGGED:
                        port.IsTagged = true;
                        break;
                    case PORT_TAG_ISNOTAMEMBER:
                        port.IsNotAMember = true;
                        break;
                }
            }
        }
        else
        {
            radioButton.IsChecked = true;
        }
    }

    /// <summary>
    /// Liest alle Ports, die im VM ausgewählt wurden 
    /// </summary>
    private void X_DataGrid_SelectionChanged(object? sender, GridSelectionChangedEventArgs e)
    {
        // Rebuilt as a new array on every change; OfType drops any selected item that is not a
        // VM_VLANPort.
        VM.SelectedPorts =
            X_DataGrid.SelectedItems.OfType<VM_VLANPort>().ToArray();
    }

    private void X_DataGrid_PreviewMouseUp(object sender, MouseButtonEventArgs e)
    {
        e.Handled = true;
    }

    /// <summary>
    /// Interagiert mit dem Grid. 
    /// Holt sich den aktiven Presentor, um den Port-Tag zu ändern.
    /// Holt sich die aktuelle Cell, um die EventArgs zu setzen. Ermöglicht die Edit-Möglichkeit für ausgewählte Row/Column(RadioButton).
    /// Multiselect mit drücken von CTRL-Taste.
    /// Multiselect von bis(muss in Reihenfolge clicken) mit drücken von Shift-Taste.
    /// </summary>
    private void X_DataGrid_PreviewMouseDown(object sender, MouseButtonEventArgs e)   
    {
        // Marking the event handled stops normal routing to the grid's mouse-down handlers; all
        // selection below is done by hand.
        e.Handled = true;
        FrameworkElement? elem = e.OriginalSource as FrameworkElement;
        ModifierKeys key = Keyboard.Modifiers;

        // Hover and clicked over a RadioButton
        if (elem.TemplatedParent != null && elem.TemplatedParent.GetType() == typeof(System.Windows.Controls.RadioButton))
        {
            // Keyboard.Modifiers is compared for exact equality, so Ctrl+Shift matches neither
            // branch and is treated as a plain click.
            if (key == ModifierKeys.Shift)
                X_DataGrid_SelectedItems_AddMultiple(e);
            if (key == ModifierKeys.Control)
                X_DataGrid.SelectedItems.Add(GetCurrentlyHoveredRow(e));
            
            RadioButtonClick((System.Windows.Controls.RadioButton)elem.TemplatedParent);

            // RadioButtonClick runs before a plain click resets the selection, so it still sees
            // the previous multi-selection: the tag is applied to all previously selected ports,
            // and only then is the selection narrowed to the clicked row.
            if (key != ModifierKeys.Control && key != ModifierKeys.Shift)
                X_DataGrid_SelectedItems_SetSelectedItem(e);
        }
        // Hover and clicked down over Grid
        else
        {
            if (key == ModifierKeys.Control)
            {
                X_DataGrid_SelectedItems_AddOrRemove(e);
            }
            else if (key == ModifierKeys.Shift)
            {
                X_DataGrid_SelectedItems_AddMultiple(e);
            }
            else
            {
                X_DataGrid_SelectedItems_SetSelectedItem(e);
            }
        }
    }

    private void X_DataGrid_Loaded(object sender, RoutedEventArgs e)
    {
        // The Unmodified column is collapsed to width 0 and hidden when the view model reports
        // VLAN 107; otherwise it is 80 wide.
        VLANList_Col_Unmodified.Width = VM.IsVlan107 ? 0 : 80;
        VLANList_Col_Unmodified.IsHidden = VM.IsVlan107;
    }

    // SelectedItems Helper
    private void X_DataGrid_SelectedItems_SetSelectedItem(MouseButtonEventArgs e)
    {
        X_DataGrid.SelectedItems.Clear();
        X_DataGrid.SelectedItem = GetCurrentlyHoveredRow(e);
    }
    /// <summary>
    /// Selects the range from the current cell's row up to the clicked row, leaving out the start
    /// row itself. Example: current row 2, click on row 5 adds rows 3, 4 and 5; a click on row 1
    /// adds row 1; a click on row 2 adds nothing.
    /// </summary>
    private void X_DataGrid_SelectedItems_AddMultiple(MouseButtonEventArgs e)
    {
        RowColumnIndex current = X_DataGrid.SelectionController.CurrentCellManager.CurrentRowColumnIndex;
        RowColumnIndex RowAndColIndex = GetRowColumnIndex(e);
        int rowIndex = current.RowIndex;

        if (current.RowIndex < RowAndColIndex.RowIndex)
        {
            rowIndex++;
            for (; rowIndex <= RowAndColIndex.RowIndex; rowIndex++)
            {
                X_DataGrid_SelectedItems_Add(rowIndex);
            }
        }
        else
        {
            rowIndex--;
            for (; rowIndex >= RowAndColIndex.RowIndex; rowIndex--)
            {
                X_DataGrid_SelectedItems_Add(rowIndex);
            }
        }
    }
    /// <summary>
    /// Indexes with no generated row entry give null and are skipped, so they are not added to the
    /// selection.
    /// </summary>
    private void X_DataGrid_SelectedItems_Add(int rowIndex)
    {
        var row = GetRowFromIndex(new RowColumnIndex() { RowIndex = rowIndex });
        if (row != null)
            X_DataGrid.SelectedItems.Add(row);
    }
    /// <summary>
    /// Ctrl-click toggles the clicked row: it is removed if already selected, otherwise added.
    /// </summary>
    private void X_DataGrid_SelectedItems_AddOrRemove(MouseButtonEventArgs e)
    {
        var row = GetCurrentlyHoveredRow(e);
        if (X_DataGrid.SelectedItems.Contains(row))
        {
            X_DataGrid.SelectedItems.Remove(row);
        }
        else
        {
            X_DataGrid.SelectedItems.Add(row);
        }
    }

    /// <summary>
    /// Returns null when the mouse is not over a cell; otherwise returns the data item of the
    /// generated row with that index.
    /// </summary>
    private object? GetCurrentlyHoveredRow(MouseButtonEventArgs e)
    {
        RowColumnIndex RowAndColIndex = GetRowColumnIndex(e);
        if (RowAndColIndex.IsEmpty)
            return null;
        return Syncfusion.UI.Xaml.Grid.Helpers.GridHelper.GetRowGenerator(X_DataGrid).Items
            .FirstOrDefault(x => x.RowIndex == RowAndColIndex.RowIndex)
            .RowData;
    }
    private object? GetRowFromIndex(RowColumnIndex rowColumnIndex)
    {
        if (rowColumnIndex.IsEmpty)
            return null;
        return Syncfusion.UI.Xaml.Grid.Helpers.GridHelper.GetRowGenerator(X_DataGrid).Items
            .FirstOrDefault(x => x.RowIndex == rowColumnIndex.RowIndex)
            ?.RowData;
    }

    /// <summary>
    /// Converts the mouse position into the grid's VisualContainer coordinates and resolves it to a
    /// row and column index there.
    /// </summary>
    private RowColumnIndex GetRowColumnIndex(MouseButtonEventArgs e)
    {
        VisualContainer container = Syncfusion.UI.Xaml.Grid.Helpers.GridHelper.GetVisualContainer(X_DataGrid);
        Point mousePosition = e.GetPosition(container);
        return container.PointToCellRowColumnIndex(mousePosition, false);
    }
}

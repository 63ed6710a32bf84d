/*
 * Builds the columns of an SfDataGrid at run time from a VM_TableConfig, so that one table can
 * show rows of mixed value types. Each row item is a C_ValTab_Row, and each grid column after the
 * leading row-name column binds to Cells[i] of that row through a type-specific path, template and
 * editor. For that reason, grid column index n maps to cell index n - 1 in the cell-activation and
 * end-edit handlers. When an edit ends, integer and double values are checked and snapped, and row
 * heights are reset. When a cell is activated, a dispatcher chain focuses the integer editor of
 * some cells. The string-column text filters all share one RegexAllowedChars pattern.
 */
using IXNEREN.Projects;
using IXNEREN.Share;
using Syncfusion.UI.Xaml.Grid;
using Syncfusion.UI.Xaml.Grid.Cells;
using Syncfusion.Windows.Shared;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Input;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Share.Converters;

using IXNEREN.Translates;
using System.Collections.Generic;
using System.ComponentModel;
using Syncfusion.UI.Xaml.Grid.Helpers;
using System.Text;
using System.Text.RegularExpressions;

namespace IXNEREN.Controls
{
    /// <summary>
    /// Interaction logic for Con_TableConfig.xaml
    /// </summary>
    public partial class Con_TableConfig : UserControl
    {
        /// <summary>
        /// These flags are copied from the view model in UserControl_DataContextChanged, and
        /// x_DataGrid_QueryRowHeight reads them to choose how a row is sized: event rows, then Mios
        /// slot rows, then auto-sized text rows.
        /// </summary>
        protected bool IsEvent = false;
        protected bool IsMiosSlowRow = false;
        protected bool IsTextBoxResizable = false;

        /// <summary>
        /// Default sizing options that x_DataGrid_QueryRowHeight passes to GetAutoRowHeight when
        /// IsTextBoxResizable is set.
        /// </summary>
        GridRowSizingOptions gridRowResizingOptions = new GridRowSizingOptions();

        /// <summary>
        /// Index of the row that x_DataGrid_QueryRowHeight gives a custom height; -1 means no row,
        /// and the end-edit handler resets it to -1.
        /// </summary>
        int idx = -1;
        /// <summary>
        /// Swaps in a custom combo box cell renderer and doubles the header height, so that the
        /// column names generated later have room.
        /// </summary>
        public Con_TableConfig()
        {
            InitializeComponent();

            
            // Removing the existing "ComboBox" entry first keeps the key from being registered
            // twice when the replacement renderer is added.
            x_DataGrid.CellRenderers.Remove("ComboBox"); 
            x_DataGrid.CellRenderers.Add("ComboBox", new GridCellComboBoxRendererDropdown());
            x_DataGrid.HeaderRowHeight *= 2;
        }

        

        /// <summary>
        /// Rebuilds every column whenever a new VM_TableConfig arrives; the row-name column comes
        /// first, then one column per configured C_ValTab_Column, in order.
        /// </summary>
        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A null or foreign data context returns here before the existing columns are cleared,
            // so the grid keeps its previous layout.
            if (!(e.NewValue is VM_TableConfig)) return;
            VM_TableConfig vM_Dev = (VM_TableConfig)e.NewValue;
            IsEvent = vM_Dev.IsEvent;
            IsMiosSlowRow = vM_Dev.IsMiosSlotRow;
            IsTextBoxResizable = vM_Dev.IsTextBoxResizable;

            // Columns are rebuilt from scratch; with no configured columns the grid is left with
            // no columns at all, not even the row-name column.
            x_DataGrid.Columns.Clear();
            if (vM_Dev.Columns.Count == 0)
            {
                return;
            }

            // The first configured column decides how the row-name column looks: event tables get
            // the EventName header at width 140, MAC tables get a blank, read-only column of width
            // 40, and all others get a blank, editable column at width 140.
            GridTextColumn rowClm = new GridTextColumn();
            rowClm.AllowEditing = true;
            rowClm.Width = 140;
            if (vM_Dev.Columns[0].VM is VM_EventVal)
            {
                rowClm.HeaderText = TM_Text.EventName;
            }
            else if (vM_Dev.Columns[0].VM is VM_MacVal)
            {
                rowClm.HeaderText = "";
                rowClm.AllowEditing = false;
                rowClm.Width = 40;
            }
            else
            {
                rowClm.HeaderText = "";
            }
            // The row-name column binds to RowName on each C_ValTab_Row, and star sizing lets it
            // take up the width left over by the other columns.
            rowClm.MappingName = string.Format("RowName");
            rowClm.ColumnSizer = GridLengthUnitType.Star;
            x_DataGrid.Columns.Add(rowClm);

            // For each column, the index i is formatted into every binding path as Cells[i], so
            // column i always reads the i-th cell of the row; GenCol finishes each column and adds
            // it to the grid.
            for (int i = 0; i < vM_Dev.Columns.Count; i++)
            {
                C_ValTab_Column c = vM_Dev.Columns[i];
                if (c.VM is VM_BoolVal)
                {
                    GridCheckBoxColumn gridCheckBoxColumn = new GridCheckBoxColumn();
                    // A width of 0 lets GenCol's header-based width win; only names longer than 20
                    // characters are pre-sized here, and that width can exceed GenCol's cap of
                    // 100. For example, a 25-character name gives 20 + 25 * 8 = 220, and GenCol
                    // keeps the larger value, 220.
                    gridCheckBoxColumn.Width = 0;
                    if (c.ColName.Length > 20)
                    {
                        gridCheckBoxColumn.Width = 20 + (c.ColName.Length * 8);
                    }
                    GenCol(i, c, gridCheckBoxColumn, "Cells[{0}].BoolVal.ValBool");
                }
                else if (c.VM is VM_IntVal)
                {
                    VM_IntVal vmi = (VM_IntVal)c.VM;
                    GridColumn col = null;
                    // Range-validated integers get a custom template column; all other integers
                    // get a plain numeric column whose decimal places come from DecPlaces.
                    if (vmi.IsRangeValidatedVM)
                    {
                        // The display template is a horizontal row of three text blocks: the
                        // integer value, the literal "[W]", and the cell's AdditionalInfo in small
                        // white text.
                        GridTemplateColumn GridTempltColmn = new GridTemplateColumn();
                        GridTempltColmn.Width = 160;
                        col = GridTempltColmn;

                        DataTemplate TextDataTemplate = new DataTemplate();
                        FrameworkElementFactory TextBlock1FactoryIP = new FrameworkElementFactory(typeof(StackPanel));

                        TextBlock1FactoryIP.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);

                        // Unsigned and signed values bind through different cell accessors,
                        // UIntVal.ValUInt and IntVal.ValInt; the same split is repeated for the
                        // editor and for the column mapping below.
                        FrameworkElementFactory TextBlockFactory = new FrameworkElementFactory(typeof(TextBlock));
                        if (c.VM is VM_UIntVal)
                            TextBlockFactory.SetBinding(TextBlock.TextProperty, new Binding(string.Format("Cells[{0}].UIntVal.ValUInt", i)) { StringFormat = "{0}" });
                        else
                            TextBlockFactory.SetBinding(TextBlock.TextProperty, new Binding(string.Format("Cells[{0}].IntVal.ValInt", i)) { StringFormat = "{0}" });                            
                        
                        TextBlockFactory.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);
                        TextBlockFactory.SetValue(FrameworkElement.MinWidthProperty, 26.0);
                        TextBlockFactory.SetValue(FrameworkElement.MarginProperty, new Thickness(4, 2, 0, 0));

                        FrameworkElementFactory TextBlockFactory2 = new FrameworkElementFactory(typeof(TextBlock));
                        TextBlockFactory2.SetValue(TextBlock.TextProperty, "[W]");
                        TextBlockFactory2.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);
                        TextBlockFactory2.SetValue(FrameworkElement.MarginProperty, new Thickness(2, 2, 18, 0));

                        FrameworkElementFactory TextBlockFactory3 = new FrameworkElementFactory(typeof(TextBlock));
                        TextBlockFactory3.SetBinding(TextBlock.TextProperty, new Binding(string.Format("Cells[{0}].IntVal.AdditionalInfo", i)));
                        TextBlockFactory3.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);
                        TextBlockFactory3.SetValue(TextBlock.ForegroundProperty, Brushes.White);
                        TextBlockFactory3.SetValue(TextBlock.FontSizeProperty, 11.0);

                        TextBlock1FactoryIP.AppendChild(TextBlockFactory);
                        TextBlock1FactoryIP.AppendChild(TextBlockFactory2);
                        TextBlock1FactoryIP.AppendChild(TextBlockFactory3);
                        TextDataTemplate.VisualTree = TextBlock1FactoryIP;

                        col.CellTemplate = TextDataTemplate;

                        // The edit template wraps one horizontal row in a vertical panel; the row
                        // holds an IntegerTextBox, the unit text and the AdditionalInfo text.
                        DataTemplate EditTextDataTemplate = new DataTemplate();
                        FrameworkElementFactory EditTextBlock1FactoryIP = new FrameworkElementFactory(typeof(StackPanel));

                        EditTextBlock1FactoryIP.SetValue(StackPanel.OrientationProperty, Orientation.Vertical);

                        FrameworkElementFactory SpinedFactoryUnit = null;

                        FrameworkElementFactory EditTextBlock1FactoryIPRow = new FrameworkElementFactory(typeof(StackPanel));
                        EditTextBlock1FactoryIPRow.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
                        
                        {
                                // The value binding updates on every property change, so the cell
                                // value follows typing instead of waiting for focus loss.
                                SpinedFactoryUnit = new FrameworkElementFactory(typeof(IntegerTextBox));

                            if (c.VM is VM_UIntVal)
                                SpinedFactoryUnit.SetBinding(IntegerTextBox.ValueProperty, new Binding(string.Format("Cells[{0}].UIntVal.ValUInt", i)) { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
                            else
                                SpinedFactoryUnit.SetBinding(IntegerTextBox.ValueProperty, new Binding(string.Format("Cells[{0}].IntVal.ValInt", i)) { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
                        }
                        SpinedFactoryUnit.SetBinding(IntegerTextBox.MinValueProperty, new Binding(string.Format("Cells[{0}].IntVal.MinVal", i)));
                        SpinedFactoryUnit.SetBinding(IntegerTextBox.MaxValueProperty, new Binding(string.Format("Cells[{0}].IntVal.MaxVal", i)));
                        // The bounds come from the cell's IntVal MinVal and MaxVal, and these two
                        // flags make the box fall back to the bound once a typed value passes it
                        // in digit count.
                        SpinedFactoryUnit.SetValue(IntegerTextBox.MinValueOnExceedMinDigitProperty, true);
                        SpinedFactoryUnit.SetValue(IntegerTextBox.MaxValueOnExceedMaxDigitProperty, true);
                        SpinedFactoryUnit.SetValue(FrameworkElement.MinWidthProperty, 26.0);
                        SpinedFactoryUnit.SetValue(FrameworkElement.HeightProperty, 18.0);
                        SpinedFactoryUnit.SetValue(FrameworkElement.MarginProperty, new Thickness(2, 2.35, 2, 0));
                        SpinedFactoryUnit.SetValue(Control.PaddingProperty, new Thickness(0, 0, 0, 0));

                        // The unit label is a fixed value read once from vmi when the column is
                        // built, not a binding, so later changes to RangeValidationUnitText are
                        // not shown.
                        FrameworkElementFactory SpinedFactoryUnit2 = new FrameworkElementFactory(typeof(TextBlock));
                        SpinedFactoryUnit2.SetValue(TextBlock.TextProperty, vmi.RangeValidationUnitText);
                        SpinedFactoryUnit2.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);
                        SpinedFactoryUnit2.SetValue(FrameworkElement.MarginProperty, new Thickness(2, 2.35, 12, 0));

                        FrameworkElementFactory TextEditBlockFactory = new FrameworkElementFactory(typeof(TextBlock));
                        TextEditBlockFactory.SetBinding(TextBlock.TextProperty, new Binding(string.Format("Cells[{0}].IntVal.AdditionalInfo", i)));
                        TextEditBlockFactory.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);
                        TextEditBlockFactory.SetValue(TextBlock.ForegroundProperty, Brushes.White);
                        TextEditBlockFactory.SetValue(TextBlock.FontSizeProperty, 11.0);
                        TextEditBlockFactory.SetValue(FrameworkElement.MarginProperty, new Thickness(6, 2.35, 0, 0));

                        EditTextBlock1FactoryIPRow.AppendChild(SpinedFactoryUnit);
                        EditTextBlock1FactoryIPRow.AppendChild(SpinedFactoryUnit2);
                        EditTextBlock1FactoryIPRow.AppendChild(TextEditBlockFactory);

                        EditTextBlock1FactoryIP.AppendChild(EditTextBlock1FactoryIPRow);

                        EditTextDataTemplate.VisualTree = EditTextBlock1FactoryIP;

                        (col as GridTemplateColumn).EditTemplate = EditTextDataTemplate;
                    }
                    else
                    {
                        // Width 0 defers to GenCol's header-based width, which is at least 20 and
                        // at most 100; GenCol also sets a minimum width of 75.
                        GridNumericColumn gridTemplateColumn = new GridNumericColumn() {
                            NumberDecimalDigits = vmi.DecPlaces,
                        };
                        gridTemplateColumn.Width = 0;
                        col = gridTemplateColumn;
                    }

                    // The mapping path chosen here is also the path the grid uses to read and
                    // write the cell value, apart from the custom templates.
                    if (c.VM is VM_UIntVal)
                    {
                        GenCol(i, c, col, "Cells[{0}].UIntVal.ValUInt");
                    }
                    else
                    {
                        GenCol(i, c, col, "Cells[{0}].IntVal.ValInt");
                    }
                }
                else if (c.VM is VM_DoubleVal)
                {
                    // Doubles use a numeric column whose decimal places come from DecPoint; the
                    // end-edit handler later runs them through ValidateValue.
                    VM_DoubleVal vmd = (VM_DoubleVal)c.VM;
                    GridNumericColumn gridTemplateColumn = new GridNumericColumn();
                    gridTemplateColumn.NumberDecimalDigits = vmd.DecPoint;
                    gridTemplateColumn.Width = 0;
                    GenCol(i, c, gridTemplateColumn, "Cells[{0}].DoubleVal.ValUI");
                }
                else if (c.VM is VM_StringVal)
                {
                    VM_StringVal vms = (VM_StringVal)c.VM;
                    // String cells show a TextBlock and edit in a TextBox; both bind to
                    // ValStringClean, and the TextBox also takes MaxLength and AcceptsReturn from
                    // the cell.
                    GridTemplateColumn gridTemplateColumn = new GridTemplateColumn() { Width = 170 };

                    var editingTemplate = new DataTemplate();
                    var editingContent = new FrameworkElementFactory(typeof(TextBox));
                    // This single property is overwritten by each string column in turn, so after
                    // the loop it holds the pattern of the last string column, and the three text
                    // handlers apply that pattern to every string editor.
                    RegexAllowedChars = vms.RegexAllowedChars;
                    editingContent.SetBinding(TextBox.TextProperty, new Binding("Cells[" + i.ToString() + "].StringVal.ValStringClean"));
                    editingContent.SetBinding(TextBox.MaxLengthProperty, new Binding("Cells[" + i.ToString() + "].StringVal.MaxLength"));
                    editingContent.SetBinding(TextBox.AcceptsReturnProperty, new Binding("Cells[" + i.ToString() + "].StringVal.AllowTextBoxReturn"));
                    // The handlers are added with handledEventsToo set to true, so they still run
                    // if the grid or the TextBox has already marked the event handled.
                    editingContent.AddHandler(TextBox.TextChangedEvent, new TextChangedEventHandler(TextBox_TextChanged), true);
                    editingContent.AddHandler(TextBox.PreviewTextInputEvent, new TextCompositionEventHandler(TextBox_PreviewTextInput), true);
                    editingContent.AddHandler(TextBox.PreviewKeyDownEvent, new KeyEventHandler(TextBox_PreviewKeyDown), true);
                    editingTemplate.VisualTree = editingContent;

                    var viewTemplate = new DataTemplate();
                    var content = new FrameworkElementFactory(typeof(TextBlock));
                    content.SetBinding(TextBlock.TextProperty, new Binding("Cells[" + i.ToString() + "].StringVal.ValStringClean"));
                    viewTemplate.VisualTree = content;

                    gridTemplateColumn.CellTemplate = viewTemplate;
                    gridTemplateColumn.EditTemplate = editingTemplate;

                    GenCol(i, c, gridTemplateColumn, "Cells[{0}].StringVal.ValStringClean");
                }
                else if (c.VM is VM_EventVal)
                {
                    // Event tables have two event columns, and both read the single event value in
                    // Cells[0]. Column 0 shows and edits the input side (InString,
                    // Con_EventInVal); every other index shows and edits the output side
                    // (OutString, Con_EventOutVal).
                    VM_EventVal vmEvt = (VM_EventVal)c.VM;
                    GridTemplateColumn gridTemplateColumn = new GridTemplateColumn();
                    if (i == 0)
                    { gridTemplateColumn.MappingName = "Cells[0]"; }
                    else
                    { gridTemplateColumn.MappingName = "Cells[0]"; }
                    DataTemplate textTemplate = new DataTemplate();
                    FrameworkElementFactory templateFactory = new FrameworkElementFactory(typeof(TextBlock));
                    if (i == 0) { templateFactory.SetBinding(TextBlock.TextProperty, new Binding("Cells[0].EventVal.InString")); }
                    else { templateFactory.SetBinding(TextBlock.TextProperty, new Binding("Cells[0].EventVal.OutString")); }
                    textTemplate.VisualTree = templateFactory;
                    gridTemplateColumn.CellTemplate = textTemplate;

                    // The editor control gets the whole EventVal object as its DataContext, not a
                    // single property, so it can edit the event's structure directly.
                    if (i == 0)
                    {
                        DataTemplate inputTemplate = new DataTemplate();
                        FrameworkElementFactory inputFactory = new FrameworkElementFactory(typeof(Con_EventInVal));
                        inputFactory.SetBinding(FrameworkElement.DataContextProperty, new Binding("Cells[0].EventVal"));
                        inputTemplate.VisualTree = inputFactory;
                        gridTemplateColumn.EditTemplate = inputTemplate;
                    }
                    else
                    {
                        DataTemplate inputTemplate = new DataTemplate();
                        FrameworkElementFactory inputFactory = new FrameworkElementFactory(typeof(Con_EventOutVal));
                        inputFactory.SetBinding(FrameworkElement.DataContextProperty, new Binding("Cells[0].EventVal"));
                        inputTemplate.VisualTree = inputFactory;
                        gridTemplateColumn.EditTemplate = inputTemplate;
                    }
                    gridTemplateColumn.Width = 390;
                    // GenCol sets MappingName to Cells[i] and may bind AllowEditing; afterwards
                    // the column is forced editable, and col_Changed keeps it editable whenever
                    // the column raises Changed.
                    GenCol(i, c, gridTemplateColumn, "Cells[{0}]");
                    gridTemplateColumn.AllowEditing = true;
                    gridTemplateColumn.Changed += col_Changed;
                    gridTemplateColumn.OnDependencyPropertyChanged("AllowEditing", new DependencyPropertyChangedEventArgs());

                }
                else if (c.VM is VM_MiosSlotVal)
                {
                    // Mios slot columns follow the same pattern as event columns: both read
                    // Cells[0].MiosSlotVal. Column 0 shows and picks the selected Mios by its
                    // UserDesc, and any other index shows and picks the selected row by its
                    // Description.
                    VM_MiosSlotVal vmEvt = (VM_MiosSlotVal)c.VM;
                    GridTemplateColumn gridTemplateColumn = new GridTemplateColumn();
                    gridTemplateColumn.MappingName = "Cells[0]";

                    DataTemplate textTemplate = new DataTemplate();
                    FrameworkElementFactory templateFactory = new FrameworkElementFactory(typeof(TextBlock));
                    if (i == 0) { templateFactory.SetBinding(TextBlock.TextProperty, new Binding("Cells[0].MiosSlotVal.SelectedMios.UserDesc")); }
                    else { templateFactory.SetBinding(TextBlock.TextProperty, new Binding("Cells[0].MiosSlotVal.SelectedRow.Description")); }
                    textTemplate.VisualTree = templateFactory;
                    gridTemplateColumn.CellTemplate = textTemplate;

                    DataTemplate inputTemplate = new DataTemplate();
                    FrameworkElementFactory inputFactory = null;
                    // The editor type depends only on the column index; both editors receive the
                    // whole MiosSlotVal object as their DataContext.
                    if (i == 0)
                    {
                        inputFactory = new FrameworkElementFactory(typeof(Con_MiosSlotVal_Mios));
                    }
                    else
                    {
                        inputFactory = new FrameworkElementFactory(typeof(Con_MiosSlotVal_Row));
                    }
                    inputFactory.SetBinding(FrameworkElement.DataContextProperty, new Binding("Cells[0].MiosSlotVal"));
                    inputTemplate.VisualTree = inputFactory;
                    gridTemplateColumn.EditTemplate = inputTemplate;
                    gridTemplateColumn.Width = 290;
                    GenCol(i, c, gridTemplateColumn, "Cells[{0}]");
                    gridTemplateColumn.AllowEditing = true;
                    gridTemplateColumn.Changed += col_Changed;
                    gridTemplateColumn.OnDependencyPropertyChanged("AllowEditing", new DependencyPropertyChangedEventArgs());
                }
                
                else if (c.VM is VM_EnumVal || c.VM is VM_ComboBoxVal)
                {
                    // A dynamic view model is used because both VM_EnumVal and VM_ComboBoxVal
                    // expose MyList, whose items are read as C_Enum_Translate; the cell bindings
                    // themselves go through the EnumVal accessor for both types.
                    dynamic vmEnum = c.VM;

                    // Calculate the maximum string length in the enumeration
                    int maxLength = 0;
                    // The column width is set to 10 + 8 per character of the longest label, so a
                    // longest label of 12 characters gives 106. GenCol then keeps the larger of
                    // that value and its own capped header width, so long labels can push the
                    // column past 100.
                    foreach (C_Enum_Translate enumOption in vmEnum.MyList)
                    {
                        maxLength = Math.Max(maxLength, enumOption.Label.Length);
                    }

                    // Set the column width based on the maximum length
                    GridTemplateColumn gridTemplateColumn = new GridTemplateColumn() { Width = 10 + (maxLength * 8) };

                    DataTemplate textTemplate = new DataTemplate();
                    FrameworkElementFactory templateFactory = new FrameworkElementFactory(typeof(TextBlock));
                    templateFactory.SetBinding(TextBlock.TextProperty, new Binding("Cells[" + i.ToString() + "].EnumVal.ValEnumString"));
                    templateFactory.SetValue(TextBlock.VerticalAlignmentProperty, VerticalAlignment.Center);
                    templateFactory.SetValue(TextBlock.MarginProperty, new Thickness(3));
                    textTemplate.VisualTree = templateFactory;
                    gridTemplateColumn.CellTemplate = textTemplate;

                    DataTemplate editTemplate = new DataTemplate();
                    // The editor is a ComboBox that lists MyList, shows each Label, and writes the
                    // chosen item's Value back to ValEnum.
                    FrameworkElementFactory editFactory = new FrameworkElementFactory(typeof(ComboBox));
                    editFactory.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("Cells[" + i.ToString() + "].EnumVal.MyList"));
                    editFactory.SetValue(ItemsControl.DisplayMemberPathProperty, "Label");
                    editFactory.SetValue(ComboBox.SelectedValuePathProperty, "Value");
                    editFactory.SetValue(ComboBox.SelectedValueProperty, new Binding("Cells[" + i.ToString() + "].EnumVal.ValEnum"));

                    // Both styles are based on the application's implicit styles, so the editor
                    // keeps the theme. Their triggers are added further down, after the styles are
                    // attached to the factory; this works because nothing is built from the
                    // template until a cell enters edit mode.
                    var comboBoxStyle = new Style(typeof(ComboBox))
                    {
                        BasedOn = (Style)Application.Current.TryFindResource(typeof(ComboBox))
                    };
                    // The ComboBox disables itself when the selected item's ReadOnly is true, so a
                    // read-only choice cannot be changed to another one.
                    var disabledDataTrigger = new DataTrigger
                    {
                        Binding = new Binding("SelectedItem.ReadOnly")
                        {
                            RelativeSource = RelativeSource.Self
                        },
                        Value = true
                    };
                    disabledDataTrigger.Setters.Add(new Setter(ComboBox.IsEnabledProperty, false));
                    var comboBoxItemStyle = new Style(typeof(ComboBoxItem))
                    {
                        BasedOn = (Style)Application.Current.TryFindResource(typeof(ComboBoxItem))
                    };
                    // List items whose Enabled is false are collapsed in the drop-down, so they
                    // cannot be picked, but they stay in MyList and can still be shown as the
                    // current value.
                    var comboBoxDataTrigger = new DataTrigger
                    {
                        Binding = new Binding("Enabled"),
                        Value = false
                    };
                    comboBoxDataTrigger.Setters.Add(new Setter(ComboBox.VisibilityProperty, Visibility.Collapsed));
                    editTemplate.VisualTree = editFactory;
                    editFactory.SetValue(ComboBox.StyleProperty, comboBoxStyle);
                    editFactory.SetValue(ComboBox.ItemContainerStyleProperty, comboBoxItemStyle);
                    comboBoxStyle.Triggers.Add(disabledDataTrigger);
                    comboBoxItemStyle.Triggers.Add(comboBoxDataTrigger);
                    gridTemplateColumn.EditTemplate = editTemplate;
                    GenCol(i, c, gridTemplateColumn, "Cells[{0}].EnumVal.ValEnum");
                }
                else if (c.VM is VM_IpVal)
                {
                    // IP cells show and edit ControlString, while the column maps to ValIpAddr.
                    // When the cell's IsError is true, one DataTrigger paints the text yellow and
                    // shows ErrorString as a tooltip.
                    VM_IpVal vmip = (VM_IpVal)c.VM;
                    GridTemplateColumn gridTemplateColumn = new GridTemplateColumn() { Width = 100 };

                    DataTemplate textTemplate = new DataTemplate();
                    FrameworkElementFactory templateFactory = new FrameworkElementFactory(typeof(TextBlock));
                    templateFactory.SetBinding(TextBlock.TextProperty, new Binding("Cells[" + i.ToString() + "].IpVal.ControlString"));
                    templateFactory.SetValue(TextBlock.VerticalAlignmentProperty, VerticalAlignment.Center);
                    templateFactory.SetValue(TextBlock.MarginProperty, new Thickness(3));
                    // The style is based on the application's TextBlock style, so the error
                    // trigger adds to the themed look instead of replacing it.
                    Style tbStyle = new Style(typeof(TextBlock), (Style)Application.Current.TryFindResource(typeof(TextBlock)));
                    var ddt = new DataTrigger
                    { Binding = new Binding("Cells[" + i.ToString() + "].IpVal.IsError") { }, Value = true };
                    ddt.Setters.Add(new Setter(TextBlock.ForegroundProperty, System.Windows.Media.Brushes.Yellow));
                    
                    ddt.Setters.Add(new Setter(TextBlock.ToolTipProperty, 
                        new Binding("Cells[" + i.ToString() + "].IpVal.ErrorString") {  }
                        ));
                    
                    textTemplate.VisualTree = templateFactory;
                    templateFactory.SetValue(TextBlock.StyleProperty, tbStyle);
                    tbStyle.Triggers.Add(ddt);
                    gridTemplateColumn.CellTemplate = textTemplate;


                    // The editor updates ControlString on every keystroke, so IsError, and with it
                    // the yellow error trigger, is refreshed while the user types.
                    DataTemplate editTemplate = new DataTemplate();
                    templateFactory = new FrameworkElementFactory(typeof(TextBox));
                    templateFactory.SetBinding(TextBox.TextProperty, new Binding("Cells[" + i.ToString() + "].IpVal.ControlString") { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
                    templateFactory.SetValue(TextBox.VerticalAlignmentProperty, VerticalAlignment.Center);
                    Style tbStyle2 = new Style(typeof(TextBox), (Style)Application.Current.TryFindResource(typeof(TextBox)));
                    editTemplate.VisualTree = templateFactory;
                    templateFactory.SetValue(TextBlock.StyleProperty, tbStyle2);
                    // The same DataTrigger instance is shared by the display style and the edit
                    // style, so both show the error in the same way.
                    tbStyle2.Triggers.Add(ddt);
                    gridTemplateColumn.EditTemplate = editTemplate;
                    GenCol(i, c, gridTemplateColumn, "Cells[{0}].IpVal.ValIpAddr");
                }
                else if (c.VM is VM_MacVal)
                {
                    VM_MacVal vmmac = (VM_MacVal)c.VM;
                    // MAC cells use a plain text column. Its ValueBinding is assigned after GenCol
                    // because the binding path is built from the MappingName that GenCol sets.
                    GridTextColumn gridTextColumn = new GridTextColumn() { Width = 100 };
                    GenCol(i, c, gridTextColumn, "Cells[{0}].MacVal.ValMacAddr");
                    gridTextColumn.ValueBinding = new System.Windows.Data.Binding
                    {
                        Path = new System.Windows.PropertyPath(gridTextColumn.MappingName),
                        Converter = new C_Conv_MacAddr()
                    };
                }
                else if (c.VM is VM_PasswordVal)
                {
                    VM_PasswordVal vmp = (VM_PasswordVal)c.VM;
                    // Read-only passwords show the raw ValPassword in a text column whose width is
                    // 6.5 per character, measured once at build time; an empty password gives
                    // width 0 before GenCol widens it.
                    if (vmp.IsPasswordReadonly)
                    {
                        GridTextColumn gridTextColumn = new GridTextColumn() { Width = vmp.ValPassword.Length * 6.5 };
                        GenCol(i, c, gridTextColumn, "Cells[{0}].PasswordVal.ValPassword");
                        gridTextColumn.ValueBinding = new System.Windows.Data.Binding
                        {
                            Path = new System.Windows.PropertyPath(gridTextColumn.MappingName)
                        };
                    }
                    else
                    {
                        DataTemplate passwordEditTemplate = new DataTemplate();
                        // Editable passwords place a Con_ToggleablePasswordBox in the cell
                        // template itself rather than in an edit template, so it is live without
                        // entering grid edit mode. Its value, visibility toggle, length limits,
                        // allowed characters and wrapping all come from the cell's PasswordVal.
                        var factory = new FrameworkElementFactory(typeof(Con_ToggleablePasswordBox));
                        factory.SetBinding(Con_ToggleablePasswordBox.PasswordProperty, new Binding($"Cells[{i}].PasswordVal.ValPassword")
                        {
                            Mode = BindingMode.TwoWay
                        });
                        factory.SetBinding(Con_ToggleablePasswordBox.IsPasswordVisibleProperty, new Binding(String.Format("Cells[{0}].PasswordVal.IsPasswordVisible", i)));
                        factory.SetBinding(Con_ToggleablePasswordBox.MinLengthProperty, new Binding(String.Format("Cells[{0}].PasswordVal.MinLength", i)));
                        factory.SetBinding(Con_ToggleablePasswordBox.MaxLengthProperty, new Binding(String.Format("Cells[{0}].PasswordVal.MaxLength", i)));
                        factory.SetBinding(Con_ToggleablePasswordBox.RegexAllowedCharactersProperty, new Binding(String.Format("Cells[{0}].PasswordVal.RegexAllowedChars", i)));
                        factory.SetBinding(Con_ToggleablePasswordBox.PasswordWrappingProperty, new Binding(String.Format("Cells[{0}].PasswordVal.PasswordWrapping", i)));
                        factory.SetValue(Con_ToggleablePasswordBox.BackgroundProperty, Brushes.Transparent);
                        passwordEditTemplate.VisualTree = factory;

                        // For an empty password, textLen is 48. Otherwise it is the length plus
                        // 32; for example, 10 characters give 42, so the column is 42 * 3.5 = 147
                        // wide, and an empty password gives 168.
                        int textLen = vmp.ValPassword.Length == 0 ? 3 * 16 : vmp.ValPassword.Length + 2 * 16;
                        GridTemplateColumn gridTemplateColumn = new GridTemplateColumn()
                        {
                            CellTemplate = passwordEditTemplate,
                            Width = textLen * 3.5,
                            AllowFocus = false,
                        };
                        GenCol(i, c, gridTemplateColumn, "Cells[{0}].PasswordVal.ValPassword");
                        // ValueBinding follows GenCol so that it uses the MappingName GenCol
                        // assigned; AllowFocus is false so that the grid cell itself does not take
                        // focus.
                        gridTemplateColumn.ValueBinding = new System.Windows.Data.Binding
                        {
                            Path = new System.Windows.PropertyPath(gridTemplateColumn.MappingName)
                        };
                    }
                }
            }

        }

        /// <summary>
        /// Handles Changed on the event and Mios template columns. Whenever such a column reports
        /// AllowEditing as false, it is set back to true, so those columns stay editable even if
        /// their AllowEditing binding turns it off.
        /// </summary>
        private void col_Changed(object sender, EventArgs e)
        {
            if(sender is GridTemplateColumn)
            {
                if (!(sender as GridTemplateColumn).AllowEditing)
                {
                    (sender as GridTemplateColumn).AllowEditing = true;
                }
            }
        }

        /// <summary>
        /// Finishes a column: it sets the header, the mapping path (the ss template with {0}
        /// replaced by i), the width, a per-cell state style, and bindings for visibility and
        /// editability, then appends the column to the grid. Callers must call it in column order,
        /// because the append order decides the grid's column positions.
        /// </summary>
        private void GenCol(int i, C_ValTab_Column c, GridColumn col, string ss)
        {            
            col.HorizontalHeaderContentAlignment = HorizontalAlignment.Left;
            col.AllowEditing = c.AllowEditing;
            col.MappingName = string.Format(ss, i);
            col.HeaderText = c.ColName;
            // The header-based width is 20 plus 8 per character, capped at 100. For example,
            // "Speed" gives 60, and a 15-character name would give 140, which is capped to 100.
            // The larger of this and any preset width is kept.
            int len = 20 + (c.ColName.Length * 8);
            if (len > 100)
                len = 100;
            col.Width = Math.Max(col.Width, len);
            col.MinimumWidth = 75;

            // The per-cell style reacts to two flags of Cells[i]. An unavailable cell turns black
            // and disabled; a changed value turns the background red. When both apply, the later
            // trigger wins for Background, so the cell is red but still disabled.
            var dataTriggerStyle = new Style(typeof(GridCell));
            dataTriggerStyle.TargetType = typeof(GridCell);

            var dataTriggerIsAvailable = new DataTrigger();
            dataTriggerIsAvailable.Binding = new Binding(String.Format("Cells[{0}].IsAvailable", i));
            dataTriggerIsAvailable.Value = false;
            dataTriggerIsAvailable.Setters.Add(new Setter(GridCell.BackgroundProperty, new SolidColorBrush(Colors.Black)));
            dataTriggerIsAvailable.Setters.Add(new Setter(GridCell.IsEnabledProperty, false));
            dataTriggerStyle.Triggers.Add(dataTriggerIsAvailable);


            var dataTriggerIsChanged = new DataTrigger();
            dataTriggerIsChanged.Binding = new Binding(String.Format("Cells[{0}].VM.IsChanged", i));
            dataTriggerIsChanged.Value = true;
            dataTriggerIsChanged.Setters.Add(new Setter(GridCell.BackgroundProperty, new SolidColorBrush(Colors.Red)));
            dataTriggerStyle.Triggers.Add(dataTriggerIsChanged);

            col.CellStyle = dataTriggerStyle;

            // Column visibility follows the C_ValTab_Column's own Visibility property, converted
            // to IsHidden by VisibilityToBoolConverter with parameter true.
            BindingOperations.SetBinding(col, GridColumn.IsHiddenProperty, new Binding("Visibility") { Source = c, Converter = new VisibilityToBoolConverter(), ConverterParameter = true });
            // ForceDisableEditing fixes the column as read-only with no binding. Otherwise
            // AllowEditing is bound to the column's IsEditable, which replaces the c.AllowEditing
            // value assigned earlier in this method.
            if (c.ForceDisableEditing)
            {
                col.AllowEditing = false;
            }
            else
            {
                BindingOperations.SetBinding(col, GridColumn.AllowEditingProperty, new Binding("IsEditable") { Source = c });
            }
            x_DataGrid.Columns.Add(col);
        }

        /// <summary>
        /// When a cell view model reports a new BytesString, the selected row's height is
        /// recalculated. The grid is given the selected item index plus one, and the visual
        /// container is told to measure again so the new height takes effect.
        /// </summary>
        private void SfDataGrid_InvalidateRowHeight(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "BytesString")
            {
                x_DataGrid.InvalidateRowHeight(x_DataGrid.SelectedIndex + 1);
                x_DataGrid.GetVisualContainer().InvalidateMeasureInfo();
            }
        }

        /// <summary>
        /// Supplies a custom height only for the row whose index equals idx. Event tables size by
        /// the number of items in the edited event list, Mios slot rows use a fixed 60, and
        /// resizable text rows use the auto-measured height plus padding.
        /// </summary>
        private void x_DataGrid_QueryRowHeight(object sender, QueryRowHeightEventArgs e)
        {
            // A negative idx means no row currently needs a custom height, so the grid's default
            // height is used.
            if (idx < 0) { return; }
            if (e.RowIndex != idx) { return; }
            double ht, cnt;
            // The current grid column picks the list that is counted: column 1 counts the input
            // items, and any other column counts the output items. Both lists belong to the event
            // in Cells[0] of the selected row.
            if (IsEvent)
            {
                ht = 150;
                if ((sender as SfDataGrid).Columns.IndexOf((sender as SfDataGrid).CurrentColumn) == 1)
                {
                    cnt = ((((sender as SfDataGrid).SelectedItem as C_ValTab_Row).Cells[0].VM) as VM_EventVal).Inp.MyItems.Count;
                }
                else
                {
                    cnt = ((((sender as SfDataGrid).SelectedItem as C_ValTab_Row).Cells[0].VM) as VM_EventVal).Outp.MyItems.Count;
                }
                // Each list entry is given 34 units plus a 10-unit margin, so 4 items give 146.
                // The starting value of 150 is always overwritten here.
                ht = cnt * 34 + 10;
                e.Height = ht;
                e.Handled = true;
                return;
            }
            // The fixed Mios height of 60 is applied only when it is taller than the grid's
            // default row height; otherwise the default row height is used.
            if (IsMiosSlowRow)
            {
                ht = 60;
                if (ht > x_DataGrid.RowHeight)
                {
                    e.Height = ht;
                    e.Handled = true;
                }
                return;
            }
            if (!IsTextBoxResizable)
            {
                return;
            }
            // Auto-measured heights above 32 get 14 extra units, so a measured 50 becomes 64;
            // heights of 32 or less keep the default.
            if(x_DataGrid.GridColumnSizer.GetAutoRowHeight(e.RowIndex, gridRowResizingOptions, out ht))
            {
                if(ht > 32)
                {
                    e.Height = ht + 14;
                    e.Handled = true;
                }
            }
            
        }

        /// <summary>
        /// Clamps value to the range from minValue to maxValue, then snaps it to a multiple of
        /// stepValue counted from zero, not from minValue. For example, with min 0, max 100 and
        /// step 5, 17 becomes 15 and 18 becomes 20, and an exact midpoint goes to the lower value.
        /// A stepValue of 0 throws DivideByZeroException.
        /// </summary>
        private int GetNearestValidValue(int value, int minValue, int maxValue, int stepValue)
        {
            value = Math.Max(minValue, Math.Min(value, maxValue));
            // previousValidValue and nextValidValue are the multiples of the step just below and
            // above the clamped value. For example, with step 5, 18 gives 15 and 20.
            int previousValidValue = (value - (value % stepValue));
            int nextValidValue = previousValidValue + stepValue;
            if (previousValidValue < minValue)
            {
                return Math.Min(nextValidValue, maxValue);
            }
            if (nextValidValue > maxValue)
            {
                return previousValidValue;
            }
            // If the lower multiple falls below minValue, the upper multiple is used, limited to
            // maxValue; if the upper multiple passes maxValue, the lower one is used. With min 3,
            // max 100 and step 5, a value of 4 gives the lower multiple 0, which is below 3, so 5
            // is returned.
            return ((value - previousValidValue) > (nextValidValue - value)) ? nextValidValue : previousValidValue;
        }

        /// <summary>
        /// Runs when a cell edit ends. It resets the custom row height, then checks the edited
        /// number against the cell's range and step. An integer that is not valid is snapped, and
        /// the user is told; a double that changes under validation only marks the ancestor device
        /// configuration's write to be stopped.
        /// </summary>
        private void x_DataGrid_CurrentCellEndEdit(object sender, CurrentCellEndEditEventArgs args)
        {
            this.idx = -1;
            // Clearing idx and forcing the row back to the grid's RowHeight undoes any enlarged
            // height set by QueryRowHeight while the cell was being edited.
            x_DataGrid.InvalidateRowHeight(args.RowColumnIndex.RowIndex);

            var p = x_DataGrid.GetVisualContainer();
            p.RowHeights[args.RowColumnIndex.RowIndex] = x_DataGrid.RowHeight;
            p.InvalidateMeasure();
            // Column 0 is the row-name column and has no cell, so checks run only for later
            // columns; cell index = grid column index - 1.
            if (args.RowColumnIndex.ColumnIndex > 0)
            {
                try
                {
                    var sitem = (sender as SelDataGrid).SelectedItem;
                    if (sitem == null)
                    {
                        return;
                    }
                    var vm = (sitem as C_ValTab_Row).Cells[args.RowColumnIndex.ColumnIndex - 1].VM;
                    var col = (sender as SelDataGrid).Columns[args.RowColumnIndex.ColumnIndex];
                    if ((col is GridNumericColumn) && (vm is VM_IntVal))
                    {
                        VM_IntVal vmi = (VM_IntVal)vm;
                        GridNumericColumn gridTemplateColumn = col as GridNumericColumn;

                        // The numeric column's own limits are opened to the full int range, with 0
                        // as the minimum for unsigned cells, so the grid does not clamp the value
                        // itself. The range and step check is left to GetNearestValidValue.
                        if (vm is VM_UIntVal)
                        {
                            gridTemplateColumn.MinValue = 0;
                            gridTemplateColumn.MaxValue = int.MaxValue;
                        }
                        else if (vm is VM_IntVal)
                        {
                            gridTemplateColumn.MinValue = int.MinValue;
                            gridTemplateColumn.MaxValue = int.MaxValue;
                        }

                        // For example, with MinVal 0, MaxVal 100 and StepVal 5, an entry of 18
                        // snaps to 20: the pending write on the enclosing Con_DeviceConfig's view
                        // model is aborted, an error box shows the valid range, and Val is set to
                        // 20.
                        int nearestValidValue = GetNearestValidValue(vmi.ValInt, vmi.MinVal, vmi.MaxVal, vmi.StepVal);
                        if (nearestValidValue != vmi.ValInt)
                        {
                            Con_DeviceConfig MyDevCfg = x_DataGrid.FindAncestor<Con_DeviceConfig>();
                            if(MyDevCfg != null)
                            {
                                if(MyDevCfg.DataContext is VM_DeviceConfig)
                                {
                                    (MyDevCfg.DataContext as VM_DeviceConfig).AbortWriteOperationInProgress = true;
                                }
                            }
                            string sMessage = IXNEREN.Translates.TM_Text.GivenValueIsNotValid + ".\n";
                            sMessage += Con_IntVal.GetValueRangeInfo(vmi.MinVal, vmi.MaxVal, vmi.StepVal);
                            IXNEREN.Share.MessageBox.WPFMessageBox.Show(Application.Current.MainWindow, sMessage, TM_Text.InvalidValue, IXNEREN.Share.MessageBox.MessageBoxButton.OK, MessageBoxImage.Error);
                            vmi.Val = nearestValidValue;
                        }
                    }
                    else if ((col is GridNumericColumn) && (vm is VM_DoubleVal))
                    {
                        // Doubles are passed through the view model's ValidateValue. If the result
                        // differs from the entered value, the device write in progress is flagged
                        // for abort; no message is shown.
                        VM_DoubleVal vmd = (VM_DoubleVal)vm;
                        double valBefore = vmd.ValUI;
                        double vmdValUI = vmd.ValUI;
                        vmdValUI = vmd.ValidateValue(vmdValUI);
                        // Any exception in these checks is caught and ignored, and the
                        // property-changed handler is still detached from the edited cell's view
                        // model afterwards.
                        if (valBefore != vmdValUI)
                        {
                            Con_DeviceConfig MyDevCfg = x_DataGrid.FindAncestor<Con_DeviceConfig>();
                            if (MyDevCfg != null)
                            {
                                if (MyDevCfg.DataContext is VM_DeviceConfig)
                                {
                                    (MyDevCfg.DataContext as VM_DeviceConfig).AbortWriteOperationInProgress = true;
                                }
                            }
                        }
                    }
                }
                catch
                {

                }
                ((((sender as SelDataGrid).SelectedItem as C_ValTab_Row).Cells[args.RowColumnIndex.ColumnIndex - 1].VM) as INotifyPropertyChanged).PropertyChanged -= this.SfDataGrid_InvalidateRowHeight;
            }
        }

        /// <summary>
        /// Publishes the activated cell's view model to the grid as CurrentCellVM. For integer
        /// cells whose AdditionalInfo starts with "(Available", it then schedules the cell to enter
        /// edit mode with its IntegerTextBox focused; all exceptions are ignored.
        /// </summary>
        public void CurrentCell_Activated(object sender, CurrentCellActivatedEventArgs e)
        {
            try
            {
                object cell = (sender as SelDataGrid).CurrentCellInfo.RowData;
                if (cell == null)
                {
                    return;
                }
                // The activated grid column index is shifted by one to skip the row-name column,
                // giving the cell index within the row.
                var vm = (cell as C_ValTab_Row).Cells[e.CurrentRowColumnIndex.ColumnIndex - 1].VM;
                x_DataGrid.CurrentCellVM = vm;
                // Focus the IntegerTextBox control in the current cell
                var vmInt = vm as VM_IntVal;
                if (vmInt == null || vmInt.AdditionalInfo == null || !vmInt.AdditionalInfo.StartsWith("(Available"))
                {
                    return;
                }

                // Use dispatcher to ensure the focus happens after the cell is ready
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    FocusIntegerTextBoxInCurrentCell();
                }), System.Windows.Threading.DispatcherPriority.Render);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Starts editing the current cell, then queues the focus step at Background priority. That
        /// priority runs after pending render and layout work, so the edit template's
        /// IntegerTextBox exists by the time it is searched for.
        /// </summary>
        private void FocusIntegerTextBoxInCurrentCell()
        {
            try
            {
                // Start editing the current cell first
                 x_DataGrid.SelectionController.CurrentCellManager.BeginEdit();

                // Use dispatcher to ensure the edit UI is ready
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // Selecting all text lets the user type a replacement value at once.
                    var integerTextBox = FindIntegerTextBoxInCurrentCell();
                    if (integerTextBox != null)
                    {
                        integerTextBox.Focus();
                        Keyboard.Focus(integerTextBox);
                        integerTextBox.SelectAll();
                    }
                }), System.Windows.Threading.DispatcherPriority.Background);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Finds the IntegerTextBox that belongs to the current row. It walks each row presenter in
        /// the visual container, takes the first IntegerTextBox found in it, and returns the one
        /// whose row has the same RowName as the current row; any failure returns null.
        /// </summary>
        private IntegerTextBox FindIntegerTextBoxInCurrentCell()
        {
            try
            {
                var currentCell = x_DataGrid.CurrentCellInfo;
                // The exact-type check excludes rows whose data is not a plain C_ValTab_Row,
                // including subclasses.
                if (currentCell == null || currentCell.RowData.GetType() != typeof(C_ValTab_Row))
                {
                    return null;
                }

                // Find the visual element for the current cell
                var visualContainer = x_DataGrid.GetVisualContainer();
                if(visualContainer == null) { return null; }
                foreach (UIElement rowPresenter in visualContainer.Children)
                {
                    if(rowPresenter != null)
                    {
                        var intTextbox = FindVisualChild<IntegerTextBox>(rowPresenter);

                        if(intTextbox != null)
                        {
                            // Rows are matched by RowName, so when two rows share a name, the
                            // first presenter in visual-child order wins.
                            if((intTextbox.DataContext as C_ValTab_Row).RowName == (currentCell.RowData as C_ValTab_Row).RowName)
                            {
                                return intTextbox;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Depth-first, pre-order search that returns the first descendant of type T, or null when
        /// there is none or parent is null.
        /// </summary>
        private T FindVisualChild<T>(DependencyObject parent) where T : DependencyObject
        {
            if (parent == null) 
                return null;

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);

                if (child is T)
                    return (T)child;

                var childOfChild = FindVisualChild<T>(child);
                if (childOfChild != null)
                    return childOfChild;
            }
            return null;
        }

        /// <summary>
        /// Allowed-character pattern for the string editors; the pattern describes a single
        /// character, and it is wrapped as ^pattern*$ to test whole strings. Null or empty disables
        /// all three filters.
        /// </summary>
        public string RegexAllowedChars { get; private set; }

        /// <summary>
        /// Cleans text that has bypassed the typing filter, such as pasted text. If the whole text
        /// does not match, it removes every character that fails the pattern on its own and keeps
        /// the caret at the same distance from the end. Setting Text raises this event again, but
        /// the cleaned text then matches and the handler returns early.
        /// </summary>
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if(string.IsNullOrEmpty(RegexAllowedChars))
                {
                    return;
                }
                var textBox = sender as TextBox;
                if (!Regex.IsMatch(textBox.Text, $@"^{RegexAllowedChars}*$"))
                {
                    // The caret is stored as its distance from the end, because removed characters
                    // before it would shift an index counted from the start. For example, with the
                    // pattern [0-9], "12a3" with the caret after "a" gives len 1; the cleaned
                    // "123" puts the caret at 3 - 1 = 2.
                    var len = textBox.Text.Length - textBox.SelectionStart;
                    // The text is encoded with the ISO-8859-8 code page and the bytes are decoded
                    // as UTF-8 before the per-character filter runs.
                    byte[] bytes = System.Text.Encoding.GetEncoding("ISO-8859-8").GetBytes(textBox.Text);
                    textBox.Text = System.Text.Encoding.UTF8.GetString(bytes);
                    string textBoxText = textBox.Text;
                    // Each character is tested on its own against the pattern, without anchors, so
                    // it is kept if the pattern matches it.
                    string newText = new string(textBoxText.Where(c => Regex.IsMatch(c.ToString(), RegexAllowedChars)).ToArray());
                    if (newText != textBoxText)
                    {
                        textBox.Text = newText;
                    }
                    textBox.CaretIndex = textBox.Text.Length - len;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Rejects typed input unless all of it matches the allowed pattern. Exceptions, for
        /// example from an invalid pattern, are ignored, and in that case the input goes through.
        /// </summary>
        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(RegexAllowedChars))
                {
                    return;
                }
                if (!Regex.IsMatch(e.Text, $@"^{RegexAllowedChars}*$"))
                {
                    e.Handled = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Tests a space against the same pattern at key-down and blocks the key when a space is
        /// not allowed; with no pattern, spaces pass.
        /// </summary>
        private void TextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space && !string.IsNullOrEmpty(RegexAllowedChars) && !Regex.IsMatch(" ", $@"^{RegexAllowedChars}*$"))
            {
                e.Handled = true;
            }
        }
    }
}

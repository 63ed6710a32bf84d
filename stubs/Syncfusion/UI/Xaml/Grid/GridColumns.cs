// Stand-in for the Syncfusion WPF control library: the grid's columns, each a DataGrid column bound to MappingName.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Syncfusion.UI.Xaml.Grid.Cells;

namespace Syncfusion.UI.Xaml.Grid
{
    /// <summary>
    /// Only Auto and Star exist here. Syncfusion also has None, which keeps columns at their set
    /// widths, and modes such as SizeToCells and SizeToHeader.
    /// </summary>
    public enum GridLengthUnitType
    {
        Auto,
        Star,
    }

    /// <summary>A grid cell; styles written for it are applied to the DataGrid's cells.</summary>
    public class GridCell : ContentControl
    {
    }

    /// <summary>The columns of an SfDataGrid, also found by MappingName.</summary>
    public class Columns : ObservableCollection<GridColumn>
    {
        public GridColumn this[string mappingName] => this.FirstOrDefault(c => c.MappingName == mappingName);
    }

    public abstract class GridColumn : DataGridColumn
    {
        public static readonly DependencyProperty AllowEditingProperty = DependencyProperty.Register("AllowEditing", typeof(bool), typeof(GridColumn),
            new PropertyMetadata(false, (d, e) => ((GridColumn)d).ApplyEditing()));
        public static readonly DependencyProperty IsHiddenProperty = DependencyProperty.Register("IsHidden", typeof(bool), typeof(GridColumn),
            new PropertyMetadata(false, (d, e) => ((GridColumn)d).Visibility = (bool)e.NewValue ? Visibility.Collapsed : Visibility.Visible));
        public static readonly DependencyProperty MappingNameProperty = DependencyProperty.Register("MappingName", typeof(string), typeof(GridColumn),
            new PropertyMetadata(null, (d, e) => ((GridColumn)d).SortMemberPath = (string)e.NewValue));
        public static readonly DependencyProperty HeaderTextProperty = DependencyProperty.Register("HeaderText", typeof(string), typeof(GridColumn),
            new PropertyMetadata(null, (d, e) => ((GridColumn)d).Header = e.NewValue));

        private double _width = double.NaN;
        private Binding _valueBinding;
        private Style _cellStyle;

        public string MappingName { get => (string)GetValue(MappingNameProperty); set => SetValue(MappingNameProperty, value); }
        public string HeaderText { get => (string)GetValue(HeaderTextProperty); set => SetValue(HeaderTextProperty, value); }
        public bool AllowEditing { get => (bool)GetValue(AllowEditingProperty); set => SetValue(AllowEditingProperty, value); }
        public bool IsHidden { get => (bool)GetValue(IsHiddenProperty); set => SetValue(IsHiddenProperty, value); }
        public bool AllowFocus { get; set; } = true;

        /// <summary>Width in pixels; NaN or 0 lets the column size itself.</summary>
        public new double Width
        {
            get => _width;
            set
            {
                _width = value;
                base.Width = double.IsNaN(value) || value <= 0 ? DataGridLength.Auto : new DataGridLength(value);
            }
        }

        public double MinimumWidth { get => MinWidth; set => MinWidth = value; }

        public GridLengthUnitType ColumnSizer
        {
            set => base.Width = value == GridLengthUnitType.Star ? new DataGridLength(1, DataGridLengthUnitType.Star) : DataGridLength.Auto;
        }

        /// <summary>
        /// In this stub, setting this replaces the column's whole HeaderStyle and the value cannot
        /// be read back. In Syncfusion it is a property of its own, beside HeaderStyle.
        /// </summary>
        public HorizontalAlignment HorizontalHeaderContentAlignment
        {
            set => HeaderStyle = new Style(typeof(System.Windows.Controls.Primitives.DataGridColumnHeader)) { Setters = { new Setter(Control.HorizontalContentAlignmentProperty, value) } };
        }

        /// <summary>The binding from a record to the cell's value; by default the MappingName path.</summary>
        public Binding ValueBinding
        {
            get => _valueBinding ?? new Binding(MappingName ?? "") { Mode = AllowEditing ? BindingMode.TwoWay : BindingMode.OneWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged };
            set => _valueBinding = value;
        }

        /// <summary>A style for GridCell (or DataGridCell), copied onto a DataGridCell style.</summary>
        public new Style CellStyle
        {
            get => _cellStyle;
            set
            {
                _cellStyle = value;
                base.CellStyle = ToCellStyle(value);
            }
        }

        /// <summary>Raised whenever one of the column's properties changes.</summary>
        public event EventHandler Changed;

        /// <summary>Tells the column that a property changed, so that it is applied again.</summary>
        public void OnDependencyPropertyChanged(string propertyName, DependencyPropertyChangedEventArgs e)
        {
            if (propertyName == "AllowEditing") ApplyEditing();
            Changed?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>A column edits as its own AllowEditing says where that is set, else as the grid's does.</summary>
        internal void ApplyEditing()
        {
            bool own = ReadLocalValue(AllowEditingProperty) != DependencyProperty.UnsetValue;
            IsReadOnly = !(own ? AllowEditing : Grid?.AllowEditing ?? false);
        }

        // One DataGridCell style per source style, however many cells take it.
        private static readonly ConditionalWeakTable<Style, Style> CellStyles = new ConditionalWeakTable<Style, Style>();

        internal static Style ToCellStyle(Style style)
        {
            if (style == null || style.TargetType == null || style.TargetType.IsAssignableFrom(typeof(DataGridCell))) return style;
            return CellStyles.GetValue(style, source =>
            {
                var cellStyle = new Style(typeof(DataGridCell));
                foreach (SetterBase setter in source.Setters) cellStyle.Setters.Add(setter);
                foreach (TriggerBase trigger in source.Triggers) cellStyle.Triggers.Add(trigger);
                return cellStyle;
            });
        }

        internal SfDataGrid Grid => DataGridOwner as SfDataGrid;

        /// <summary>A template that shows the record in the cell instead of the column's own display.</summary>
        public DataTemplate CellTemplate { get; set; }

        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem) =>
            CellTemplate != null ? new ContentPresenter { Content = dataItem, ContentTemplate = CellTemplate } : GenerateDisplay(cell, dataItem);

        protected abstract FrameworkElement GenerateDisplay(DataGridCell cell, object dataItem);

        protected TextBlock DisplayText(object dataItem)
        {
            var text = new TextBlock { Margin = new Thickness(2, 0, 2, 0), VerticalAlignment = VerticalAlignment.Center };
            var binding = ValueBinding;
            text.SetBinding(TextBlock.TextProperty, new Binding { Path = binding.Path, Converter = binding.Converter, ConverterParameter = binding.ConverterParameter, StringFormat = binding.StringFormat, Mode = BindingMode.OneWay });
            return text;
        }

        protected TextBox EditText(object dataItem)
        {
            var box = new TextBox { BorderThickness = new Thickness(0) };
            var binding = ValueBinding;
            box.SetBinding(TextBox.TextProperty, new Binding { Path = binding.Path, Converter = binding.Converter, ConverterParameter = binding.ConverterParameter, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.LostFocus });
            box.Loaded += (s, e) => { box.Focus(); box.SelectAll(); };
            return box;
        }
    }

    public class GridTextColumn : GridColumn
    {
        public TextWrapping TextWrapping { get; set; }

        protected override FrameworkElement GenerateDisplay(DataGridCell cell, object dataItem)
        {
            var text = DisplayText(dataItem);
            text.TextWrapping = TextWrapping;
            return text;
        }

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            var box = EditText(dataItem);
            box.TextWrapping = TextWrapping;
            return box;
        }
    }

    public class GridNumericColumn : GridColumn
    {
        public int NumberDecimalDigits { get; set; } = 2;
        public double MinValue { get; set; } = double.MinValue;
        public double MaxValue { get; set; } = double.MaxValue;

        protected override FrameworkElement GenerateDisplay(DataGridCell cell, object dataItem)
        {
            var text = DisplayText(dataItem);
            text.HorizontalAlignment = HorizontalAlignment.Right;
            text.SetBinding(TextBlock.TextProperty, new Binding { Path = ValueBinding.Path, Mode = BindingMode.OneWay, StringFormat = "F" + NumberDecimalDigits });
            return text;
        }

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            var box = new Syncfusion.Windows.Shared.UpDown { NumberDecimalDigits = NumberDecimalDigits, MinValue = MinValue, MaxValue = MaxValue, BorderThickness = new Thickness(0) };
            box.SetBinding(Syncfusion.Windows.Shared.UpDown.ValueProperty, new Binding { Path = ValueBinding.Path, Mode = BindingMode.TwoWay });
            box.Loaded += (s, e) => { box.Focus(); box.SelectAll(); };
            return box;
        }
    }

    /// <summary>
    /// In this stub the value is shown and edited as plain text in a TextBox, unlike Syncfusion,
    /// which edits dates with a date-time editor.
    /// </summary>
    public class GridDateTimeColumn : GridColumn
    {
        protected override FrameworkElement GenerateDisplay(DataGridCell cell, object dataItem) => DisplayText(dataItem);

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem) => EditText(dataItem);
    }

    /// <summary>A check box that writes its value as soon as it is clicked.</summary>
    public class GridCheckBoxColumn : GridColumn
    {
        protected override FrameworkElement GenerateDisplay(DataGridCell cell, object dataItem)
        {
            var box = new CheckBox { HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center, IsEnabled = AllowEditing };
            box.SetBinding(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, new Binding { Path = ValueBinding.Path, Mode = AllowEditing ? BindingMode.TwoWay : BindingMode.OneWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            box.Click += (s, e) => Grid?.OnCellValueChanged(this, dataItem);
            return box;
        }

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem) => GenerateElement(cell, dataItem);
    }

    public class GridComboBoxColumn : GridColumn
    {
        public IEnumerable ItemsSource { get; set; }
        public string SelectedValuePath { get; set; }
        public string DisplayMemberPath { get; set; }

        protected override FrameworkElement GenerateDisplay(DataGridCell cell, object dataItem)
        {
            var text = new TextBlock { Margin = new Thickness(2, 0, 2, 0), VerticalAlignment = VerticalAlignment.Center };
            // The shown text is the DisplayMemberPath of the entry whose SelectedValuePath value is the cell's value.
            var combo = new ComboBox { ItemsSource = ItemsSource, SelectedValuePath = SelectedValuePath, DisplayMemberPath = DisplayMemberPath };
            combo.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedValueProperty, new Binding { Path = ValueBinding.Path, Mode = BindingMode.OneWay });
            combo.SetBinding(FrameworkElement.DataContextProperty, new Binding("DataContext") { Source = text });
            text.SetBinding(TextBlock.TextProperty, new Binding("Text") { Source = combo });
            return text;
        }

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            var combo = new ComboBox { ItemsSource = ItemsSource, SelectedValuePath = SelectedValuePath, DisplayMemberPath = DisplayMemberPath };
            combo.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedValueProperty, new Binding { Path = ValueBinding.Path, Mode = BindingMode.TwoWay });
            var renderer = Grid?.CellRenderers.Get("ComboBox") as GridCellComboBoxRenderer;
            renderer?.OnInitializeEditElement(new DataColumnBase(this, dataItem), combo, dataItem);
            combo.Loaded += (s, e) => { if (renderer != null) renderer.EditElementLoaded(s, e); else combo.IsDropDownOpen = true; };
            combo.SelectionChanged += (s, e) => Grid?.OnDropDownSelectionChanged(this, dataItem, combo);
            return combo;
        }
    }

    public class GridTemplateColumn : GridColumn
    {
        public DataTemplate EditTemplate { get; set; }

        protected override FrameworkElement GenerateDisplay(DataGridCell cell, object dataItem) => new ContentPresenter { Content = dataItem };

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem) => new ContentPresenter { Content = dataItem, ContentTemplate = EditTemplate ?? CellTemplate };
    }

    /// <summary>A column of one record, as handed to cell renderers.</summary>
    public class DataColumnBase
    {
        internal DataColumnBase(GridColumn column, object rowData)
        {
            GridColumn = column;
            RowData = rowData;
        }

        public GridColumn GridColumn { get; }
        public object RowData { get; }
    }
}

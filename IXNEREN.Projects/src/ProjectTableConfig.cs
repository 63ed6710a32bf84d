/*
 * Turns an array of dynamic MAC status entries into the columns and rows of a value table.
 * VM_TableConfig reacts to its own Val changing by clearing its two observable collections and
 * handing them to a fresh TableConfigBuilder. Each entry of a known status type becomes one
 * read-only row, and the first such entry also sets the column headers. The builder gathers
 * columns and rows in private lists, pads short rows, and copies everything into the observable
 * collections only in Build, so a rebuild that skips Build leaves the table empty.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using IXNEREN.Share;
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Projects
{
    public class VM_TableConfig : VM_BaseVal
    {
        /// <summary>
        /// The same collection instances are cleared and refilled on every rebuild and are never
        /// replaced, so bindings to Columns and Rows stay attached.
        /// </summary>
        private readonly ObservableCollection<C_ValTab_Column> _columns;
        private readonly ObservableCollection<C_ValTab_Row> _rows;

        private const string COL_NAME_MAC = "MAC";

        private const string COL_NAME_AGE = "AGE";

        private const string COL_NAME_SLOT = "SLOT";

        private const string COL_NAME_ENTRY_TYPE = "TYPE";

        public ObservableCollection<C_ValTab_Column> Columns => _columns;

        public ObservableCollection<C_ValTab_Row> Rows => _rows;

        public VM_TableConfig()
        {
            PropertyChanged += VM_TableConfig_PropertyChanged;

            _columns = new ObservableCollection<C_ValTab_Column>();
            _rows = new ObservableCollection<C_ValTab_Row>();
        }

        private void VM_TableConfig_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other property changes are ignored. A Val that is not a DynamicMacBaseStatus array
            // leaves the current table as it is and does not clear it.
            if (!e.PropertyName.Equals(nameof(Val)))
                return;

            if (!(Val is DynamicMacBaseStatus[] dynamicMacs))
                return;

            // Build only appends, so without clearing both collections first every Val change
            // would add another copy of the table.
            Rows.Clear();
            Columns.Clear();

            var builder = TableConfigBuilder.Create(Columns, Rows);

            // A fresh builder has no columns, so MAC is always the first column. The populate
            // methods test ColumnCount == 1 to see that only this column exists so far.
            if (builder.ColumnCount == 0)
                builder.AddColumn<VM_MacVal>(COL_NAME_MAC);

            // Entries are dispatched by runtime type. An entry of any other status type produces
            // no row and no columns.
            for (var i = 0; i < dynamicMacs.Length; i++)
            {
                var dynamicMac = dynamicMacs[i];
                if (dynamicMac is DynamicMacDX107Status dynamicMacDX107Status)
                {
                    PopulateDynamicMacDx107Status(builder, dynamicMacDX107Status, dynamicMac.Mac);
                }
                else
                {
                    if (dynamicMac is DynamicMac6097Status dynamicMac6097Status)
                    {
                        PopulateDynamicMac6097Status(builder, dynamicMac6097Status, dynamicMac.Mac);
                    }
                    else
                    {
                        if (dynamicMac is DynamicMacBbStatus dynamicMacBbStatus)
                        {
                            PopulateDynamicMacBbStatusStatus(builder, dynamicMacBbStatus, dynamicMac.Mac);
                        }
                    }
                }
            }

            builder.Build();
        }

        /// <summary>
        /// Row layout: MAC, integer age, slot, then one boolean cell per port. For example, a first
        /// entry with 4 ports creates the columns MAC, AGE, SLOT and four port columns, 7 in all.
        /// </summary>
        private void PopulateDynamicMacBbStatusStatus(TableConfigBuilder builder, DynamicMacBbStatus macDynamicBbStatus,
            MacAddr mac)
        {
            // RowCount is read before the row is added, so rows are numbered from 1: the first row
            // is named "1", the second "2".
            var tmpValTabRow = new C_ValTab_Row { RowName = $"{builder.RowCount + 1}" };

            // The lambda runs inside AddRow before the row is stored, so the row already holds all
            // its cells when it joins the builder's list.
            builder.AddRow(tmpValTabRow, row =>
            {
                // The value is passed as both value and default so the two start equal. The false
                // flag makes every generated cell read-only.
                builder.AddCell<VM_MacVal>(row, mac, mac, false);

                builder.AddCell<VM_IntVal>(row, macDynamicBbStatus.Age, macDynamicBbStatus.Age, false);

                builder.AddCell<VM_IntVal>(row, macDynamicBbStatus.Slot, macDynamicBbStatus.Slot, false);

                for (var i = 0; i < macDynamicBbStatus.Ports.Count; i++)
                {
                    builder.AddCell<VM_BoolVal>(row, macDynamicBbStatus.Ports[i].Value,
                        macDynamicBbStatus.Ports[i].Value, false);
                }
            });

            // Only the first populated entry reaches this point with just the MAC column. Later
            // entries add no headers, even when their type or port count differs, and rows shorter
            // than the header set are padded in Build.
            if (builder.ColumnCount == 1)
            {
                builder.AddColumn<VM_IntVal>(COL_NAME_AGE);
                builder.AddColumn<VM_IntVal>(COL_NAME_SLOT);

                for (var i = 0; i < macDynamicBbStatus.Ports.Count; i++)
                    builder.AddColumn<VM_BoolVal>(macDynamicBbStatus.Ports[i].Name);
            }
        }

        /// <summary>
        /// Row layout: MAC, entry type name, age text, then one boolean cell per item. As a first
        /// entry with 3 items, it creates the columns MAC, TYPE, AGE and three item columns.
        /// </summary>
        private void PopulateDynamicMac6097Status(TableConfigBuilder builder, DynamicMac6097Status macDynamic6097Status,
            MacAddr mac)
        {
            var tmpValTabRow = new C_ValTab_Row { RowName = $"{builder.RowCount + 1}" };

            builder.AddRow(tmpValTabRow, row =>
            {
                builder.AddCell<VM_MacVal>(row, mac, mac, false);

                builder.AddCell<VM_StringVal>(row,
                    macDynamic6097Status.EntryType.GetName(),
                    macDynamic6097Status.EntryType.GetName(),
                    false);

                builder.AddCell<VM_StringVal>(row, macDynamic6097Status.AgeString,
                    macDynamic6097Status.AgeString, false);

                for (var i = 0; i < macDynamic6097Status.Items.Count; i++)
                {
                    builder.AddCell<VM_BoolVal>(row,
                        macDynamic6097Status.Items[i].Value,
                        macDynamic6097Status.Items[i].Value,
                        false);
                }
            });

            // Same first-entry rule as above. Here AGE holds text, so it is a string column.
            if (builder.ColumnCount == 1)
            {
                builder.AddColumn<VM_StringVal>(COL_NAME_ENTRY_TYPE);

                builder.AddColumn<VM_StringVal>(COL_NAME_AGE);

                for (var i = 0; i < macDynamic6097Status.Items.Count; i++)
                    builder.AddColumn<VM_BoolVal>(macDynamic6097Status.Items[i].Name);
            }
        }

        /// <summary>
        /// Row layout: MAC, integer age and one boolean cell per item, with no slot or type column.
        /// </summary>
        private void PopulateDynamicMacDx107Status(TableConfigBuilder builder,
            DynamicMacDX107Status macDynamicDx107Status, MacAddr mac)
        {
            var tmpValTabRow = new C_ValTab_Row { RowName = $"{builder.RowCount + 1}" };

            builder.AddRow(tmpValTabRow, row =>
            {
                builder.AddCell<VM_MacVal>(row, mac, mac, false);

                builder.AddCell<VM_IntVal>(row,
                    macDynamicDx107Status.Age,
                    macDynamicDx107Status.Age,
                    false);

                for (var i = 0; i < macDynamicDx107Status.Items.Count; i++)
                {
                    builder.AddCell<VM_BoolVal>(row,
                        macDynamicDx107Status.Items[i].Value,
                        macDynamicDx107Status.Items[i].Value,
                        false);
                }
            });

            if (builder.ColumnCount == 1)
            {
                builder.AddColumn<VM_IntVal>(COL_NAME_AGE);

                for (var i = 0; i < macDynamicDx107Status.Items.Count; i++)
                    builder.AddColumn<VM_BoolVal>(macDynamicDx107Status.Items[i].Name);
            }
        }
    }


    /// <summary>
    /// Collects columns and rows privately and writes them to the caller's observable collections
    /// in one pass in Build. Every Add method returns the builder so calls can be chained.
    /// </summary>
    public class TableConfigBuilder
    {
        private readonly System.Collections.Generic.List<C_ValTab_Column> _valTab_Columns;
        private readonly System.Collections.Generic.List<C_ValTab_Row> _valTab_Rows;

        private readonly ObservableCollection<C_ValTab_Column> _obsColumns;
        private readonly ObservableCollection<C_ValTab_Row> _obsRows;

        public int ColumnCount => _valTab_Columns.Count;

        public int RowCount => _valTab_Rows.Count;

        private TableConfigBuilder(ObservableCollection<C_ValTab_Column> columns,
            ObservableCollection<C_ValTab_Row> rows)
        {
            _valTab_Columns = new System.Collections.Generic.List<C_ValTab_Column>(12);
            _valTab_Rows = new System.Collections.Generic.List<C_ValTab_Row>(12);

            _obsColumns = columns;
            _obsRows = rows;
        }

        public static TableConfigBuilder Create(ObservableCollection<C_ValTab_Column> columns,
            ObservableCollection<C_ValTab_Row> rows)
        {
            return new TableConfigBuilder(columns, rows);
        }

        public TableConfigBuilder AddColumn(C_ValTab_Column column)
        {
            if (column == null)
                throw new ArgumentNullException(nameof(column));

            _valTab_Columns.Add(column);

            return this;
        }

        /// <summary>
        /// The optional transform can modify the column before it is stored. A null transform
        /// stores the column unchanged.
        /// </summary>
        public TableConfigBuilder AddColumn(C_ValTab_Column column, Action<C_ValTab_Column> columnTransform = null)
        {
            if (column == null)
                throw new ArgumentNullException(nameof(column));

            columnTransform?.Invoke(column);

            _valTab_Columns.Add(column);

            return this;
        }

        /// <summary>
        /// Creates a column with the given header and a new view model of TColumnVM. A null, empty
        /// or whitespace name throws ArgumentNullException.
        /// </summary>
        public TableConfigBuilder AddColumn<TColumnVM>(
            string columnName) where TColumnVM : VM_BaseVal, new()
        {
            if (string.IsNullOrWhiteSpace(columnName))
                throw new ArgumentNullException(nameof(columnName));

            var newColumn = new C_ValTab_Column
            {
                ColName = columnName,
                VM = new TColumnVM()
            };

            _valTab_Columns.Add(newColumn);

            return this;
        }

        public TableConfigBuilder AddRow(C_ValTab_Row row)
        {
            if (row == null)
                throw new ArgumentNullException(nameof(row));

            _valTab_Rows.Add(row);

            return this;
        }

        /// <summary>
        /// The transform runs before the row is stored, which is how the populate methods put cells
        /// into the row they are adding.
        /// </summary>
        public TableConfigBuilder AddRow(C_ValTab_Row row, Action<C_ValTab_Row> rowTransform = null)
        {
            if (row == null)
                throw new ArgumentNullException(nameof(row));

            rowTransform?.Invoke(row);

            _valTab_Rows.Add(row);

            return this;
        }

        public TableConfigBuilder AddRow<TRowVM>(string rowName) where TRowVM : VM_BaseVal, new()
        {
            if (string.IsNullOrWhiteSpace(rowName))
                throw new ArgumentNullException(nameof(rowName));

            var newRow = new C_ValTab_Row
            {
                RowName = rowName
            };

            _valTab_Rows.Add(newRow);

            return this;
        }

        /// <summary>
        /// Appends to the row's own Cells list, not to a builder list. The new view model of type
        /// TCellVM carries the value, the default and the editable flag.
        /// </summary>
        public TableConfigBuilder AddCell<TCellVM>(C_ValTab_Row row, object val, object valDef,
            bool isEditable) where TCellVM : VM_BaseVal, new()
        {
            if (row == null)
                throw new ArgumentNullException(nameof(row));

            row.Cells.Add(new C_ValTab_Cell
            {
                VM = new TCellVM
                {
                    Val = val,
                    ValDef = valDef,
                    IsEditable = isEditable
                }
            });

            return this;
        }

        /// <summary>
        /// Brings every row up to ColumnCount cells by appending cells marked unavailable; rows
        /// that are already as long or longer are left alone. For example, with 7 columns a 4-cell
        /// row gets 3 unavailable cells. A short row whose Cells list is empty or ends in null
        /// throws.
        /// </summary>
        private void AddMissingCells()
        {
            foreach (var tmpRow in _valTab_Rows)
            {
                if (tmpRow.Cells.Count >= ColumnCount)
                    continue;

                var start = tmpRow.Cells.Count;

                if (tmpRow.Cells.LastOrDefault() == null)
                    throw new Exception("prop: C_ValTab_Cell should not be null -> in VM_TableConfig");

                for (var i = start; i < ColumnCount; i++)
                {
                    tmpRow.Cells.Add(new C_ValTab_Cell { IsAvailable = false });
                }
            }
        }

        /// <summary>
        /// Padding runs first so that rows are complete before they enter the bound collection.
        /// Columns are published before rows.
        /// </summary>
        public void Build()
        {
            AddMissingCells();

            foreach (var tmpColumn in _valTab_Columns)
            {
                _obsColumns.Add(tmpColumn);
            }

            foreach (var tmpRow in _valTab_Rows)
            {
                _obsRows.Add(tmpRow);
            }
        }
    }
}

/*
 * Shows every firmware reported by FwContainer.Instance.FirmwaresFound in a Syncfusion SfDataGrid,
 * flags firmware whose file is missing and files under the Firmwares folder that no firmware
 * claims, and lets the user step through, copy and open these entries. On Loaded the window fills
 * a DataTable of eight string columns with one row per firmware and appends a row for each excess
 * file. Each problem is recorded as a FirmwareError that holds a DataTable row index. Only after
 * that does it bind the table's DefaultView, sort, expand one group and swap device names. The
 * DataTable _dt, the error list with its cursor _currentErrIdx, and the two device-name
 * dictionaries filled while rows are built are shared by the later handlers. Error navigation
 * turns the stored DataTable index into a view record index, selects that row, and sets
 * _selectionChangedBy so that the following SelectionChanged event scrolls the row into place.
 */
using IXNEREN.Share;
using Syncfusion.Data;
using Syncfusion.Data.Extensions;
using Syncfusion.UI.Xaml.Grid;
using Syncfusion.UI.Xaml.Grid.Cells;
using Syncfusion.UI.Xaml.Grid.Helpers;
using Syncfusion.UI.Xaml.Grid.RowFilter;
using Syncfusion.UI.Xaml.ScrollAxis;
using Syncfusion.Windows.Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using IXNEREN.Share.MessageBox;
using IXNEREN.Translates;
using DataTable = System.Data.DataTable;
using Environment = System.Environment;
using MenuItem = System.Windows.Controls.MenuItem;
using MessageBoxImage = System.Windows.MessageBoxImage;
using MessageBoxButton = IXNEREN.Share.MessageBox.MessageBoxButton;
using TextBox = System.Windows.Controls.TextBox;
using ProductIxneren = DeviceGenerator.ProductIxneren;
using AppType = DeviceGenerator.DeviceGenerator.Enums.AppType;
using ProductMios = DeviceGenerator.ProductMios;
using ProductIxnerenExtensions = DeviceGenerator.ProductIxnerenExtensions;
using ProductMiosExtensions = DeviceGenerator.ProductMiosExtensions;
using static DeviceGenerator.ProductMios;
using static DeviceGenerator.ProductMiosExtensions;
using System.IO;
using System.Diagnostics;
using Button = System.Windows.Controls.Button;


namespace IXNEREN.Controls
{
    /// <summary>
    /// 【バージョン・一覧】ウィンドウ
    /// </summary>
    public partial class Form_FirmwareList : ChromelessWindow
    {
        //FW一覧コントロール上の列（カラム）のプロパティ名
        public const string COL_MAPPING_NAME = "Name";
        /// <summary>
        /// These strings are both the DataTable column names created in AddColumns and the grid
        /// MappingName values, so the selection, copy and navigation handlers that compare
        /// MappingName rely on the two being identical.
        /// </summary>
        public const string COL_MAPPING_VERSION = "Version";
        public const string COL_MAPPING_FILE = "File";
        public const string COL_MAPPING_COMPAT_DEVICES = "Compatible Devices";
        public const string COL_MAPPING_TYPE = "Type";
        public const string COL_MAPPING_CPU = "CPU";
        public const string COL_MAPPING_APP = "App";
        public const string COL_MAPPING_CONTENT = "Content";

        //FW一覧コントロール上の列（カラム）に表示するテキスト
        private const string COL_TEXT_NAME_IXNEREN_MAIN = "Ixneren Main";
        /// <summary>
        /// These texts become the Name cell of each row; ExpandIxnerenMainGroup compares group keys
        /// against the Main text, so changing one side alone stops the Main group from opening on
        /// load.
        /// </summary>
        private const string COL_TEXT_NAME_APP =  "Ixneren App";
        private const string COL_TEXT_NAME_IXNEREN_MPOE = "Ixneren MPoE";
        private const string COL_TEXT_NAME_IXNEREN_MISE = "Ixneren Mise";
        private const string COL_TEXT_NAME_MIOS_MAIN = "Mios Main";

        //Firmware格納ディレクトリ
        private const string PATH_FIRMWARE_BASE_DIR = "Firmwares";
        /// <summary>
        /// The prefix is two characters long, which is why ValidateMissingFiles uses Substring(2)
        /// and NavigateToFileButton_Click trims with an offset of 2 to get back to the bare
        /// relative path.
        /// </summary>
        private const string PATH_RELATIVE_PREFIX = @".\";

        //セル複数選択時のコピー先区切り文字
        private const string COPY_CELL_COLUMN_SEPARATOR = ";";
        /// <summary>
        /// Used only by the copy handler: ";" goes between the cells of one row, and "," goes
        /// between the device names of one Compatible Devices cell.
        /// </summary>
        private const string COPY_CELL_ITEM_SEPARATOR = ",";

        //デバイス種別を文字列変換する際に除外するexpand前enum名
        private const string EXCLUDED_ENUM_NAME_MPOE = "MPoE";
        /// <summary>
        /// GetFormattedEnumString returns these enum names unchanged, because its
        /// space-before-capital rule would otherwise turn "MPoE" into "M Po E" and "uSemi" into "u
        /// Semi".
        /// </summary>
        private const string EXCLUDED_ENUM_NAME_MISE = "uSemi";

        
        /// <summary>
        /// Out-parameter target for GetAutoRowHeight. It is overwritten for every row query and
        /// carries no meaning between calls.
        /// </summary>
        private double _autoHeight = double.NaN;
        /// <summary>
        /// Built once in the constructor; it excludes every column except Compatible Devices, so
        /// row auto-height is measured from the device list alone.
        /// </summary>
        private readonly GridRowSizingOptions _sizingOptions;
        /// <summary>
        /// Filled by ValidateMissingFiles and then ValidateExcessFiles, so missing-file errors come
        /// first in table order, followed by excess-file errors in enumeration order; each entry
        /// stores a DataTable row index, not a grid index.
        /// </summary>
        private readonly List<FirmwareError> _errors;
        private DataTable _dt;
        /// <summary>
        /// Index into _errors of the error last navigated to; -1 means no error has been visited
        /// yet, which makes Previous start at the last error and Next start at the first.
        /// </summary>
        private int _currentErrIdx = -1;
        private readonly string []_excludedEnumNames;
        /// <summary>
        /// Internal device name to display name, used when the checkbox is checked; the reverse map
        /// below is used when it is unchecked. In both maps the first mapping added for a key is
        /// kept.
        /// </summary>
        private readonly Dictionary<string, string> _enumToDisplayName;
        private readonly Dictionary<string, string> _displayNameToEnum;
        /// <summary>
        /// Set by the error-navigation buttons just before they select a row, so that
        /// FirmwareList_SelectionChanged can tell that selection apart from a user click; that
        /// handler resets it to NoChange.
        /// </summary>
        private SelectionChangedBy _selectionChangedBy;


        //FW件数件数表示エリアに表示（FW一覧コントロールに渡すデータではない）
        public static readonly string ERR_COL_TEXT = TM_Text.FirmwareList_Txt_ErrPrefix;
        /// <summary>
        /// The missing-file label is prepended to the File cell text, and excess-file rows start
        /// with the excess label; ValidateMissingFiles skips any File text that already starts with
        /// ERR_COL_TEXT.
        /// </summary>
        public static readonly string ERR_COL_TEXT_MISSING_FILE = TM_Text.FirmwareList_Txt_ErrMissingFile;
        public static readonly string ERR_COL_TEXT_EXCESS_FILE = TM_Text.FirmwareList_Txt_ErrExcessFile;

        //ファイル場所が見つからない時に表示するメッセージ
        private static readonly string MSG_BOX_ERR_TITLE = TM_Text.FirmwareList_MsgBox_Title;
        /// <summary>
        /// The same title and text are shown both when the resolved folder does not exist and when
        /// resolving or opening it throws.
        /// </summary>
        private static readonly string MSG_BOX_ERR_CONTENT = TM_Text.FirmwareList_MsgBox_Content;


        /// <summary>
        /// Wires grid styling, keyboard handling and the caption renderer; the grid data itself is
        /// not built until FirmwareList_Loaded runs.
        /// </summary>
        public Form_FirmwareList()
        {
            InitializeComponent();
            _errors = new List<FirmwareError>();
            // The exclusion list is passed to every GetAutoRowHeight call in
            // FirmwareList_QueryRowHeight.
            _sizingOptions = new GridRowSizingOptions
            {
                ExcludeColumns = GenerateSizingExcludeColumnNames()
            };
            _excludedEnumNames = GenerateExcludedEnumNames();
            _enumToDisplayName = new Dictionary<string, string>();
            _displayNameToEnum = new Dictionary<string, string>();

            //Grid上のFWバージョンとFWファイル場所のセルに背景色を付ける
            FirmwareList.CellStyleSelector = new CustomStyleSelector();

            //キーボード処理追加
            PreviewKeyDown += Form_FirmwareList_PreviewKeyDown;

            //グループのキャプション行の表示を独自レンダラーに差し替え
            FirmwareList.CellRenderers.Remove("CaptionSummary");
            FirmwareList.CellRenderers.Add("CaptionSummary", new FirmwareList_GridCaptionSummaryCellRenderer());
        }


        /// <summary>
        /// キー入力処理
        /// Ctrlキーと一緒にAキーが押されたら、全て折り畳まれているグループ行を全て展開する
        /// Escキーが押されたら画面を閉じる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form_FirmwareList_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            //セル選択状態でCtrl+Aが押された時は全てのグループ行を展開する
            if (e.Key == Key.A && Keyboard.IsKeyDown(Key.LeftCtrl) && FirmwareList.GetSelectedCells().Count > 0)
            {
                // Only the left Ctrl key is checked, and the event is not marked handled, so the
                // grid still runs its own Ctrl+A selection after the groups are expanded.
                FirmwareList.ExpandAllGroup();
            }

            // PreviewKeyDown tunnels from the window before the grid sees the key, so Escape
            // closes the window even while a grid cell has focus.
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }


        /// <summary>
        /// FW一覧画面読み込み時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FirmwareList_Loaded(object sender, RoutedEventArgs e)
        {
            //ディレクトリ内を走査して独自集計した件数を表示
            SetFirmwareCounts();

            //一覧コントロールに渡すデータを作成
            _dt = GenerateDataForGrid();
            // The missing-file check must run before excess rows are appended, because at this
            // point it iterates firmware rows only, and every row index it stores stays valid
            // since later rows are only added at the end.
            ValidateMissingFiles(_dt);
            ValidateExcessFiles(_dt);
            // Runs after both validations so the counts and the Previous/Next button state reflect
            // the complete _errors list.
            SetErrorCounts();

            //渡したデータをコントロールに表示
            FirmwareList.ItemsSource = _dt.DefaultView;

            //既定のソートを設定
            SetDefaultSortColumn();

            //既定でグループ化を展開（Ixneren Mainグループ）
            ExpandIxnerenMainGroup();

            //対応デバイス列のデバイス名を表示名に置換
            ShowInternalDeviceNamesCheckBox_Checked(null, null);

            //画面表示時にキーボード処理を有効化するため、コントロールにフォーカスを設定
            FirmwareList.Focus();

            //FW一覧コントロールの3行目、1列目にカーソルを合わせる（初期カーソル設定がFWバージョンだと都合が良いため）
            FirmwareList.MoveCurrentCell(new RowColumnIndex(3, 1));
        }


        /// <summary>
        /// FW一覧コントロールの1行の高さ設定処理
        /// Compatible Devicesに対応デバイス数に応じて指定した行数分の高さを設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FirmwareList_QueryRowHeight(object sender, QueryRowHeightEventArgs e)
        {
            // GetAutoRowHeight measures only the columns not excluded in _sizingOptions, that is
            // Compatible Devices. A row is given its measured height only when that height is
            // above 36; for example, a measured 60 is applied, while a measured 30 leaves the
            // grid's default height.
            if (FirmwareList.GridColumnSizer.GetAutoRowHeight(e.RowIndex, _sizingOptions, out _autoHeight) &&
                _autoHeight > 36)
            {
                // Setting Handled is what makes the grid use e.Height instead of its default.
                e.Height = _autoHeight;
                e.Handled = true;
            }
        }


        /// <summary>
        /// 一覧コントロールの行選択変更処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FirmwareList_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            //選択セルが一つだけの時の処理
            NavigateToFileButton.IsEnabled = false;
            ContextMenu_NavigateToFile.IsEnabled = false;

            // Both navigate-to-file controls were disabled just above, so they end up enabled only
            // when exactly one non-filter cell in the File column is selected.
            var selectedItems = FirmwareList.GetSelectedCells();
            if (selectedItems != null && selectedItems.Count == 1)
            {
                var cell = selectedItems.FirstOrDefault();
                // The filter row at the top of the grid is not a data row, so a selection there
                // never enables navigation.
                if (cell.IsFilterRow)
                {
                    return;
                }

                // Any column other than File leaves the buttons disabled.
                if (cell == null || cell.Column.MappingName != COL_MAPPING_FILE)
                {
                    return;
                }

                //Command Fileの列の場合、「NavigateToFile」ボタンを有効化する
                NavigateToFileButton.IsEnabled = true;
                ContextMenu_NavigateToFile.IsEnabled = true;
            }

            //Previous Err と Next Err のボタンクリック時の個別処理
            if (_selectionChangedBy == SelectionChangedBy.PreviousErr || _selectionChangedBy == SelectionChangedBy.NextErr)
            {
                // The flag is cleared before the scroll work is queued, so one button click
                // triggers at most one scroll adjustment.
                _selectionChangedBy = SelectionChangedBy.NoChange;

                //選択した時の処理
                var recordIndex = GridIndexResolver.ResolveToRowIndex(FirmwareList, selectedItems.FirstOrDefault()?.RowData);
                // The record index comes from GridIndexResolver for the first selected cell's row
                // data, and the scroll target uses column 0 of that row.
                RowColumnIndex scrollIndex = new RowColumnIndex(recordIndex, 0);

                // Worked example with 50 records: groupRowCount is 57. A record index of 45 leaves
                // 12, which is at most 18, so the grid scrolls to the bottom. An index of 10 gives
                // 47, which is at least 57 − 18 = 39, so it scrolls to the top. An index of 30
                // gives 27 and falls to ScrollInView.
                int groupRowCount = SelectionHelper.GetRecordsCount(FirmwareList) + 7;
                if ((groupRowCount - recordIndex) <= 18)
                {
                    // Each scroll is queued on the Dispatcher rather than run inline, so it
                    // happens after the current selection change has finished updating the grid.
                    Dispatcher.BeginInvoke(new Action(() =>
                            GridHelper.GetVisualContainer(FirmwareList).ScrollOwner.ScrollToBottom())
                        , DispatcherPriority.Normal);
                }
                else if ((groupRowCount - recordIndex) >= (groupRowCount - 18))
                {
                    Dispatcher.BeginInvoke(new Action(() =>
                            GridHelper.GetVisualContainer(FirmwareList).ScrollOwner.ScrollToTop())
                        , DispatcherPriority.Normal);
                }
                else
                {
                    // Rows between the two edge zones are brought into view with ScrollInView on
                    // the record's row index shifted by the offset chosen below.
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        int rowIndex = _selectionChangedBy == SelectionChangedBy.PreviousErr ? -2 : 2;
                        scrollIndex.RowIndex -= rowIndex;
                        FirmwareList.ScrollInView(scrollIndex);

                    }), DispatcherPriority.Normal);
                }
            }
        }


        /// <summary>
        /// NavigateToFileボタンもしくはコンテキストメニュー押下時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NavigateToFileButton_Click(object sender, RoutedEventArgs e)
        {
            // Like the SelectionChanged handler, this acts only on a single selected cell in the
            // File column, so the context-menu path cannot open anything for a multi-cell
            // selection.
            var selectedItems = FirmwareList.GetSelectedCells();
            if (selectedItems is { Count: 1 })
            {
                var cell = selectedItems.FirstOrDefault();
                if ((cell == null) || (cell.Column.MappingName != COL_MAPPING_FILE))
                {
                    return;
                }

                // Reads the displayed value through the view's property accessor, so the text may
                // carry the missing-file or excess-file label in front of the relative path.
                var path = (string)FirmwareList.View.GetPropertyAccessProvider().GetValue(cell.RowData, cell.Column.MappingName);
                if (!string.IsNullOrWhiteSpace(path))
                {
                    try
                    {
                        // Cutting from two characters past the first '.' turns ".\Sub\fw.bin" into
                        // "Sub\fw.bin". A label placed before the path is dropped as well, as long
                        // as the label has no '.' of its own.
                        path = GetTrimmedPathString(path, 2);
                        // The path is resolved against the application base directory, and only
                        // its directory part is kept, so Explorer opens the folder that contains
                        // the file.
                        var fileLocation = Path.GetDirectoryName(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path));
                        if (Directory.Exists(fileLocation))
                        {
                            // The folder is quoted so that a path with spaces reaches explorer.exe
                            // as a single argument.
                            Process.Start("explorer.exe", $"\"{fileLocation}\"");
                        }
                        else
                        {
                            WPFMessageBox.Show(
                                MSG_BOX_ERR_CONTENT,
                                MSG_BOX_ERR_TITLE,
                                MessageBoxButton.OK,
                                MessageBoxImage.Error
                            );
                        }
                    }
                    catch (Exception err)
                    {
                        // Any exception from trimming, combining or starting Explorer ends in the
                        // same error box instead of leaving the handler.
                        WPFMessageBox.Show(
                            MSG_BOX_ERR_CONTENT,
                            MSG_BOX_ERR_TITLE,
                            MessageBoxButton.OK,
                            MessageBoxImage.Error
                        );
                    }
                }
            }
        }


        /// <summary>
        /// Uses the display-to-internal map, so each display name is turned back into the first
        /// internal name that was registered for it.
        /// </summary>
        private void ShowInternalDeviceNamesCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            //デバイス名を内部デバイス名に置換
            SwapInternalDeviceNameForDisplayNames(_displayNameToEnum);
        }


        // 内部デバイス名を表示名に置換して表示
        private void ShowInternalDeviceNamesCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // Also called from FirmwareList_Loaded with null arguments; neither argument is used.
            SwapInternalDeviceNameForDisplayNames(_enumToDisplayName);
        }


        /// <summary>
        /// 「Previous Err」ボタン押下時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PreviousErrButton_Click(object sender, RoutedEventArgs e)
        {
            //前のエラーに移動
            _currentErrIdx = GetPreviousErrListIdx();

            //FW一覧コントロール上の行（レコード）indexとDataTable上の行indexは一致しないため、変換処理
            var dtLineNumber = _errors[_currentErrIdx].DataTable_RowIndex;
            // Requires at least one entry in _errors, because the index helpers divide by its
            // count; SetErrorCounts enables this button only when there is at least one error.
            var row = _dt.Rows[dtLineNumber];
            if (row == null) return;
            // Converts the stored DataTable row into its position in View.Records; this gives -1
            // when the row is absent from the view, for example when it has been filtered out, and
            // nothing is selected in that case.
            var gridLineNumber = FindViewDataRowIndex(row);

            //エラー行を選択
            if (gridLineNumber >= 0 && gridLineNumber < FirmwareList.View.Records.Count)
            {
                // Must be set before SelectCells, because selecting raises
                // FirmwareList_SelectionChanged, and that handler reads this flag to do the scroll
                // adjustment.
                _selectionChangedBy = SelectionChangedBy.PreviousErr;

                //選択行より上に折り畳み行があると選択行まで移動できないため、全行を展開
                FirmwareList.ExpandAllGroup();

                //リストを折り畳んでいると選択セルの移動ができない（エラー行が見つからなくなる）ため、選択を一旦クリア
                FirmwareList.ClearSelections(false);

                // The same row object is used as both start and end of the selection, and the
                // range runs from the Name column to the Content column, so the whole error row is
                // selected.
                var rowObj = FirmwareList.View.Records[gridLineNumber].Data;

                // 終点の行（始点と同じ行）
                var backupCellSelectedData = rowObj;

                // 始点、終点の列を取得
                var startCell = FirmwareList.Columns[COL_MAPPING_NAME];
                var endCell = FirmwareList.Columns[COL_MAPPING_CONTENT];

                // 始点、終点セルで選択
                FirmwareList.SelectCells(rowObj, startCell, backupCellSelectedData, endCell, true);

                // レイアウトを更新
                Dispatcher.BeginInvoke(new Action(() => FirmwareList.UpdateLayout()), DispatcherPriority.ApplicationIdle);
            }
        }


        /// <summary>
        /// 「Next Err」ボタン押下時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NextErrButton_Click(object sender, RoutedEventArgs e)
        {
            //次のエラーに移動
            _currentErrIdx = GetNextErrListIdx();

            //FW一覧コントロール上の行（レコード）indexとDataTable上の行indexは一致しないため、変換処理
            var dtLineNumber = _errors[_currentErrIdx].DataTable_RowIndex;
            // Same steps as PreviousErrButton_Click, with the index moving forward instead of
            // back.
            var row = _dt.Rows[dtLineNumber];
            if (row == null) return;
            var gridLineNumber = FindViewDataRowIndex(row);

            //エラー行を選択
            if (gridLineNumber >= 0 && gridLineNumber < FirmwareList.View.Records.Count)
            {
                // Read by FirmwareList_SelectionChanged when SelectCells below raises the
                // selection change.
                _selectionChangedBy = SelectionChangedBy.NextErr;

                //選択行より上に折り畳み行があると選択行まで移動できないため、全行を展開
                FirmwareList.ExpandAllGroup();

                //リストを折り畳んでいると選択セルの移動ができない（エラー行が見つからなくなる）ため、選択を一旦クリア
                FirmwareList.ClearSelections(false);

                var rowObj = FirmwareList.View.Records[gridLineNumber].Data;

                // 終点の行（始点と同じ行）
                var backupCellSelectedData = rowObj;

                // 始点、終点の列を取得
                var startCell = FirmwareList.Columns[COL_MAPPING_NAME];
                var endCell = FirmwareList.Columns[COL_MAPPING_CONTENT];

                // 始点、終点セルで選択
                FirmwareList.SelectCells(rowObj, startCell, backupCellSelectedData, endCell, true);

                // レイアウトを更新
                Dispatcher.BeginInvoke(new Action(() => FirmwareList.UpdateLayout()), System.Windows.Threading.DispatcherPriority.ApplicationIdle);
            }
        }


        /// <summary>
        /// FW一覧コントロールに対するコピー&ペースト（本コントロールの場合、コピーのみ）処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FirmwareList_GridCopyContent(object sender, GridCopyPasteEventArgs e)
        {
            // Uses the controller's selected cells instead of the event arguments, and nothing is
            // copied when no cell is selected.
            var selectedCells = FirmwareList.SelectionController.SelectedCells;
            // Rows are then emitted in DataTable insertion order, not in the grid's sorted or
            // grouped order, because the groups are ordered by GetDataTableRowIndex.
            if (selectedCells == null || selectedCells.Count == 0) return;

            // 行ごとにグループ化
            var groupedCells = selectedCells
                .GroupBy(cell => (object)cell.RowData)
                .OrderBy(group => GetDataTableRowIndex(group.Key, _dt));

            var stringBuilder = new StringBuilder();
            var columns = FirmwareList.Columns;
            foreach (var group in groupedCells)
            {
                // Inside a row, cells are ordered by column position in the grid, whatever order
                // the user selected them in.
                var values = group
                    .OrderBy(cell => GetColumnIndex(cell, columns))
                    .Select(cell =>
                    {
                        // Values are read through the view accessor, so the copy reflects what the
                        // grid shows, including swapped device names and error labels.
                        var rowDataView = FirmwareList.View.GetPropertyAccessProvider().GetValue(cell.RowData, cell.Column.MappingName);

                        if (cell.Column.MappingName == COL_MAPPING_COMPAT_DEVICES)
                        {
                            //対応デバイス列の場合の処理（改行区切りのデバイス名を「,」区切りに置き換え）
                            string stringRowDataView = rowDataView?.ToString();
                            if (string.IsNullOrWhiteSpace(stringRowDataView))
                            {
                                return string.Empty;
                            }

                            // Each device line becomes one item; for example "A\r\nB\r\n" yields A
                            // and B, which are joined as "A,B".
                            string[] devices = stringRowDataView.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries) ?? Array.Empty<string>();
                            if (devices.Length == 0)
                            {
                                return string.Empty;
                            }

                            return string.Join(COPY_CELL_ITEM_SEPARATOR, devices);
                        }
                        else if (cell.Column.MappingName == COL_MAPPING_FILE)
                        {
                            //File列の場合の処理（パス部分を切り出してダブルクォートで囲む）
                            var stringRowDataView = rowDataView?.ToString();
                            if (string.IsNullOrWhiteSpace(stringRowDataView))
                            {
                                return string.Empty;
                            }

                            // With offset 0 the cut starts at the first '.', so ".\Sub\fw.bin"
                            // stays unchanged and is wrapped in quotes. A label placed in front of
                            // the path is removed, as long as the label has no '.'.
                            return $"\"{GetTrimmedPathString(stringRowDataView, 0)}\"";
                        }
                        else
                        {
                            //その他の列の選択文字列を生成
                            var stringSelectedCell = rowDataView?.ToString();
                            if (string.IsNullOrWhiteSpace(stringSelectedCell))
                            {
                                return string.Empty;
                            }
                            return stringSelectedCell;
                        }
                    })
                    .Where(v => !string.IsNullOrWhiteSpace(v));

                // Blank values were filtered out above, so a row whose selected cells are all
                // blank adds no line at all; the cells of a row are joined with ";".
                if (values.Count() > 0)
                {
                    stringBuilder.AppendLine(string.Join(COPY_CELL_COLUMN_SEPARATOR, values));
                }
                
            }

            // クリップボードに設定し、既定のコピー処理は行わない
            Clipboard.SetText(stringBuilder.ToString());

            // Handled stops the grid's built-in copy from overwriting the clipboard text set just
            // above.
            e.Handled = true;
        }


        private void FirmwareList_QueryCursor(object sender, QueryCursorEventArgs e)
        {
            // Only an SfDataGrid sender is handled; any other sender leaves the cursor alone.
            var dataGrid = sender as SfDataGrid;
            if (dataGrid == null)
                return;
            //フィルター行のセル上ではマウスポインタ形状をIBeam形式に変更
            if (e.OriginalSource is FrameworkElement source && source.Parent is GridFilterRowCell)
            {
                // Shows a text cursor over filter-row cells so that they look editable.
                e.Cursor = Cursors.IBeam;
                e.Handled = true;
            }
        }


        private void FirmwareList_FilterChanged(object sender, GridFilterEventArgs e)
        {
            // Expands every group after a filter change, so matching rows are not hidden inside
            // collapsed groups.
            FirmwareList.ExpandAllGroup();
        }


        private void ContextMenu_ExpandAll_Click(object sender, RoutedEventArgs e)
        {
            FirmwareList.ExpandAllGroup();
        }


        private void ContextMenu_CollapseAll_Click(object sender, RoutedEventArgs e)
        {
            FirmwareList.CollapseAllGroup();
        }


        private void ContextMenu_SelectAll_Click(object sender, RoutedEventArgs e)
        {
            // Groups are expanded and the layout is updated before SelectAll, so the rows inside
            // formerly collapsed groups are present when the selection is made.
            FirmwareList.ExpandAllGroup();
            FirmwareList.UpdateLayout();
            FirmwareList.SelectAll();
        }


        private void ContextMenu_CopySelection_Click(object sender, RoutedEventArgs e)
        {
            // Goes through the grid's copy path, which raises FirmwareList_GridCopyContent and so
            // uses the custom format.
            FirmwareList.GridCopyPaste.Copy();
        }


        private void ContextMenu_NavigateToFile_Click(object sender, RoutedEventArgs e)
        {
            // Reuses the button handler; it ignores its arguments, so passing null is enough.
            NavigateToFileButton_Click(null, null);
        }


        /// <summary>
        /// 今エラーチェック表示している行の1つ上のエラーチェック表示行数（エラーリストのindex）を取得
        /// </summary>
        /// <returns>エラーリストのindexであり、エラー表示行数ではないため、行数を指定したい場合は+1する</returns>
        private int GetPreviousErrListIdx()
        {
            //エラーが未選択の場合は最後のエラーを返す
            if (_currentErrIdx == -1)
            {
                // From the unvisited state, Previous starts at the last error; with an empty list
                // this gives -1.
                return _errors.Count - 1;
            }

            // Adding the count before the modulo keeps the result from going negative: with 5
            // errors, index 0 goes to (0 − 1 + 5) % 5 = 4, and index 3 goes to 2.
            return (_currentErrIdx - 1 + _errors.Count) % _errors.Count;
        }


        /// <summary>
        /// 今エラーチェック表示している行の1つ下のエラーチェック表示行数（エラーリストのindex）を取得
        /// </summary>
        /// <returns>エラーリストのindexであり、エラー表示行数ではないため、行数を指定したい場合は+1する</returns>
        private int GetNextErrListIdx()
        {
            //エラーが未選択の場合は最初のエラーを返す
            if (_currentErrIdx == -1)
            {
                // From the unvisited state, Next starts at the first error.
                return 0;
            }

            // Wraps to the start: with 5 errors, index 4 goes to (4 + 1) % 5 = 0.
            return (_currentErrIdx + 1) % _errors.Count;
        }


        /// <summary>
        /// 自動サイズ調整を除外する列の列名を作成
        /// </summary>
        /// <returns></returns>
        private List<string> GenerateSizingExcludeColumnNames()
        {
            // Seven of the eight columns are listed; only Compatible Devices is left out, which
            // makes it the sole column measured for row height.
            var excludeColumns = new List<string>
            {
                COL_MAPPING_NAME,
                COL_MAPPING_VERSION,
                COL_MAPPING_FILE,
                COL_MAPPING_TYPE,
                COL_MAPPING_CPU,
                COL_MAPPING_APP,
                COL_MAPPING_CONTENT
            };
            return excludeColumns;
        }


        /// <summary>
        /// 文字列表現に変換する際に除外するexpand前enumの名前を作成
        /// </summary>
        /// <returns></returns>
        private string[] GenerateExcludedEnumNames()
        {
            // Any enum name in this array is shown exactly as written by GetFormattedEnumString.
            var names = new string[]
            {
                EXCLUDED_ENUM_NAME_MPOE,
                EXCLUDED_ENUM_NAME_MISE
            };
            return names;
        }


        /// <summary>
        /// FW一覧コントロールに渡すデータを作成
        /// </summary>
        /// <returns></returns>
        private DataTable GenerateDataForGrid()
        {
            // Columns must exist before rows are built, because the row builders index cells by
            // column name.
            var data = new DataTable();
            AddColumns(data);
            AddRows(data);
            return data;
        }


        /// <summary>
        /// FW一覧コントロールに渡すデータにカラム（列）情報を追加する処理
        /// </summary>
        /// <param name="dt">FW一覧コントロールに渡すデータ</param>
        private void AddColumns(DataTable dt)
        {
            // The grid binds columns by MappingName, so this order fixes DataTable positions but
            // not necessarily the on-screen order.
            dt.Columns.Add(COL_MAPPING_NAME);
            dt.Columns.Add(COL_MAPPING_VERSION);
            dt.Columns.Add(COL_MAPPING_FILE);
            dt.Columns.Add(COL_MAPPING_COMPAT_DEVICES);
            dt.Columns.Add(COL_MAPPING_TYPE);
            dt.Columns.Add(COL_MAPPING_CPU);
            dt.Columns.Add(COL_MAPPING_APP);
            dt.Columns.Add(COL_MAPPING_CONTENT);
        }


        /// <summary>
        /// FW一覧コントロールに渡すデータにFW情報の行に編集して行（レコード）情報を追加する処理
        /// </summary>
        /// <param name="dt">FW一覧コントロールに渡すデータ</param>
        private void AddRows(DataTable dt)
        {
            // Rows are added in FirmwaresFound order; the row indices stored by the validations
            // refer to this order.
            foreach (var fw in FwContainer.Instance.FirmwaresFound)
            {
                // Matching is on the exact runtime type, so a subclass of one of these firmware
                // types does not match its branch.
                if (fw.GetType().Equals(typeof(FwIxnerenApp)))
                {
                    dt.Rows.Add(GetIxnerenAppRow((FwIxnerenApp)fw, dt));
                }
                else if (fw.GetType().Equals(typeof(FwIxnerenPoE)))
                {
                    dt.Rows.Add(GetIxnerenPoERow((FwIxnerenPoE)fw, dt));
                }
                else if (fw.GetType().Equals(typeof(FwIxnerenMise)))
                {
                    dt.Rows.Add(GetIxnerenMiseRow((FwIxnerenMise)fw, dt));
                }
                else if (fw.GetType().Equals(typeof(FwIxnerenMain)))
                {
                    dt.Rows.Add(GetIxnerenMainRow((FwIxnerenMain)fw, dt));
                }
                else if (fw.GetType().Equals(typeof(FwMiosMain)))
                {
                    dt.Rows.Add(GetMiosMainRow((FwMiosMain)fw, dt));
                }
                else
                {
                    // Any firmware of another type throws here, which stops the table from being
                    // built during Loaded.
                    throw new NotImplementedException();
                }
            }
        }


        /// <summary>
        /// FW一覧コントロールに渡すデータにMetelMainFWのRowを生成
        /// </summary>
        /// <param name="fw">IxnerenMain FW (FirmWare) data</param>
        /// <param name="dt">FW一覧コントロールに渡すデータ</param>
        /// <returns></returns>
        private DataRow GetIxnerenMainRow(FwIxnerenMain fw, DataTable dt)
        {
            var row = dt.NewRow();
            row[COL_MAPPING_NAME] = COL_TEXT_NAME_IXNEREN_MAIN;
            // The version text gets ".rc" appended for release-candidate builds; for example, a
            // version shown as 2.1.0 with IsRCVersion set becomes "2.1.0.rc". The column is plain
            // text, so it also sorts as text.
            row[COL_MAPPING_VERSION] = $"{fw.Version}{(fw.Version.IsRCVersion ? ".rc" : "")}";
            row[COL_MAPPING_FILE] = GetFirmwareRelativePath(fw);
            // Writes one product per line, each ending with a line break;
            // SwapInternalDeviceNameForDisplayNames later rewrites this text.
            row[COL_MAPPING_COMPAT_DEVICES] = GetCompatibleDeviceIxnerenText(fw);
            row[COL_MAPPING_TYPE] = GetFormattedEnumString(fw.FwType);
            row[COL_MAPPING_CPU] = fw.TargetCPU.ToString();
            // All firmware types except the App type write AppType.Main here; the App row writes
            // its own Application value instead.
            row[COL_MAPPING_APP] = AppType.Main.ToString();
            row[COL_MAPPING_CONTENT] = GetFormattedEnumString(fw.FwContentType);

            // Records the internal-to-display name pairs for this firmware's products so that the
            // checkbox can switch the device column both ways.
            CreateOrAddDeviceNameMapping(fw.IxnerenProducts);
            return row;
        }


        /// <summary>
        /// FW一覧コントロールに渡すデータにMetelAppFWのRowを生成
        /// </summary>
        /// <param name="fw">IxnerenApp FW (FirmWare) data</param>
        /// <param name="dt">FW一覧コントロールに渡すデータ</param>
        /// <returns></returns>
        private DataRow GetIxnerenAppRow(FwIxnerenApp fw, DataTable dt)
        {
            var row = dt.NewRow();
            row[COL_MAPPING_NAME] = COL_TEXT_NAME_APP;
            row[COL_MAPPING_VERSION] = $"{fw.Version}{(fw.Version.IsRCVersion ? ".rc" : "")}";
            row[COL_MAPPING_FILE] = GetFirmwareRelativePath(fw);
            row[COL_MAPPING_COMPAT_DEVICES] = GetCompatibleDeviceIxnerenText(fw);
            row[COL_MAPPING_TYPE] = GetFormattedEnumString(fw.FwType);
            row[COL_MAPPING_CPU] = fw.TargetCPU.ToString();
            // The one field in which App rows differ from the other Ixneren builders: the App
            // column comes from fw.Application.
            row[COL_MAPPING_APP] = fw.Application.ToString();
            row[COL_MAPPING_CONTENT] = GetFormattedEnumString(fw.FwContentType);

            CreateOrAddDeviceNameMapping(fw.IxnerenProducts);
            return row;
        }


        /// <summary>
        /// FW一覧コントロールに渡すデータにMetelMpoeFWのRowを生成
        /// </summary>
        /// <param name="fw">IxnerenMPoE FW (FirmWare) data</param>
        /// <param name="dt">FW一覧コントロールに渡すデータ</param>
        /// <returns></returns>
        private DataRow GetIxnerenPoERow(FwIxnerenPoE fw, DataTable dt)
        {
            var row = dt.NewRow();
            row[COL_MAPPING_NAME] = COL_TEXT_NAME_IXNEREN_MPOE;
            row[COL_MAPPING_VERSION] = $"{fw.Version}{(fw.Version.IsRCVersion ? ".rc" : "")}";
            row[COL_MAPPING_FILE] = GetFirmwareRelativePath(fw);
            row[COL_MAPPING_COMPAT_DEVICES] = GetCompatibleDeviceIxnerenText(fw);
            row[COL_MAPPING_TYPE] = GetFormattedEnumString(fw.FwType);
            row[COL_MAPPING_CPU] = fw.TargetCPU.ToString();
            row[COL_MAPPING_APP] = AppType.Main.ToString();
            row[COL_MAPPING_CONTENT] = GetFormattedEnumString(fw.FwContentType);

            CreateOrAddDeviceNameMapping(fw.IxnerenProducts);
            return row;
        }


        /// <summary>
        /// FW一覧コントロールに渡すデータにMetelMiseFWのRowを生成
        /// </summary>
        /// <param name="fw">IxnerenMise FW (FirmWare) data</param>
        /// <param name="dt">FW一覧コントロールに渡すデータ</param>
        /// <returns></returns>
        private DataRow GetIxnerenMiseRow(FwIxnerenMise fw, DataTable dt)
        {
            var row = dt.NewRow();
            row[COL_MAPPING_NAME] = COL_TEXT_NAME_IXNEREN_MISE;
            row[COL_MAPPING_VERSION] = $"{fw.Version}{(fw.Version.IsRCVersion ? ".rc" : "")}";
            row[COL_MAPPING_FILE] = GetFirmwareRelativePath(fw);
            row[COL_MAPPING_COMPAT_DEVICES] = GetCompatibleDeviceIxnerenText(fw);
            row[COL_MAPPING_TYPE] = GetFormattedEnumString(fw.FwType);
            row[COL_MAPPING_CPU] = fw.TargetCPU.ToString();
            row[COL_MAPPING_APP] = AppType.Main.ToString();
            row[COL_MAPPING_CONTENT] = GetFormattedEnumString(fw.FwContentType);

            CreateOrAddDeviceNameMapping(fw.IxnerenProducts);
            return row;
        }


        /// <summary>
        /// FW一覧コントロールに渡すデータにMiosMainFWのRowを生成
        /// </summary>
        /// <param name="fw">MiosMain FW (FirmWare) data</param>
        /// <param name="dt">FW一覧コントロールに渡すデータ</param>
        /// <returns></returns>
        private DataRow GetMiosMainRow(FwMiosMain fw, DataTable dt)
        {
            var row = dt.NewRow();
            row[COL_MAPPING_NAME] = COL_TEXT_NAME_MIOS_MAIN;
            row[COL_MAPPING_VERSION] = $"{fw.Version}{(fw.Version.IsRCVersion ? ".rc" : "")}";
            row[COL_MAPPING_FILE] = GetFirmwareRelativePath(fw);
            // Mios firmware lists MiosProducts and uses the Mios mapping overload below, instead
            // of the Ixneren product list and overload.
            row[COL_MAPPING_COMPAT_DEVICES] = GetCompatibleDeviceMiosText(fw);
            row[COL_MAPPING_TYPE] = GetFormattedEnumString(fw.FwType);
            row[COL_MAPPING_CPU] = fw.TargetCPU.ToString();
            row[COL_MAPPING_APP] = AppType.Main.ToString();
            row[COL_MAPPING_CONTENT] = GetFormattedEnumString(fw.FwContentType);

            CreateOrAddDeviceNameMapping(fw.MiosProducts);
            return row;
        }


        /// <summary>
        /// FW一覧コントロールに渡すデータに余分なファイルのエラー行を生成
        /// </summary>
        /// <param name="dt">FW一覧コントロールに渡すデータ</param>
        /// <param name="path">余分なファイルの相対パス</param>
        /// <returns></returns>
        private DataRow GetExcessFileRow(DataTable dt, string path)
        {
            // Excess-file rows are not firmware, so every column except Name and File holds "-".
            var row = dt.NewRow();
            row[COL_MAPPING_NAME] = ERR_COL_TEXT;
            row[COL_MAPPING_VERSION] = "-";
            row[COL_MAPPING_FILE] = ERR_COL_TEXT_EXCESS_FILE + path;
            // The trailing line break matches the format of firmware rows, so
            // IsDeviceTextSingleLine treats this cell as a single line.
            row[COL_MAPPING_COMPAT_DEVICES] = "-" + Environment.NewLine;
            row[COL_MAPPING_TYPE] = "-";
            row[COL_MAPPING_CPU] = "-";
            row[COL_MAPPING_APP] = "-";
            row[COL_MAPPING_CONTENT] = "-";
            return row;
        }


        /// <summary>
        /// FW一覧コントロールに渡すデータから（ファイルが存在しない）欠けているFWを特定して、エラーに分類
        /// これ以降のエラー対応処理（赤色背景処理など）は実際の一覧コントロール上の行indexと一致するように作っているため、
        /// データの行に追加する際にはGridと同じ位置からデータ格納を始めること
        /// </summary>
        /// <param name="dt"></param>
        private void ValidateMissingFiles(DataTable dt)
        {
            // Runs over the rows present when it is called, which at load time are the firmware
            // rows only.
            for (int rowNum = 0; rowNum < dt.Rows.Count; rowNum++)
            {
                try
                {
                    // Each row is handled inside its own try, so a row whose File value cannot be
                    // cast or resolved is skipped and the rest are still checked.
                    string filePath = (string)dt.Rows[rowNum][COL_MAPPING_FILE];
                    // Substring(2) removes the ".\" prefix before the path is resolved against the
                    // application base directory.
                    if (!File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, filePath.Substring(2))))
                    {
                        // ファイルが存在しなかったらエラー
                        if (!filePath.StartsWith(ERR_COL_TEXT))
                        {
                            // Rewrites the File cell text itself, so the grid, the copy handler
                            // and the navigation button all see the missing-file label in front of
                            // the path.
                            dt.Rows[rowNum][COL_MAPPING_FILE] = ERR_COL_TEXT_MISSING_FILE + filePath;
                            // Stores the DataTable index; the navigation handlers turn it into a
                            // grid index with FindViewDataRowIndex.
                            _errors.Add(new FirmwareError(FirmwareListError.FileMissing, rowNum));
                        }
                    }
                }
                catch (Exception)
                {
                    // 例外は無視
                }
            }
        }


        /// <summary>
        /// FWとして認識されていない余分なファイルを特定して、エラーに分類
        /// </summary>
        /// <param name="dt">FW一覧コントロールに渡すデータ</param>
        private void ValidateExcessFiles(DataTable dt)
        {
            // FWを格納するフォルダを取得
            string root = Path.Combine(Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory), PATH_FIRMWARE_BASE_DIR);

            // FWファイル一式を取得
            var fws = FwContainer.Instance.FirmwaresFound;

            //FWのフォルダの中にあるファイルをすべて走査
            foreach (var file in Directory.EnumerateFiles(root, "*", SearchOption.AllDirectories))
            {
                // The try covers each file, while the enumeration itself is outside it, so only
                // failures on individual files are swallowed.
                try
                {
                    var fi = new FileInfo(file);
                    var isExcess = true;
                    foreach (var fw in fws)
                    {
                        // A file counts as known when its full path equals some firmware's file
                        // path, ignoring case. Each file is compared against the whole firmware
                        // list.
                        if (string.Equals(fw.File.FullName, fi.FullName, StringComparison.InvariantCultureIgnoreCase))
                        {
                            isExcess = false;
                            break;
                        }
                    }

                    if (isExcess)
                    {
                        // Builds the displayed path in the same ".\"-prefixed form that firmware
                        // rows use, relative to the Firmwares folder.
                        var row = GetExcessFileRow(dt, $@"{PATH_RELATIVE_PREFIX}{PathExt.GetRelativePath(root, fi.FullName)}");
                        dt.Rows.Add(row);
                        // The new row has just been appended, so its index is the last index of
                        // the table.
                        _errors.Add(new FirmwareError(FirmwareListError.FileExcess, dt.Rows.Count - 1));
                    }
                }
                catch (Exception)
                {
                    // 例外は無視
                }
            }
        }


        /// <summary>
        /// ファイルのフルパスを相対パスに変換する
        /// </summary>
        /// <param name="fw">FWデータ</param>
        /// <returns>変換後の相対パス</returns>
        private string GetFirmwareRelativePath(FwBase fw)
        {
            // FWを格納するフォルダを取得
            string root = Path.Combine(Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory), PATH_FIRMWARE_BASE_DIR);
            // The result is ".\" followed by whatever PathExt.GetRelativePath returns for the file
            // relative to the Firmwares folder under the base directory.
            return PATH_RELATIVE_PREFIX + PathExt.GetRelativePath(root, fw.File.FullName);
        }


        /// <summary>
        /// 対応機種を文章に変換
        /// </summary>
        /// <param name="fwIxneren"></param>
        /// <returns></returns>
        private string GetCompatibleDeviceIxnerenText(FwIxneren fwIxneren)
        {
            var sb = new StringBuilder();
            foreach (var ixnerenProduct in fwIxneren.IxnerenProducts)
            {
                // AppendLine leaves a line break after every product, including the last one.
                sb.AppendLine(ixnerenProduct.ToString());
            }
            return sb.ToString();
        }


        /// <summary>
        /// Mios対応機種を文章に変換
        /// </summary>
        /// <param name="fwMios"></param>
        /// <returns></returns>
        private string GetCompatibleDeviceMiosText(FwMios fwMios)
        {
            // Same layout as the Ixneren text: one Mios product per line, each followed by a line
            // break.
            var sb = new StringBuilder();
            foreach (var miosProduct in fwMios.MiosProducts)
            {
                sb.AppendLine(miosProduct.ToString());
            }
            return sb.ToString();
        }


        /// <summary>
        /// Metel型番名の一覧情報を作成し、あとの処理で一覧コントロールに内部デバイス名ではない正しいなデバイス名
        /// を表示させる時に使用する型番名を集めた辞書を作成する
        /// </summary>
        /// <param name="products"></param>
        private void CreateOrAddDeviceNameMapping(List<ProductIxneren> products)
        {
            foreach (var p in products)
            {
                var internalName = p.ToString();
                var displayName = ProductIxnerenExtensions.GetStringNameFromValue<ProductIxneren>(p);
                // The first mapping seen for an internal name is kept, so the same product on
                // several firmware rows is added only once.
                if (!_enumToDisplayName.ContainsKey(internalName))
                {
                    _enumToDisplayName.Add(internalName, displayName);
                }

                // If two internal names share a display name, only the first is kept here, so
                // unchecking turns that display name back into the first internal name.
                if (!_displayNameToEnum.ContainsKey(displayName))
                {
                    _displayNameToEnum.Add(displayName, internalName);
                }
            }
        }


        /// <summary>
        /// Mios型番名の一覧情報を作成し、あとの処理で一覧コントロールに内部デバイス名ではない正しいなデバイス名
        /// を表示させる時に使用する型番名を集めた辞書を作成する
        /// </summary>
        /// <param name="products"></param>
        private void CreateOrAddDeviceNameMapping(List<ProductMios> products)
        {
            foreach (var p in products)
            {
                var internalName = p.ToString();
                var displayName = p.GetStringName();
                // The same rule applies as for Ixneren products: the first mapping for a name is
                // kept and later duplicates are ignored.
                if (!_enumToDisplayName.ContainsKey(internalName))
                {
                    _enumToDisplayName.Add(internalName, displayName);
                }

                if (!_displayNameToEnum.ContainsKey(displayName))
                {
                    _displayNameToEnum.Add(displayName, internalName);
                }
            }
        }


        /// <summary>
        /// 独自集計した件数を件数表示エリアに表示（FW一覧コントロールに渡すためのデータではない）
        /// </summary>
        private void SetFirmwareCounts()
        {
            // These counts come directly from the firmware list and are independent of the grid
            // data.
            var fws = FwContainer.Instance.FirmwaresFound;
            // OfType also counts subclasses, unlike the exact-type dispatch in AddRows.
            IxnerenMainCount.Text = fws.OfType<FwIxnerenMain>().Count().ToString();
            IxnerenAppCount.Text = fws.OfType<FwIxnerenApp>().Count().ToString();
            IxnerenMpoeCount.Text = fws.OfType<FwIxnerenPoE>().Count().ToString();
            IxnerenMiseCount.Text = fws.OfType<FwIxnerenMise>().Count().ToString();
            MiosMainCount.Text = fws.OfType<FwMiosMain>().Count().ToString();
            // The total counts every found firmware, including any whose type has no counter of
            // its own above.
            TotalFWCount.Text = fws.Count.ToString();
        }


        /// <summary>
        /// エラー数を件数表示エリアに表示（FW一覧コントロールに渡すためのデータではない）
        /// </summary>
        private void SetErrorCounts()
        {
            // Counts are taken by error type from _errors, so excess-file rows are included only
            // if ValidateExcessFiles has already run.
            MissingFilesCount.Text = _errors.Where(x => x.ErrorType == FirmwareListError.FileMissing).Count().ToString();
            ExcessFilesCount.Text = _errors.Where(x => x.ErrorType == FirmwareListError.FileExcess).Count().ToString();
            TotalErrorCount.Text = _errors.Count.ToString();

            //エラー行が1つでもあれば、「PreviousErr」と「NextErr」ボタンを有効にする
            if (_errors.Count >= 1)
            {
                // The buttons are only ever enabled here and never disabled, and the navigation
                // handlers rely on their being enabled only when errors exist.
                PreviousErrButton.IsEnabled = true;
                NextErrButton.IsEnabled = true;
            }
        }


        /// <summary>
        /// Ixneren Mainグループを展開する処理（一覧コントロールの読み込み時にグループを折り畳んだままにすると、
        /// ユーザーには空っぽに見えてしまうように感じるため、指定したグループのみを展開する処理を追加）
        /// </summary>
        private void ExpandIxnerenMainGroup()
        {
            // Only top-level groups are searched, and the first one whose key matches is the only
            // one expanded.
            foreach (var group in FirmwareList.View.TopLevelGroup.Groups)
            {
                // Groups are matched by the Name text, so this depends on
                // COL_TEXT_NAME_IXNEREN_MAIN matching the Name value that GetIxnerenMainRow
                // writes.
                if (group.Key.ToString() == COL_TEXT_NAME_IXNEREN_MAIN)
                {
                    FirmwareList.ExpandGroup(group);
                    break;
                }
            }
        }


        /// <summary>
        /// ソートの初期設定（Versionの降順）
        /// </summary>
        private void SetDefaultSortColumn()
        {
            // Clearing first makes the descending Version sort the only sort. Because Version is a
            // string column, the order is textual; for example "9.0" comes before "10.0".
            FirmwareList.SortColumnDescriptions.Clear();
            FirmwareList.SortColumnDescriptions.Add(new SortColumnDescription()
            {
                ColumnName = COL_MAPPING_VERSION, 
                SortDirection = ListSortDirection.Descending
            });
        }


        /// <summary>
        /// セル選択の際に、一覧コントロールのセルに入力したとおりの順番でコピペ可能とするため、コピーしたFWのセル選択の順番と
        /// 一覧コントロールに内部で記載している列の順番を比較し、コピーしたFWのセルが何列目であるか判断が可能とする
        /// </summary>
        /// <param name="cell">コピーしたFW</param>
        /// <param name="columns">一覧コントロールの列</param>
        /// <returns>コピーしたFWのセルの列番号</returns>
        private static int GetColumnIndex(GridCellInfo cell, Columns columns)
        {
            // A linear search by MappingName that returns the column's position in the grid's
            // Columns collection.
            for (int i = 0; i < columns.Count; i++)
            {
                if (columns[i].MappingName == cell.Column.MappingName)
                {
                    return i;
                }
            }
            // A cell whose column is not found gets -1, which places it before every other cell of
            // its row when copying.
            return -1;
        }


        /// <summary>
        /// 一覧コントロールの行indexは一覧コントロール向けに編集したDataTable上のindexと一致しないため、変換処理
        /// </summary>
        /// <param name="rowData">変換したい行</param>
        /// <param name="table">変換対象のDataTable</param>
        /// <returns>変換したいDataTableの行index</returns>
        private int GetDataTableRowIndex(object rowData, DataTable table)
        {
            // Anything other than a DataRowView gets -1, which places it first when the copy
            // handler orders rows.
            if (rowData is not DataRowView rowView)
            {
                return -1;
            }

            // DataTableの行全体を探索
            for (int i = 0; i < table.Rows.Count; i++)
            {
                // Compares by reference, so the DataRowView has to wrap a row that belongs to this
                // exact table.
                if (rowView.Row == table.Rows[i])
                {
                    return i;
                }
            }

            return -1;
        }


        /// <summary>
        /// 一覧コントロールに渡す前に編集していたDataTableの行から、一覧コントロールの行index（行番号）を特定
        /// </summary>
        /// <param name="targetRow">目的の行</param>
        /// <returns>一覧コントロールの行index</returns>
        private int FindViewDataRowIndex(DataRow targetRow)
        {
            // Gives -1 when there is no row or no view yet; the callers select nothing in that
            // case.
            if (targetRow == null || FirmwareList.View == null)
                return -1;

            // View.Recordsを走査して対象行を探す
            for (int i = 0; i < FirmwareList.View.Records.Count; i++)
            {
                // The returned index is a position in View.Records, which the callers then use as
                // an index into View.Records.
                if (FirmwareList.View.Records[i].Data is DataRowView drv && drv.Row == targetRow)
                {
                    return i; // Grid内での行番号を返す
                }
            }

            return -1; // 該当なし
        }


        /// <summary>
        /// 一覧画面の対応デバイス列の表示を、指定した辞書に従って内部デバイス名と共通デバイス名の間で切り替える
        /// </summary>
        /// <param name="sourceDictionary"></param>
        private void SwapInternalDeviceNameForDisplayNames(Dictionary<string, string> sourceDictionary)
        {
            // Guards the call made before the table exists, for example a checkbox event raised
            // before Loaded.
            if (_dt == null) return;
            if (_dt.Rows == null) return;

            var separate = new string[] { Environment.NewLine };
            var stringBuilder = new StringBuilder();

            //対応デバイス列を変換
            foreach (var row in _dt.Rows.Cast<DataRow>())
            {
                var devices = (string)(row[COL_MAPPING_COMPAT_DEVICES]);
                // Cells with at most one line break, such as a single device or an excess-file
                // row, take this path.
                if (IsDeviceTextSingleLine(devices))
                {
                    //対応デバイス列に1行のみ記載がある（Mios機器はこちらのパターン）時
                    if (sourceDictionary.TryGetValue(devices.TrimEnd(), out var convertedDevice))
                    {
                        // The line break is added back after the swap so the cell keeps its
                        // trailing-newline format; text with no dictionary entry is left as it
                        // was.
                        row[COL_MAPPING_COMPAT_DEVICES] = convertedDevice + Environment.NewLine;
                    }
                }
                else
                {
                    //対応デバイス列に多列記載がある（Metel機器はこちらのパターン）時
                    var splitDevices = devices.Split(separate, StringSplitOptions.RemoveEmptyEntries);
                    // Only lines that have a dictionary entry are written back, so a device name
                    // missing from the map disappears from the cell; for example "A\r\nB\r\n" with
                    // only A→X mapped becomes "X\r\n".
                    foreach (var splitDevice in splitDevices)
                    {
                        //1行ずつ辞書に従ってデバイス名を書き換える
                        if (sourceDictionary.TryGetValue(splitDevice.TrimEnd(), out var convertedDevice))
                        {
                            stringBuilder.AppendLine(convertedDevice);
                        }
                    }

                    // The builder is shared across rows, so it is cleared right after each
                    // multi-line cell is written.
                    row[COL_MAPPING_COMPAT_DEVICES] = stringBuilder.ToString();
                    stringBuilder.Clear();
                }
            }
        }


        /// <summary>
        /// パス文字列の最初の'.'の位置から指定したオフセット以降を切り出す
        /// </summary>
        /// <param name="path"></param>
        /// <param name="startOffset"></param>
        /// <returns></returns>
        private string GetTrimmedPathString(string path, int startOffset)
        {
            // Everything before the first '.' is dropped. When the text has no '.', IndexOf gives
            // -1 and the cut starts at startOffset − 1.
            var firstDelimiter = path.IndexOf('.');
            return path.Substring(firstDelimiter + startOffset);
        }


        /// <summary>
        /// 指定したEnumを人間が読みやすい文字列に変換
        /// </summary>
        /// <typeparam name="TEnum">Enum名</typeparam>
        /// <param name="enumVal">入力値</param>
        /// <returns>読みやすい文字列</returns>
        private string GetFormattedEnumString<TEnum>(TEnum enumVal) where TEnum : Enum
        {
            // 除外すべきかを最初に判定
            var name = enumVal.ToString();
            // Excluded names come back unchanged; every other name is split at its capitals.
            if (_excludedEnumNames.Contains(name))
            {
                return name;
            }

            // 大文字の位置に半角スペースを挿入（先頭以外）
            var sb = new StringBuilder();
            foreach (var c in name)
            {
                // A space goes before every capital except the first character, so "FullUpdate"
                // becomes "Full Update" and consecutive capitals such as "ABC" become "A B C".
                if (char.IsUpper(c) && sb.Length > 0)
                {
                    sb.Append(' ');
                }
                sb.Append(c);
            }

            return sb.ToString();
        }


        /// <summary>
        /// 対応デバイスが1行に収まっているか判別
        /// </summary>
        /// <param name="compatibleDevices">対応デバイスを格納した文字列</param>
        /// <returns>改行コードが1つでもあればFalse、末尾に1つあるのみであればTrueを返す</returns>
        private bool IsDeviceTextSingleLine(string compatibleDevices)
        {
            // Counts CR LF pairs, that is Environment.NewLine on Windows, and stops as soon as a
            // second pair is found.
            int lfCount = 0;
            bool prevCharIsCR = false;

            // 文字列を1文字ずつ走査
            // 理由：一覧コントロールに渡す前に編集したDataTableを走査する時、対応デバイス列に年式付きの型番名が
            // 記載されている場合とそうでないものが記載されている場合の判別をする必要があるため
            foreach (char c in compatibleDevices)
            {
                // The CR flag is not cleared after a LF, so the next character either extends the
                // count when it is another LF, or clears the flag and is otherwise skipped.
                if (prevCharIsCR)
                {
                    if (c == '\n')
                    {
                        lfCount++;
                    }
                    else
                    {
                        //改行が続いていないため
                        prevCharIsCR = false;
                        continue;
                    }
                }

                // Marks a CR so the next character can be checked for the matching LF.
                if (c == '\r')
                {
                    prevCharIsCR = true;
                }
                else if (lfCount > 1)
                {
                    // Reached on the LF of the second pair: for "A\r\nB\r\n" the count becomes 2
                    // and the method returns false.
                    return false;
                }
            }

            // Text with at most one CR LF returns true, for example "A\r\n", "A\r\nB" or an empty
            // string.
            return true;
        }
    }
}

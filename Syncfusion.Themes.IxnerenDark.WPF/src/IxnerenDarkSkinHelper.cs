/*
 * Maps a control-type key to the list of XAML resource-dictionary URIs that make up this dark
 * theme for that control, by overriding the two dictionary-lookup members of the SfSkinManager
 * SkinHelper base class. The misspelled GetDictonaries only forwards to GetDictionaries, so both
 * return identical lists for the same arguments. GetDictionaries builds a fresh list on each call.
 * Each entry is a fixed assembly-relative prefix plus a folder and file, chosen by an exact,
 * case-sensitive string switch. Keys with no matching case, null included, yield an empty list
 * rather than an exception. No state is kept between calls, so they may come in any order.
 */
using Syncfusion.SfSkinManager;
using System.Collections.Generic;
using System;

namespace Syncfusion.Themes.IxnerenDark.WPF
{
    /// <summary>
    /// Class IxnerenDarkSkinHelper.
    /// Implements the Syncfusion.SfSkinManager.SkinHelper
    /// </summary>
    /// <seealso cref="Syncfusion.SfSkinManager.SkinHelper" />
    public class IxnerenDarkSkinHelper : SkinHelper
    {
        /// <summary>
        /// Gets the dictonaries.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="style">The style.</param>
        /// <returns>List&lt;System.String&gt;.</returns>
        [Obsolete("GetDictonaries is deprecated, please use GetDictionaries instead.")]
        public override List<string> GetDictonaries(string type, string style)
        {
            // Passes both arguments straight through to GetDictionaries, so the two overrides
            // cannot drift apart. Code still calling this name compiles with an obsolete warning,
            // not an error, because the attribute sets no error flag, and it receives the same
            // list.
            return GetDictionaries(type, style);
        }

        /// <summary>
        /// Gets the dictionaries.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="style">The style.</param>
        /// <returns>List&lt;System.String&gt;.</returns>
        public override List<string> GetDictionaries(string type, string style)
        {
            // Uses the WPF pack URI form '/AssemblyName;component/', which names a resource
            // compiled into that assembly, so this string must match the theme assembly's name.
            // Case paths are appended directly: 'UpDown/UpDown.xaml' becomes
            // '/Syncfusion.Themes.IxnerenDark.WPF;component/UpDown/UpDown.xaml'.
            string baseUri = "/Syncfusion.Themes.IxnerenDark.WPF;component/";
            // A new list is made on every call, so a caller may add to or remove from the result
            // without affecting later lookups. This same empty list is what comes back when no
            // case matches.
            List<string> uriList = new List<string>();
            // The string switch compares ordinally and case-sensitively, so 'sfchart' or '
            // SfChart' matches nothing. A null type also matches no case, and with no default
            // branch the method then returns the empty list.
            switch (type)
            {
                // The largest case, adding 43 dictionaries, all from the MSControl folder,
                // including several glyph, flat and primary button variants alongside the base
                // controls.
                case "MSControls":
                    // List keeps insertion order, so a consumer that merges these sequentially
                    // gets FlatButton first and RichTextBox last. Under WPF merged-dictionary
                    // lookup the later dictionary is searched first, so reordering these lines can
                    // change which file wins when two files define the same key.
                    uriList.Add(baseUri + "MSControl/FlatButton.xaml");
                    uriList.Add(baseUri + "MSControl/TextBox.xaml");
                    uriList.Add(baseUri + "MSControl/Button.xaml");
                    uriList.Add(baseUri + "MSControl/TextBlock.xaml");
                    uriList.Add(baseUri + "MSControl/ComboBox.xaml");
                    uriList.Add(baseUri + "MSControl/GlyphDropdownExpander.xaml");
                    uriList.Add(baseUri + "MSControl/GlyphEditableDropdownExpander.xaml");
                    uriList.Add(baseUri + "MSControl/ScrollViewer.xaml");
                    uriList.Add(baseUri + "MSControl/GlyphRepeatButton.xaml");
                    uriList.Add(baseUri + "MSControl/Slider.xaml");
                    uriList.Add(baseUri + "MSControl/RepeatButton.xaml");
                    uriList.Add(baseUri + "MSControl/GlyphButton.xaml");
                    uriList.Add(baseUri + "MSControl/PrimaryButton.xaml");
                    uriList.Add(baseUri + "MSControl/FlatPrimaryButton.xaml");
                    uriList.Add(baseUri + "MSControl/ToolTip.xaml");
                    uriList.Add(baseUri + "MSControl/ListBox.xaml");
                    uriList.Add(baseUri + "MSControl/DatePicker.xaml");
                    uriList.Add(baseUri + "MSControl/Calendar.xaml");
                    uriList.Add(baseUri + "MSControl/Separator.xaml");
                    uriList.Add(baseUri + "MSControl/CheckBox.xaml");
                    uriList.Add(baseUri + "MSControl/ToggleButton.xaml");
                    uriList.Add(baseUri + "MSControl/RadioButton.xaml");
                    uriList.Add(baseUri + "MSControl/Hyperlink.xaml");
                    uriList.Add(baseUri + "MSControl/Menu.xaml");
                    uriList.Add(baseUri + "MSControl/GlyphToggleButton.xaml");
                    uriList.Add(baseUri + "MSControl/Window.xaml");
                    uriList.Add(baseUri + "MSControl/Label.xaml");
                    uriList.Add(baseUri + "MSControl/ProgressBar.xaml");
                    uriList.Add(baseUri + "MSControl/GlyphPrimaryToggleButton.xaml");
                    uriList.Add(baseUri + "MSControl/GridSplitter.xaml");
                    uriList.Add(baseUri + "MSControl/Expander.xaml");
                    uriList.Add(baseUri + "MSControl/TabControl.xaml");
                    uriList.Add(baseUri + "MSControl/GlyphTreeExpander.xaml");
                    uriList.Add(baseUri + "MSControl/TreeView.xaml");
                    uriList.Add(baseUri + "MSControl/FlatToggleButton.xaml");
                    uriList.Add(baseUri + "MSControl/StatusBar.xaml");
                    uriList.Add(baseUri + "MSControl/ListView.xaml");
                    uriList.Add(baseUri + "MSControl/DataGrid.xaml");
                    uriList.Add(baseUri + "MSControl/GroupBox.xaml");
                    uriList.Add(baseUri + "MSControl/PasswordBox.xaml");
                    uriList.Add(baseUri + "MSControl/ResizeGrip.xaml");
                    uriList.Add(baseUri + "MSControl/ToolBar.xaml");
                    uriList.Add(baseUri + "MSControl/RichTextBox.xaml");
                    break;
                // The key and the folder differ here: 'SfAIAssistView' resolves to the AssistView
                // folder. That folder carries its own RichTextBox.xaml, a different file from the
                // MSControl one.
                case "SfAIAssistView":
                    uriList.Add(baseUri + "AssistView/AssistView.xaml");
                    uriList.Add(baseUri + "AssistView/RichTextBox.xaml");
                    break;
                // Single-dictionary keys like this follow the pattern Folder/Folder.xaml, with
                // folder and file named after the key. ColorPicker, ColorPickerPalette and
                // SfColorPalette are separate keys, and none returns another's file.
                case "ColorPicker":
                    uriList.Add(baseUri + "ColorPicker/ColorPicker.xaml");
                    break;
                case "ColorEdit":
                    uriList.Add(baseUri + "ColorEdit/ColorEdit.xaml");
                    break;
                case "UpDown":
                    uriList.Add(baseUri + "UpDown/UpDown.xaml");
                    break;
                // DoubleTextBox, PercentTextBox, CurrencyTextBox and IntegerTextBox each have
                // their own key and folder. Asking for one numeric editor returns only that
                // editor's dictionary.
                case "DoubleTextBox":
                    uriList.Add(baseUri + "DoubleTextBox/DoubleTextBox.xaml");
                    break;
                case "DropDownButtonAdv":
                    uriList.Add(baseUri + "DropDownButtonAdv/DropDownButtonAdv.xaml");
                    break;
                // Returns nine dictionaries: the main scheduler file, the appointment editor
                // window, then the per-view and per-part style files, in the order listed.
                case "SfScheduler":
                    uriList.Add(baseUri + "SfScheduler/SfScheduler.xaml");
                    uriList.Add(baseUri + "SfScheduler/AppointmentEditorWindow.xaml");
                    uriList.Add(baseUri + "SfScheduler/AgendaViewStyle.xaml");
                    uriList.Add(baseUri + "SfScheduler/AllDayAppointmentPanelStyle.xaml");
                    uriList.Add(baseUri + "SfScheduler/AppointmentStyle.xaml");
                    uriList.Add(baseUri + "SfScheduler/MonthViewStyle.xaml");
                    uriList.Add(baseUri + "SfScheduler/SchedulerHeaderStyle.xaml");
                    uriList.Add(baseUri + "SfScheduler/TimeSlotViewStyle.xaml");
                    uriList.Add(baseUri + "SfScheduler/ViewHeaderStyle.xaml");
                    break;
                case "ChromelessWindow":
                    uriList.Add(baseUri + "ChromelessWindow/ChromelessWindow.xaml");
                    break;
                case "PercentTextBox":
                    uriList.Add(baseUri + "PercentTextBox/PercentTextBox.xaml");
                    break;
                case "CurrencyTextBox":
                    uriList.Add(baseUri + "CurrencyTextBox/CurrencyTextBox.xaml");
                    break;
                // MaskedTextBox and SfMaskedEdit below are distinct keys with distinct folders, so
                // each returns a different single URI.
                case "MaskedTextBox":
                    uriList.Add(baseUri + "MaskedTextBox/MaskedTextBox.xaml");
                    break;
                case "ComboBoxAdv":
                    uriList.Add(baseUri + "ComboBoxAdv/ComboBoxAdv.xaml");
                    break;
                case "TimeSpanEdit":
                    uriList.Add(baseUri + "TimeSpanEdit/TimeSpanEdit.xaml");
                    break;
                // GridPrintPreviewControl, PrintPreview and PrintPreviewControl are three separate
                // keys, each mapping to its own folder.
                case "GridPrintPreviewControl":
                    uriList.Add(baseUri + "GridPrintPreviewControl/GridPrintPreviewControl.xaml");
                    break;
                case "DateTimeEdit":
                    uriList.Add(baseUri + "DateTimeEdit/DateTimeEdit.xaml");
                    break;
                case "SfDataGrid":
                    uriList.Add(baseUri + "SfDataGrid/SfDataGrid.xaml");
                    break;
                case "SfTreeGrid":
                    uriList.Add(baseUri + "SfTreeGrid/SfTreeGrid.xaml");
                    break;
                case "SfDataPager":
                    uriList.Add(baseUri + "SfDataPager/SfDataPager.xaml");
                    break;
                // Returns three dictionaries: the control itself, shared pivot resources, and the
                // schema designer.
                case "PivotGridControl":
                    uriList.Add(baseUri + "PivotGridControl/PivotGridControl.xaml");
                    uriList.Add(baseUri + "PivotGridControl/PivotGridResources.xaml");
                    uriList.Add(baseUri + "PivotGridControl/PivotSchemaDesigner.xaml");
                    break;
                // As with the assist view, the 'Sf' prefix of the key is dropped in the path,
                // which points at AvatarView/AvatarView.xaml.
                case "SfAvatarView":
                    uriList.Add(baseUri + "AvatarView/AvatarView.xaml");
                    break;
                case "IntegerTextBox":
                    uriList.Add(baseUri + "IntegerTextBox/IntegerTextBox.xaml");
                    break;
                case "SfMaskedEdit":
                    uriList.Add(baseUri + "SfMaskedEdit/SfMaskedEdit.xaml");
                    break;
                case "SfBadge":
                    uriList.Add(baseUri + "SfBadge/SfBadge.xaml");
                    break;
                case "SfDomainUpDown":
                    uriList.Add(baseUri + "SfDomainUpDown/SfDomainUpDown.xaml");
                    break;
                case "SfRangeSlider":
                    uriList.Add(baseUri + "SfRangeSlider/SfRangeSlider.xaml");
                    break;
                case "SfTextBoxExt":
                    uriList.Add(baseUri + "SfTextBoxExt/SfTextBoxExt.xaml");
                    break;
                case "SfRating":
                    uriList.Add(baseUri + "SfRating/SfRating.xaml");
                    break;
                case "CheckListBox":
                    uriList.Add(baseUri + "CheckListBox/CheckListBox.xaml");
                    break;
                case "SfMultiColumnDropDownControl":
                    uriList.Add(baseUri + "SfMultiColumnDropDownControl/SfMultiColumnDropDownControl.xaml");
                    break;
                case "FontListComboBox":
                    uriList.Add(baseUri + "FontListComboBox/FontListComboBox.xaml");
                    break;
                case "FontListBox":
                    uriList.Add(baseUri + "FontListBox/FontListBox.xaml");
                    break;
                case "PinnableListBox":
                    uriList.Add(baseUri + "PinnableListBox/PinnableListBox.xaml");
                    break;
                case "SfCircularProgressBar":
                    uriList.Add(baseUri + "SfCircularProgressBar/SfCircularProgressBar.xaml");
                    break;
                case "SfLinearProgressBar":
                    uriList.Add(baseUri + "SfLinearProgressBar/SfLinearProgressBar.xaml");
                    break;
                case "SfStepProgressBar":
                    uriList.Add(baseUri + "SfStepProgressBar/SfStepProgressBar.xaml");
                    break;
                case "CalendarEdit":
                    uriList.Add(baseUri + "CalendarEdit/CalendarEdit.xaml");
                    break;
                case "AutoComplete":
                    uriList.Add(baseUri + "AutoComplete/AutoComplete.xaml");
                    break;
                case "Clock":
                    uriList.Add(baseUri + "Clock/Clock.xaml");
                    break;
                case "SfCalculator":
                    uriList.Add(baseUri + "SfCalculator/SfCalculator.xaml");
                    break;
                case "SfRadialSlider":
                    uriList.Add(baseUri + "SfRadialSlider/SfRadialSlider.xaml");
                    break;
                // BusyIndicator and SfBusyIndicator further down are unrelated keys with separate
                // folders; neither includes the other's dictionary.
                case "BusyIndicator":
                    uriList.Add(baseUri + "BusyIndicator/BusyIndicator.xaml");
                    break;
                case "SfHubTile":
                    uriList.Add(baseUri + "SfHubTile/SfHubTile.xaml");
                    break;
                case "SfPulsingTile":
                    uriList.Add(baseUri + "SfPulsingTile/SfPulsingTile.xaml");
                    break;               
                case "ButtonAdv":
                    uriList.Add(baseUri + "ButtonAdv/ButtonAdv.xaml");
                    break;
                case "SplitButtonAdv":
                    uriList.Add(baseUri + "SplitButtonAdv/SplitButtonAdv.xaml");
                    break;
                case "ColorPickerPalette":
                    uriList.Add(baseUri + "ColorPickerPalette/ColorPickerPalette.xaml");
                    break;
                case "SfColorPalette":
                    uriList.Add(baseUri + "SfColorPalette/SfColorPalette.xaml");
                    break;
                case "PropertyGrid":
                    uriList.Add(baseUri + "PropertyGrid/PropertyGrid.xaml");
                    break;
                // The date and time selector and picker keys, four in all, each map to one file of
                // their own. A picker's list does not include its selector's dictionary.
                case "SfDateSelector":
                    uriList.Add(baseUri + "SfDateSelector/SfDateSelector.xaml");
                    break;
                case "SfDatePicker":
                    uriList.Add(baseUri + "SfDatePicker/SfDatePicker.xaml");
                    break;
                case "SfTimeSelector":
                    uriList.Add(baseUri + "SfTimeSelector/SfTimeSelector.xaml");
                    break;
                case "SfTimePicker":
                    uriList.Add(baseUri + "SfTimePicker/SfTimePicker.xaml");
                    break;
                case "Gallery":
                    uriList.Add(baseUri + "Gallery/Gallery.xaml");
                    break;
                case "SfGridSplitter":
                    uriList.Add(baseUri + "SfGridSplitter/SfGridSplitter.xaml");
                    break;
                case "SfTextInputLayout":
                    uriList.Add(baseUri + "SfTextInputLayout/SfTextInputLayout.xaml");
                    break;
                case "TabControlExt":
                    uriList.Add(baseUri + "TabControlExt/TabControlExt.xaml");
                    break;
                case "CardView":
                    uriList.Add(baseUri + "CardView/CardView.xaml");
                    break;
                case "TabSplitter":
                    uriList.Add(baseUri + "TabSplitter/TabSplitter.xaml");
                    break;
                case "DocumentContainer":
                    uriList.Add(baseUri + "DocumentContainer/DocumentContainer.xaml");
                    break;
                case "TileViewControl":
                    uriList.Add(baseUri + "TileViewControl/TileViewControl.xaml");
                    break;
                // RibbonWindow returns Ribbon/Ribbon.xaml alone. The 'Ribbon' key below returns
                // that same file first and then three QAT dialog dictionaries, so the two overlap
                // but differ: 1 entry versus 4.
                case "RibbonWindow":
                    uriList.Add(baseUri + "Ribbon/Ribbon.xaml");
                    break;
                case "TreeViewAdv":
                    uriList.Add(baseUri + "TreeViewAdv/TreeViewAdv.xaml");
                    break;
                case "Ribbon":
                    uriList.Add(baseUri + "Ribbon/Ribbon.xaml");
                    uriList.Add(baseUri + "Ribbon/QATCustomizationDialog.xaml");
                    uriList.Add(baseUri + "Ribbon/QATResetDialog.xaml");
                    uriList.Add(baseUri + "Ribbon/QATAlertDialog.xaml");
                    break;               
                case "DockingManager":
                    uriList.Add(baseUri + "DockingManager/DockingManager.xaml");
                    break;
                case "SfBusyIndicator":
                    uriList.Add(baseUri + "SfBusyIndicator/SfBusyIndicator.xaml");
                    break;
                case "NotifyIcon":
                    uriList.Add(baseUri + "NotifyIcon/NotifyIcon.xaml");
                    break;
                case "WizardControl":
                    uriList.Add(baseUri + "WizardControl/WizardControl.xaml");
                    break;
                // Returns two dictionaries from one folder, the base drawer file followed by the
                // primary variant.
                case "SfNavigationDrawer":
                    uriList.Add(baseUri + "SfNavigationDrawer/SfNavigationDrawer.xaml");
                    uriList.Add(baseUri + "SfNavigationDrawer/PrimarySfNavigationDrawer.xaml");
                    break;
                case "SfRadialMenu":
                  uriList.Add(baseUri + "SfRadialMenu/SfRadialMenu.xaml");
                  break;
                case "HierarchyNavigator":
                    uriList.Add(baseUri + "HierarchyNavigator/HierarchyNavigator.xaml");
                    break;
                case "TabNavigationControl":
                    uriList.Add(baseUri + "TabNavigationControl/TabNavigationControl.xaml");
                    break;
                case "MenuAdv":
                    uriList.Add(baseUri + "MenuAdv/MenuAdv.xaml");
                    break;
                case "SfAccordion":
                    uriList.Add(baseUri + "SfAccordion/SfAccordion.xaml");
                    break;
                case "SfTreeView":
                    uriList.Add(baseUri + "SfTreeView/SfTreeView.xaml");
                    break;
                case "SfTreeNavigator":
                    uriList.Add(baseUri + "SfTreeNavigator/SfTreeNavigator.xaml");
                    break;
                case "TaskBar":
                    uriList.Add(baseUri + "TaskBar/TaskBar.xaml");
                    break;
                // Returns the toolbar dictionary followed by a separate toolbar resources file.
                case "ToolBarAdv":
                    uriList.Add(baseUri + "ToolBarAdv/ToolBarAdv.xaml");
                    uriList.Add(baseUri + "ToolBarAdv/ToolBarResources.xaml");
                    break;
                 case "GroupBar":
                    uriList.Add(baseUri + "GroupBar/GroupBar.xaml");
                    break;
                case "PdfViewerControl":
                    uriList.Add(baseUri + "PdfViewerControl/PdfViewerControl.xaml");
                    break;
                // FontDialog has no folder of its own and returns
                // SfRichTextBoxAdv/SfRichTextBoxAdv.xaml. That is the first file the
                // SfRichTextBoxAdv key returns, but without the seven companion dictionaries added
                // there.
                case "FontDialog":
                    uriList.Add(baseUri + "SfRichTextBoxAdv/SfRichTextBoxAdv.xaml");
                    break;
                // Returns only the ribbon dictionary from the rich-text folder, not the editor
                // dictionaries the SfRichTextBoxAdv key adds.
                case "SfRichTextRibbon":
                    uriList.Add(baseUri + "SfRichTextBoxAdv/SfRichTextRibbon.xaml");
                    break;
                // Returns eight dictionaries. It starts with the file shared with FontDialog, then
                // adds context menu, dialog, format dialog, mini toolbar, common, style dialog and
                // table dialog resources.
                case "SfRichTextBoxAdv":
                    uriList.Add(baseUri + "SfRichTextBoxAdv/SfRichTextBoxAdv.xaml");
                    uriList.Add(baseUri + "SfRichTextBoxAdv/ContextMenu.xaml");
                    uriList.Add(baseUri + "SfRichTextBoxAdv/Dialogs.xaml");
                    uriList.Add(baseUri + "SfRichTextBoxAdv/FormatDialogs.xaml");
                    uriList.Add(baseUri + "SfRichTextBoxAdv/MiniToolBar.xaml");
                    uriList.Add(baseUri + "SfRichTextBoxAdv/SfRichTextBoxCommon.xaml");
                    uriList.Add(baseUri + "SfRichTextBoxAdv/StyleDialogs.xaml");
                    uriList.Add(baseUri + "SfRichTextBoxAdv/TableDialogs.xaml");
                    break;
                // FindReplaceControl and EditControl both resolve to EditControl/EditControl.xaml,
                // so either key yields a one-entry list holding the same URI.
                case "FindReplaceControl":
                    uriList.Add(baseUri + "EditControl/EditControl.xaml");
                    break;
                case "EditControl":
                    uriList.Add(baseUri + "EditControl/EditControl.xaml");
                    break;
                // The ribbon key returns only SfSpreadsheetRibbon.xaml. The SfSpreadsheet key
                // returns three other files from the same folder and does not include the ribbon
                // one.
                case "SfSpreadsheetRibbon":
                    uriList.Add(baseUri + "SfSpreadsheet/SfSpreadsheetRibbon.xaml");
                    break;
                case "SfSpreadsheet":
                    uriList.Add(baseUri + "SfSpreadsheet/SfSpreadsheet.xaml");
                    uriList.Add(baseUri + "SfSpreadsheet/SfSpreadsheetIcons.xaml");
                    uriList.Add(baseUri + "SfSpreadsheet/SpreadsheetFilterControl.xaml");
                    break;
                // Worked example: GetDictionaries("SfChart", style) returns six URIs. The first is
                // '/Syncfusion.Themes.IxnerenDark.WPF;component/SfChart/SfChart.xaml' and the last
                // ends in 'SfChart/Resizer.xaml'.
                case "SfChart":
                    uriList.Add(baseUri + "SfChart/SfChart.xaml");
                    uriList.Add(baseUri + "SfChart/ChartArea.xaml");
                    uriList.Add(baseUri + "SfChart/ChartAxis.xaml");
                    uriList.Add(baseUri + "SfChart/ChartToolBar.xaml");
                    uriList.Add(baseUri + "SfChart/SfChartCommon.xaml");
                    uriList.Add(baseUri + "SfChart/Resizer.xaml");
                    break;
                case "SfKanban":
                    uriList.Add(baseUri + "SfKanban/SfKanban.xaml");
                    break;
                case "SfDateTimeRangeNavigator":
                    uriList.Add(baseUri + "SfDateTimeRangeNavigator/SfDateTimeRangeNavigator.xaml");
                    break;
                // SfChart3D is its own key with a single file; it returns none of the six SfChart
                // dictionaries above.
                case "SfChart3D":
                    uriList.Add(baseUri + "SfChart3D/SfChart3D.xaml");
                    break;
                case "SfCircularGauge":
                    uriList.Add(baseUri + "SfCircularGauge/SfCircularGauge.xaml");
                    break;
                case "SfLinearGauge":
                    uriList.Add(baseUri + "SfLinearGauge/SfLinearGauge.xaml");
                    break;
                case "SfDigitalGauge":
                    uriList.Add(baseUri + "SfDigitalGauge/SfDigitalGauge.xaml");
                    break;
                case "SfTreeMap":
                    uriList.Add(baseUri + "SfTreeMap/SfTreeMap.xaml");
                    break;
                case "SfMap":
                    uriList.Add(baseUri + "SfMap/SfMap.xaml");
                    break;
                case "SfSmithChart":
                    uriList.Add(baseUri + "SfSmithChart/SfSmithChart.xaml");
                    break;
                case "SfSunburstChart":
                    uriList.Add(baseUri + "SfSunburstChart/SfSunburstChart.xaml");
                    break;
                case "SfBulletGraph":
                    uriList.Add(baseUri + "SfBulletGraph/SfBulletGraph.xaml");
                    break;
                // Each of the four sparkline kinds has a separate key and folder, and each returns
                // exactly one URI.
                case "SfAreaSparkline":
                  uriList.Add(baseUri + "SfAreaSparkline/SfAreaSparkline.xaml");
                  break;
                case "SfLineSparkline":
                  uriList.Add(baseUri + "SfLineSparkline/SfLineSparkline.xaml");
                  break;
                case "SfColumnSparkline":
                  uriList.Add(baseUri + "SfColumnSparkline/SfColumnSparkline.xaml");
                  break;
                case "SfWinLossSparkline":
                  uriList.Add(baseUri + "SfWinLossSparkline/SfWinLossSparkline.xaml");
                  break;
                case "SfImageEditor":
                    uriList.Add(baseUri + "SfImageEditor/SfImageEditor.xaml");
                    break;
                case "SfHeatMap":
                    uriList.Add(baseUri + "SfHeatMap/SfHeatMap.xaml");
                    break;
                case "PrintPreview":
                    uriList.Add(baseUri + "PrintPreview/PrintPreview.xaml");
                    break;
                case "PrintPreviewControl":
                    uriList.Add(baseUri + "PrintPreviewControl/PrintPreviewControl.xaml");
                    break;
                case "Stencil":
                    uriList.Add(baseUri + "Stencil/Stencil.xaml");
                    break;
                case "SfDiagram":
                    uriList.Add(baseUri + "SfDiagram/SfDiagram.xaml");
                    break;
                // SfDiagramRibbon, SfDiagram and Stencil are three separate keys, so a diagram
                // setup that wants all three must request each one.
                case "SfDiagramRibbon":
                    uriList.Add(baseUri + "SfDiagramRibbon/SfDiagramRibbon.xaml");
                    break;
                // Returns five dictionaries: the control, then its grid, schedule, chart and
                // chart-item files, in that order.
                case "GanttControl":
                    uriList.Add(baseUri + "GanttControl/GanttControl.xaml");
                    uriList.Add(baseUri + "GanttControl/GanttGrid.xaml");
                    uriList.Add(baseUri + "GanttControl/GanttSchedule.xaml");
                    uriList.Add(baseUri + "GanttControl/GanttChart.xaml");
                    uriList.Add(baseUri + "GanttControl/GanttChartItems.xaml");
                    break;
                // Returns the surface chart dictionary followed by its axis dictionary.
                case "SfSurfaceChart":
                    uriList.Add(baseUri + "SfSurfaceChart/SfSurfaceChart.xaml");
                    uriList.Add(baseUri + "SfSurfaceChart/SurfaceAxis.xaml");
                    break;
                // Common and Brushes both point into the Common folder but are separate keys.
                // 'Common' gives only Common.xaml and 'Brushes' only Brushes.xaml, so asking for
                // one never returns the other.
                case "Common":
                    uriList.Add(baseUri + "Common/Common.xaml");
                    break;
                case "Brushes":
                    uriList.Add(baseUri + "Common/Brushes.xaml");
                    break;
            }
            // Returns the filled list, or an empty one for an unknown or null key; this method
            // never returns null.
            return uriList;
        }
    }
}

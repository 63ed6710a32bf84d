using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Syncfusion.UI.Xaml.Grid;

namespace IXNEREN.Controls
{
    /// <summary>
    /// Cell styles of the firmware list: the Version and File cells get a background, red on the
    /// rows that show a missing or excess file.
    /// </summary>
    public class CustomStyleSelector : StyleSelector
    {
        private static readonly Style VersionFileStyle = MakeStyle(Color.FromRgb(0x2E, 0x4A, 0x62));
        private static readonly Style ErrorStyle = MakeStyle(Color.FromRgb(0xB0, 0x2A, 0x2A));

        public override Style SelectStyle(object item, DependencyObject container)
        {
            string mappingName = ((container as DataGridCell)?.Column as GridColumn)?.MappingName;
            if (mappingName != Form_FirmwareList.COL_MAPPING_VERSION && mappingName != Form_FirmwareList.COL_MAPPING_FILE)
                return null;

            string file = (item as DataRowView)?.Row[Form_FirmwareList.COL_MAPPING_FILE] as string;
            return file != null && file.StartsWith(Form_FirmwareList.ERR_COL_TEXT, StringComparison.Ordinal) ? ErrorStyle : VersionFileStyle;
        }

        private static Style MakeStyle(Color color)
        {
            var style = new Style(typeof(GridCell));
            style.Setters.Add(new Setter(Control.BackgroundProperty, new SolidColorBrush(color)));
            style.Seal();
            return style;
        }
    }
}

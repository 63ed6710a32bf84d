/*
 * Declares two context menu enums for the diagram. The public one lists actions, from loading
 * configuration to restarting a device. The internal one lists menu types grouped under device,
 * category, topology and frontpanel.
 */
using IXNEREN.Translates;
using System.Windows;
using System.Windows.Controls;

namespace TopologyGraphic.Utility
{
    public enum DiagramContextMenuAction
    {
        LoadConfiguration,
        LoadStatus,
        OpenDetail,
        OpenTopology,
        RenameTopology,
        RestartDevice,
    }

    internal enum DiagramContextMenuType
    {
        DeviceDetail,
        DevicePortDetail,
        DeviceMiosDetail,
        DeviceNeighborDetailBase,
        DeviceNeighborDetailIxneren,
        CategoryFrontpanel,
        CategoryRing,
        CategoryOthers,
        TopologyFrontpanel,
        TopologyOthers,
        TopologyTemp,
        FrontpanelMios,
        /// <summary>
        /// CategoryRstp follows FrontpanelMios, so its numeric value is twelve.
        /// </summary>
        CategoryRstp
    }
}

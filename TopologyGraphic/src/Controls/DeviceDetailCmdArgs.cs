/*
 * Declares the handler signature for events carrying DeviceDetailCmdArgs.
 */
namespace TopologyGraphic.Controls
{
    public delegate void DeviceDetailCmdHandler(object sender, Events.DeviceDetailCmdArgs e);
}

/*
 * Declares the handler signature for port change events carrying PortChangedEventArgs.
 */
namespace TopologyGraphic.Global
{
    public delegate void PortChangedEventHandler(object sender, PortChangedEventArgs e);
}

/*
 * Declares the handler signature for events carrying TopologyDetailCmdArgs.
 */
using P = TopologyGraphic.Delegates;

namespace TopologyGraphic.Controls
{
    public delegate void TopologyDetailCmdHandler(object sender, Events.TopologyDetailCmdArgs e);
}

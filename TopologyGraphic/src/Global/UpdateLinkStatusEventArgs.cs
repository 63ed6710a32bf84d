/*
 * Declares an internal handler for AfterConnectingLineEventArgs and the connecting-line action
 * kinds, whose default is Unknown.
 */
namespace TopologyGraphic.Global
{
    internal delegate void AfterConnectingLineEventHandler(object sender, Events.AfterConnectingLineEventArgs e);
}

namespace TopologyGraphic.Global.Events
{
    internal enum ConnectingLineAction
    {
        Unknown,
        New,
        Edit,
        Remove
    }
}

using IXNEREN.Share;
using ShareIxneren.Interfaces;
using TopologyGraphic.Global;

namespace TopologyGraphic.Delegates
{
    /// <summary> TopologyGraphic --> MainWindow </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void BlockClickEventHandler(object sender, BlockClickEventArgs e);

    /// <summary> TopologyGraphic --> MainWindow </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public delegate IDevice GetDeviceInstance(int id);

    /// <summary> TopologyGraphic --> MainWindow </summary>
    public delegate INewDeviceWindow GetWndAddDevice();

    /// <summary> TopologyGraphic --> MainWindow </summary>
    /// <param name="device"></param>
    public delegate void RemoveDevice(IDevice device);

    /// <summary> TopologyGraphic --> MainWindow </summary>
    /// <param name="sender"></param>
    /// <param name="topology"></param>
    public delegate void TopologyRemovedEventHandler(object sender, object topology);
}

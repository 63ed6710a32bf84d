/*
 * Abstracts an owned WPF dialog that reports the device it last added.
 */
using ShareIxneren.Interfaces;
using System.Windows;

namespace IXNEREN.Share
{
    public interface INewDeviceWindow
    {
        IDevice LastAddedDevice { get; }
        Window Owner { get; set; }

        bool? ShowDialog();
    }
}

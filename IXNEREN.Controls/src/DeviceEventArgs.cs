/*
 * Event data carrying the IDevice an event refers to.
 */
using System;

using ShareIxneren.Interfaces;

namespace IXNEREN.Controls
{
    public class DeviceEventArgs : EventArgs
    {
        public IDevice Device { get; set; }
    }
}

/*
 * Event data for one topology: its label, identifier, the device entries it holds, and whether it
 * is a ring, with that ring's identifier.
 */
using ShareIxneren.Interfaces;
using System;
using System.Collections.Generic;

namespace TopologyGraphic.Events
{
    public class TopologyDetailCmdArgs : EventArgs
    {
        public string Label { get; set; }
        public List<DeviceDetailCmdArgs> Devices { get; set; }
        public int ID { get; set; }
        public bool IsRing { get; set; }
        public int RingID { get; set; }
    }
}

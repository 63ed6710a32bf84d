/*
 * Enumerates two assembly-internal connector tooltip kinds, PowerSupply and IO.
 */
using ShareIxneren.Interfaces;
using System.Windows;
using System.Windows.Controls;
using TopologyGraphic.Global;

namespace TopologyGraphic.Utility
{
    internal enum ConnectorToolTipType
    {
        PowerSupply,
        IO
    }
}

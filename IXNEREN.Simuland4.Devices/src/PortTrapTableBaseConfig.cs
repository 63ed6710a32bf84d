/*
 * Maps IPortConfig onto the inherited Index and TrapName, so a write through PortIndex or PortName
 * changes those same underlying values.
 */
using System;
using System.Security.Policy;

namespace IXNEREN.Simuland4.Devices
{
    public class PortTrapTableBaseConfig : TrapTableBaseConfig, IPortConfig
    {
        #region IPortConfig
        [ValueDoNotDisplay]
        public int PortIndex { get => Index; set => Index = value; }

        [ValueDoNotDisplay]
        public string PortName { get => TrapName; set => TrapName = value; }
        #endregion

    }
}

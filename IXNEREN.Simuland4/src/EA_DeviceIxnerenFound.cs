/*
 * Event data that hands one found device configuration to handlers; the constructor stores the
 * given object as is, null included.
 */
using IXNEREN.Projects;
using System;

namespace IXNEREN.Simuland4
{
    public class EA_DeviceIxnerenFound : EventArgs
    {
        public Cfg_DeviceIxnerenFound DeviceFound;

        #region Constructor
        public EA_DeviceIxnerenFound(Cfg_DeviceIxnerenFound d)
        {
            DeviceFound = d;
        }
        #endregion
    }
}

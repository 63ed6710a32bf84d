/*
 * Extends the 1000T 6097 v064 port creator with SFP module status for combo ports. NewSfpStatus
 * supplies a PortSfpStatus. SetConfigRW binds each of its fields to a PgmPortSfpStatus accessor
 * keyed by PortIndex and an SfpPortStatus entry, and passes every other object on to the base
 * class.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorPortCombo6097V064 : CfgCreatorPort1000T6097v064
    {
        // Constructor (for 6097 2.x general combo port)
        public CfgCreatorPortCombo6097V064( int idx , int[] remap ) : base( idx , remap , true ) { }

        protected override PortSfpBaseStatus NewSfpStatus() { return new PortSfpStatus(); }

        // Delegating Read/Write Methods
        protected override void SetConfigRW( BaseConfig c )
        {
            // This is an exact type match, so a subclass of PortSfpStatus is not bound here and
            // falls through to the base class.
            if (c.GetType().Equals(typeof(PortSfpStatus)))
            {
                PortSfpStatus cc = (PortSfpStatus)c;

                SetCfgRW(() => cc.Baudrate, new PgmPortSfpStatus(PortIndex, (int)SfpPortStatus.BaudRate, typeof(PortSfpBaudrate)));
                // BaudrateExt reads the same SfpPortStatus.BaudRate entry as Baudrate; only the
                // target type passed to the accessor differs.
                SetCfgRW(() => cc.BaudrateExt, new PgmPortSfpStatus(PortIndex, (int)SfpPortStatus.BaudRate, typeof(PortSfpBaudrateExt)));
                SetCfgRW(() => cc.VendorName, new PgmPortSfpStatus(PortIndex, (int)SfpPortStatus.VendorName, typeof(string)));
                SetCfgRW(() => cc.VendorOUI, new PgmPortSfpStatus(PortIndex, (int)SfpPortStatus.VendorOUI, typeof(int)));
                SetCfgRW(() => cc.ProductName, new PgmPortSfpStatus(PortIndex, (int)SfpPortStatus.ProductName, typeof(string)));
                SetCfgRW(() => cc.Revision, new PgmPortSfpStatus(PortIndex, (int)SfpPortStatus.Revision, typeof(string)));
                SetCfgRW(() => cc.WaveLength, new PgmPortSfpStatus(PortIndex, (int)SfpPortStatus.WaveLength, typeof(int)));
                SetCfgRW(() => cc.Serial, new PgmPortSfpStatus(PortIndex, (int)SfpPortStatus.Serial, typeof(string)));
                SetCfgRW(() => cc.DateCode, new PgmPortSfpStatus(PortIndex, (int)SfpPortStatus.DateCode, typeof(string)));
                SetCfgRW(() => cc.DiagMonMode, new PgmPortSfpStatus(PortIndex, (int)SfpPortStatus.DiagMonMode, typeof(int)));
                SetCfgRW(() => cc.EnhancedOpt, new PgmPortSfpStatus(PortIndex, (int)SfpPortStatus.EnhancedOpt, typeof(int)));
                // Returning keeps the base class from handling the SFP object as well.
                return;
            }

            // bypass
            base.SetConfigRW(c);
        }
    }
}

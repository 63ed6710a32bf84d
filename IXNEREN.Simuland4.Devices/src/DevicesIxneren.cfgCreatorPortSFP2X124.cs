/*
 * Abstract creator for SFP ports layered over CfgCreatorPort63932X124. It supplies SFP control,
 * status and module-status objects and binds each to sources keyed by the port index. SetConfigRW
 * handles these three exact types and passes VLAN, address-table, mirror and all other objects to
 * the 6393 base. A subclass that swaps a factory, as v071 does with NewSfpStatus, makes an object
 * that skips the matching branch here.
 */
namespace IXNEREN.Simuland4.Devices
{
    public abstract class CfgCreatorPortSFP2X124 : CfgCreatorPort63932X124
    {
        public CfgCreatorPortSFP2X124(int idx, int[] remap) : base(idx, remap) { }
        protected override PortControlBaseConfig NewControl()
        {
            return new PortControlSfp10G6393Config();
        }

        protected override PortBaseStatus NewStatus()
        {
            return new PortStatusSFPV064();
        }

        protected override PortSfpBaseStatus NewSfpStatus()
        {
            return new PortSfpStatus();
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortControlSfp10G6393Config)))
            {
                var cc = (PortControlSfp10G6393Config)c;
                // PowerDown 2 and AutoNeg 9 are the same control indices the 1000T v055 creator
                // uses; Jumbo adds index 41.
                SetCfgRW(() => cc.PowerDown, new PgmPortControlSNMP(PortIndex, 2));
                SetCfgRW(() => cc.AutoNeg, new PgmPortControlSNMP(PortIndex, 9));
                SetCfgRW(() => cc.Jumbo, new PgmPortControlSNMP(PortIndex, 41));
            } else if (c.GetType().Equals(typeof(PortStatusSFPV064)))
            {
                var cc = (PortStatusSFPV064)c;
                cc.SetReadCache(false);
                SetCfgRW(() => cc.Link, new PgmPortControlSNMP(PortIndex, 12));
                SetCfgRW(() => cc.AnDone, new PgmPortControlSNMP(PortIndex, 14));
                // Link 12 and AnDone 14 match the 1000T status bindings, but Speed uses index 15
                // with PortSpeedStatus rather than index 10 with PortSpeed1000T.
                SetCfgRW(() => cc.Speed, new PgmPortControlSNMP(PortIndex, 15, typeof(PortSpeedStatus)));
            } else if (c.GetType().Equals(typeof(PortSfpStatus)))
            {
                var cc = (PortSfpStatus)c;
                // Each of the eleven module fields pairs an index with the type its value is given
                // as, such as string for names or int for VendorOUI.
                SetCfgRW(() => cc.Baudrate, new PgmPortSfpStatus(PortIndex, 12, typeof(PortSfpBaudrate)));
                SetCfgRW(() => cc.BaudrateExt, new PgmPortSfpStatus(PortIndex, 12, typeof(PortSfpBaudrateExt)));
                SetCfgRW(() => cc.VendorName, new PgmPortSfpStatus(PortIndex, 20, typeof(string)));
                SetCfgRW(() => cc.VendorOUI, new PgmPortSfpStatus(PortIndex, 37, typeof(int)));
                SetCfgRW(() => cc.ProductName, new PgmPortSfpStatus(PortIndex, 40, typeof(string)));
                SetCfgRW(() => cc.Revision, new PgmPortSfpStatus(PortIndex, 56, typeof(string)));
                SetCfgRW(() => cc.WaveLength, new PgmPortSfpStatus(PortIndex, 60, typeof(int)));
                SetCfgRW(() => cc.Serial, new PgmPortSfpStatus(PortIndex, 68, typeof(string)));
                SetCfgRW(() => cc.DateCode, new PgmPortSfpStatus(PortIndex, 84, typeof(string)));
                SetCfgRW(() => cc.DiagMonMode, new PgmPortSfpStatus(PortIndex, 92, typeof(int)));
                SetCfgRW(() => cc.EnhancedOpt, new PgmPortSfpStatus(PortIndex, 93, typeof(int)));
            } else
                base.SetConfigRW(c);
        }

    }
}

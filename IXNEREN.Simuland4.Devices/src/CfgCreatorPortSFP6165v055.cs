/*
 * Gives the SFP port an SFP status object and an SNMP statistics object on top of the 1000X
 * creator. NewSfpStatus and NewStats build the two types that SetConfigRW recognises. Each branch
 * binds properties to an accessor built from PortIndex and a number, then returns. Objects of any
 * other exact type are passed to CfgCreatorPort1000X6165v055.
 */
using System;
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>CfgCreatorPortSFP6165v055 </summary>
    ///
    /// <remarks>2023/11/07 </remarks>
    public class CfgCreatorPortSFP6165v055 : CfgCreatorPort1000X6165v055
    {
        public CfgCreatorPortSFP6165v055(int idx, int[] remap) : base(idx, remap) { }

        protected override PortSfpBaseStatus NewSfpStatus()
        {
            return new PortSfpStatus();
        }

        protected override PortStatsBaseStatus NewStats()
        {
            return new PortStats6097StatusSNMP();
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortSfpStatus)))
            {
                PortSfpStatus cc = (PortSfpStatus)c;

                // Baudrate and BaudrateExt both use 12 and differ only in the type passed,
                // PortSfpBaudrate or PortSfpBaudrateExt, so the same number is read as two types.
                SetCfgRW(() => cc.Baudrate          ,new PgmPortSfpStatus(PortIndex, 12 ,typeof(PortSfpBaudrate)));
                SetCfgRW(() => cc.BaudrateExt       ,new PgmPortSfpStatus(PortIndex, 12 ,typeof(PortSfpBaudrateExt)));
                // The third argument sets each value's type. VendorName, ProductName, Revision,
                // Serial and DateCode are read as string. VendorOUI, WaveLength, DiagMonMode and
                // EnhancedOpt are read as int.
                SetCfgRW(() => cc.VendorName        ,new PgmPortSfpStatus(PortIndex, 20 ,typeof(string)));
                SetCfgRW(() => cc.VendorOUI         ,new PgmPortSfpStatus(PortIndex, 37 ,typeof(int)));
                SetCfgRW(() => cc.ProductName       ,new PgmPortSfpStatus(PortIndex, 40 ,typeof(string)));
                SetCfgRW(() => cc.Revision          ,new PgmPortSfpStatus(PortIndex, 56 ,typeof(string)));
                SetCfgRW(() => cc.WaveLength        ,new PgmPortSfpStatus(PortIndex, 60 ,typeof(int)));
                SetCfgRW(() => cc.Serial            ,new PgmPortSfpStatus(PortIndex, 68 ,typeof(string)));
                SetCfgRW(() => cc.DateCode          ,new PgmPortSfpStatus(PortIndex, 84 ,typeof(string)));
                SetCfgRW(() => cc.DiagMonMode       ,new PgmPortSfpStatus(PortIndex, 92 ,typeof(int)));
                SetCfgRW(() => cc.EnhancedOpt       ,new PgmPortSfpStatus(PortIndex, 93 ,typeof(int)));
                return;
            }

            if (c.GetType().Equals(typeof(PortStats6097StatusSNMP)))
            {
                PortStats6097StatusSNMP cc = (PortStats6097StatusSNMP)c;
                // Caching is turned off before the eight counters are bound. Their numbers run 2
                // and 4, then 6 through 11.
                cc.SetReadCache(false);

                SetCfgRW(() => cc.TotalIn, new PgmPortStatsSNMP(PortIndex, 2));
                SetCfgRW(() => cc.TotalOut, new PgmPortStatsSNMP(PortIndex, 4));
                SetCfgRW(() => cc.BroadcastIn, new PgmPortStatsSNMP(PortIndex, 6));
                SetCfgRW(() => cc.BroadcastOut, new PgmPortStatsSNMP(PortIndex, 7));
                SetCfgRW(() => cc.MulticastIn, new PgmPortStatsSNMP(PortIndex, 8));
                SetCfgRW(() => cc.MulticastOut, new PgmPortStatsSNMP(PortIndex, 9));
                SetCfgRW(() => cc.UnicastIn, new PgmPortStatsSNMP(PortIndex, 10));
                SetCfgRW(() => cc.UnicastOut, new PgmPortStatsSNMP(PortIndex, 11));
                return;
            }

            // The control object and anything unmatched continue to the 1000X creator.
            base.SetConfigRW(c);
        }
    }
}

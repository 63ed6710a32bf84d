/*
 * Builds the per-port configuration objects for this 100Tx PoE port by replacing the control
 * object and its binding. NewControl supplies a PortControl100TxJumboConfigV2. SetConfigRW binds
 * each of that object's properties to a PgmPortControlSNMP accessor built from PortIndex and a
 * number. Any other object is passed to CfgCreatorPort100TxPoeM6097V064.
 */
using System;
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>CfgCreatorPort100TxPoeM6165V064 </summary>
    ///
    /// <remarks>2023/12/02 </remarks>
    internal class CfgCreatorPort100TxPoeM6165V064 : CfgCreatorPort100TxPoeM6097V064
    {
        /// <summary>
        /// poeType is PoEM_PlusPlus only when the caller leaves it out; idx, remap and poeType all
        /// go unchanged to the base constructor.
        /// </summary>
        public CfgCreatorPort100TxPoeM6165V064(int idx, int[] remap, PortPoeMType poeType = PortPoeMType.PoEM_PlusPlus) : base(idx, remap, poeType) { }

        protected override PortControlBaseConfig NewControl()
        {
            return new PortControl100TxJumboConfigV2();
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // This is an exact type test, so a subclass of PortControl100TxJumboConfigV2 fails it
            // and reaches the base; the type is the one NewControl returns.
            if (c.GetType().Equals(typeof(PortControl100TxJumboConfigV2)))
            {
                PortControl100TxJumboConfigV2 cc = (PortControl100TxJumboConfigV2)c;

                SetCfgRW(() => cc.Mdi, new PgmPortControlSNMP(PortIndex, 11));
                SetCfgRW(() => cc.PowerDown, new PgmPortControlSNMP(PortIndex, 2));
                SetCfgRW(() => cc.AutoNeg, new PgmPortControlSNMP(PortIndex, 9));
                SetCfgRW(() => cc.ForcedSpeed, new PgmPortControlSNMP(PortIndex, 10, typeof(PortSpeed100Tx)));
                SetCfgRW(() => cc.Advertise100Fdx, new PgmPortControlSNMP(PortIndex, 5));
                SetCfgRW(() => cc.Advertise100Hdx, new PgmPortControlSNMP(PortIndex, 6));
                SetCfgRW(() => cc.Advertise10Fdx, new PgmPortControlSNMP(PortIndex, 7));
                SetCfgRW(() => cc.Advertise10Hdx, new PgmPortControlSNMP(PortIndex, 8));
                SetCfgRW(() => cc.Jumbo, new PgmPortControlSNMP(PortIndex, 41));
                return;
            }

            // Anything not matched above continues up the base chain.
            base.SetConfigRW(c);
        }
    }
}

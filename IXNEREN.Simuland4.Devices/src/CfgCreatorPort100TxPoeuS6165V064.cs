/*
 * Builds the per-port configuration objects for the uS variant of the 100Tx PoE port by replacing
 * the control object and its binding. NewControl supplies a PortControl100TxJumboConfigV2.
 * SetConfigRW binds that object's properties to PgmPortControlSNMP accessors built from PortIndex
 * and a number. Every other object goes to CfgCreatorPort100TxPoeuS6097V064.
 */
using System;
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>CfgCreatorPort100TxPoeuS6165V064 </summary>
    ///
    /// <remarks>2023/12/02 </remarks>
    internal class CfgCreatorPort100TxPoeuS6165V064 : CfgCreatorPort100TxPoeuS6097V064
    {
        /// <summary>
        /// poeType is HiPoE_PlusPlus only when the caller leaves it out; all three arguments go
        /// unchanged to the base constructor.
        /// </summary>
        public CfgCreatorPort100TxPoeuS6165V064(int idx, int[] remap, PortPoeMType poeType = PortPoeMType.HiPoE_PlusPlus) : base(idx, remap, poeType) { }

        protected override PortControlBaseConfig NewControl()
        {
            return new PortControl100TxJumboConfigV2();
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // This is an exact type match, so subclasses fall through to the base. The type
            // matches what NewControl returns.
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

            // Objects of any other type continue up the base chain.
            base.SetConfigRW(c);
        }
    }
}

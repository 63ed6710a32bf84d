/*
 * Adds a PoE status object to the uS 100Tx PoE creator chain. NewPoeStatus builds a
 * PortPoeuSStatusV073, and SetConfigRW binds its seven properties to PgmPortPoeM accessors built
 * from PortIndex. All other objects go to CfgCreatorPort100TxPoeuS6165V064_UNI, so its rate, VLAN,
 * ATU and mirror bindings still apply.
 */
using System;
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>CfgCreatorPort100TxPoeuS6165V073 </summary>
    ///
    /// <remarks>2023/09/25 </remarks>
    internal class CfgCreatorPort100TxPoeuS6165V073 : CfgCreatorPort100TxPoeuS6165V064_UNI
    {
        public CfgCreatorPort100TxPoeuS6165V073(int idx, int[] remap, PortPoeMType poeType = PortPoeMType.HiPoE_PlusPlus) : base(idx, remap, poeType) { }

        protected override PortPoeBaseStatus NewPoeStatus()
        {
            return new PortPoeuSStatusV073();
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortPoeuSStatusV073)))
            {
                PortPoeuSStatusV073 cc = (PortPoeuSStatusV073)c;
                // Read caching is switched off on this object before any of its properties are
                // bound.
                cc.SetReadCache(false);

                SetCfgRW(() => cc.Status, new PgmPortPoeM(PortIndex, 4));
                SetCfgRW(() => cc.ForceDisable, new PgmPortPoeM(PortIndex, 20));
                SetCfgRW(() => cc.Temperature, new PgmPortPoeM(PortIndex, 5));
                SetCfgRW(() => cc.Voltage, new PgmPortPoeM(PortIndex, 6));
                SetCfgRW(() => cc.Current, new PgmPortPoeM(PortIndex, 104));
                SetCfgRW(() => cc.Power, new PgmPortPoeM(PortIndex, 105));
                SetCfgRW(() => cc.DetailedStatus, new PgmPortPoeM(PortIndex, 106));
                return;
            }

            // Any other object continues to the UNI creator.
            base.SetConfigRW(c);
        }
    }
}

/*
 * Replaces the uS PoE status with the V073 type, which adds ForceDisable on field 20 and binds
 * DetailedStatus to field 106. The base bound PoeFailValue to 106. The match is on the exact type,
 * so the PortPoeuSStatus branch in the base class is no longer used for this port. Every other
 * type goes to V064_UNI.
 */
namespace IXNEREN.Simuland4.Devices
{
    internal class CfgCreatorPort100TxPoeuS6097V073 : CfgCreatorPort100TxPoeuS6097V064_UNI
    {
        public CfgCreatorPort100TxPoeuS6097V073 (int idx, int[] remap, PortPoeMType poeType = PortPoeMType.HiPoE_PlusPlus) : base(idx, remap, poeType) { }

        protected override PortPoeBaseStatus NewPoeStatus () { return new PortPoeuSStatusV073(); }

        protected override void SetConfigRW (BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortPoeuSStatusV073)))
            {
                PortPoeuSStatusV073 cc = (PortPoeuSStatusV073)c;
                cc.SetReadCache(false);

                SetCfgRW(() => cc.Status, new PgmPortPoeM(PortIndex, 4));
                SetCfgRW(() => cc.ForceDisable, new PgmPortPoeM(PortIndex, 20));
                SetCfgRW(() => cc.Temperature, new PgmPortPoeM(PortIndex, 5));
                SetCfgRW(() => cc.Voltage, new PgmPortPoeM(PortIndex, 6));
                SetCfgRW(() => cc.Current, new PgmPortPoeM(PortIndex, 104));
                SetCfgRW(() => cc.Power, new PgmPortPoeM(PortIndex, 105));
                // DetailedStatus takes field 106, the one the base class uses for PoeFailValue.
                SetCfgRW(() => cc.DetailedStatus, new PgmPortPoeM(PortIndex, 106));
                return;
            }
            base.SetConfigRW(c);
        }
    }
}

/*
 * Holds the per-port settings for link aggregation on top of PortBaseConfig, split into actor
 * values for this port and partner values. Every member goes through ReadProperty and
 * WriteProperty with a lambda naming itself. No member carries an Order attribute, unlike
 * LacpLagConfig.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class LacpPortConfig : PortBaseConfig
    {
        /// <summary>
        /// Holds a LacpLag object, not an index, so the port refers directly to the group it
        /// belongs to.
        /// </summary>
        public LacpLag Lag
        {
            get => (LacpLag)ReadProperty(() => Lag);
            set => WriteProperty(() => Lag, value);
        }
        /// <summary>
        /// ActorAdminKey is hidden from display but still checked against 0 to 0xFFFF.
        /// </summary>
        [ValueDoNotDisplay]
        [ValueMinValue(0)]
        [ValueMaxValue(0xFFFF)]
        public int ActorAdminKey
        {
            get => (int)ReadProperty(() => ActorAdminKey);
            set => WriteProperty(() => ActorAdminKey, value);
        }
        [ValueMinValue(0x0)]
        [ValueMaxValue(0xFFFF)]
        public int ActorPortPriority
        {
            get => (int)ReadProperty(() => ActorPortPriority);
            set => WriteProperty(() => ActorPortPriority, value);
        }
        /// <summary>
        /// ActorActivity is typed by the LacpActivityMode enum, so the cast fails at run time if
        /// something other than that enum is stored.
        /// </summary>
        public LacpActivityMode ActorActivity
        {
            get => (LacpActivityMode)ReadProperty(() => ActorActivity);
            set => WriteProperty(() => ActorActivity, value);
        }
        public bool ActorShortTimeout
        {
            get => (bool)ReadProperty(() => ActorShortTimeout);
            set => WriteProperty(() => ActorShortTimeout, value);
        }
        public bool ActorAggregation
        {
            get => (bool)ReadProperty(() => ActorAggregation);
            set => WriteProperty(() => ActorAggregation, value);
        }
        /// <summary>
        /// The partner integers all share the 0 to 65535 range; PartnerAdminSystemId is a MacAddr
        /// and so has no numeric bounds.
        /// </summary>
        [ValueMinValue(0x0)]
        [ValueMaxValue(0xFFFF)]
        public int PartnerAdminSystemPriority
        {
            get => (int)ReadProperty(() => PartnerAdminSystemPriority);
            set => WriteProperty(() => PartnerAdminSystemPriority, value);
        }
        public MacAddr PartnerAdminSystemId
        {
            get => (MacAddr)ReadProperty(() => PartnerAdminSystemId);
            set => WriteProperty(() => PartnerAdminSystemId, value);
        }
        [ValueMinValue(0x0)]
        [ValueMaxValue(0xFFFF)]
        public int PartnerAdminKey
        {
            get => (int)ReadProperty(() => PartnerAdminKey);
            set => WriteProperty(() => PartnerAdminKey, value);
        }
        [ValueMinValue(0x0)]
        [ValueMaxValue(0xFFFF)]
        public int PartnerAdminPort
        {
            get => (int)ReadProperty(() => PartnerAdminPort);
            set => WriteProperty(() => PartnerAdminPort, value);
        }
        [ValueMinValue(0x0)]
        [ValueMaxValue(0xFFFF)]
        public int PartnerAdminPortPriority
        {
            get => (int)ReadProperty(() => PartnerAdminPortPriority);
            set => WriteProperty(() => PartnerAdminPortPriority, value);
        }
    }
}

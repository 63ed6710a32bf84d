/*
 * Holds the LACP view of one port: its aggregation, the local actor's port number, priority, key
 * and status, eight actor state flags, the partner's port, priority, key, system priority and
 * system id, and eight partner state flags. The class keeps no fields of its own. Each getter
 * passes a lambda naming the property to ReadProperty and casts the object it returns, and each
 * setter hands the value to WriteProperty under the same lambda. Order values group the members: 1
 * for the aggregation, 10 to 21 for the actor, 30 to 42 for the partner.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Stav portu portu, LACP
    /// </summary>
    public class LacpPortStatus : PortBaseStatus
    {
        /// <summary>
        /// Cislo agregace
        /// </summary>
        [Order(1)]
        public LacpLag Lag
        {
            // Order 1 puts the aggregation ahead of every actor and partner value. The getter
            // casts rather than converts, so the stored object must already be a LacpLag or the
            // cast throws InvalidCastException.
            get { return (LacpLag)ReadProperty(() => this.Lag); }
            set { WriteProperty(() => this.Lag, value); }
        }

        /// <summary>
        /// LACP / ActorPort
        /// </summary>
        [Order(10)]
        public int ActorPort
        {
            // Actor port number, priority and key use Order 10 to 12 and are held as plain ints;
            // the class adds no range attribute to them.
            get { return (int)ReadProperty(() => this.ActorPort); }
            set { WriteProperty(() => this.ActorPort, value); }
        }

        /// <summary>
        /// LACP / ActorPortPriority
        /// </summary>
        [Order(11)]
        public int ActorPortPriority
        {
            get { return (int)ReadProperty(() => this.ActorPortPriority); }
            set { WriteProperty(() => this.ActorPortPriority, value); }
        }

        /// <summary>
        /// LACP / ActorOperKey
        /// </summary>
        [Order(12)]
        public int ActorOperKey
        {
            get { return (int)ReadProperty(() => this.ActorOperKey); }
            set { WriteProperty(() => this.ActorOperKey, value); }
        }

        /// <summary>
        /// LACP / ActorPortStatus
        /// </summary>
        [Order(13)]
        public LacpPortInLagStatus ActorPortStatus
        {
            // The port's in-aggregation status is a separate LacpPortInLagStatus value, kept apart
            // from the eight boolean state flags that follow.
            get { return (LacpPortInLagStatus)ReadProperty(() => this.ActorPortStatus); }
            set { WriteProperty(() => this.ActorPortStatus, value); }
        }

        /// <summary>
        /// LACP / ActorPortOperState_Activity
        /// </summary>
        [Order(14)]
        public bool ActorPortOperState_Activity
        {
            // Orders 14 to 21 hold the eight actor state flags in the same order as the bits of
            // the LACP actor state octet, so bit n matches Order 14 + n. For example,
            // Synchronization, bit 3, sits at Order 17.
            get { return (bool)ReadProperty(() => this.ActorPortOperState_Activity); }
            set { WriteProperty(() => this.ActorPortOperState_Activity, value); }
        }

        /// <summary>
        /// LACP / ActorPortOperState_Timeout
        /// </summary>
        [Order(15)]
        public bool ActorPortOperState_Timeout
        {
            // In LACP a set Timeout bit means short timeouts; the flag is stored as given, and
            // nothing here interprets it.
            get { return (bool)ReadProperty(() => this.ActorPortOperState_Timeout); }
            set { WriteProperty(() => this.ActorPortOperState_Timeout, value); }
        }

        /// <summary>
        /// LACP / ActorPortOperState_Aggregation
        /// </summary>
        [Order(16)]
        public bool ActorPortOperState_Aggregation
        {
            get { return (bool)ReadProperty(() => this.ActorPortOperState_Aggregation); }
            set { WriteProperty(() => this.ActorPortOperState_Aggregation, value); }
        }

        /// <summary>
        /// LACP / ActorPortOperState_Synchronization
        /// </summary>
        [Order(17)]
        public bool ActorPortOperState_Synchronization
        {
            get { return (bool)ReadProperty(() => this.ActorPortOperState_Synchronization); }
            set { WriteProperty(() => this.ActorPortOperState_Synchronization, value); }
        }

        /// <summary>
        /// LACP / ActorPortOperState_Collecting
        /// </summary>
        [Order(18)]
        public bool ActorPortOperState_Collecting
        {
            get { return (bool)ReadProperty(() => this.ActorPortOperState_Collecting); }
            set { WriteProperty(() => this.ActorPortOperState_Collecting, value); }
        }

        /// <summary>
        /// LACP / ActorPortOperState_Distributing
        /// </summary>
        [Order(19)]
        public bool ActorPortOperState_Distributing
        {
            get { return (bool)ReadProperty(() => this.ActorPortOperState_Distributing); }
            set { WriteProperty(() => this.ActorPortOperState_Distributing, value); }
        }

        /// <summary>
        /// LACP / ActorPortOperState_Defaulted
        /// </summary>
        [Order(20)]
        public bool ActorPortOperState_Defaulted
        {
            // In LACP, Defaulted means the partner values come from defaults rather than a
            // received LACPDU; this class only holds the flag.
            get { return (bool)ReadProperty(() => this.ActorPortOperState_Defaulted); }
            set { WriteProperty(() => this.ActorPortOperState_Defaulted, value); }
        }

        /// <summary>
        /// LACP / ActorPortOperState_Expired
        /// </summary>
        [Order(21)]
        public bool ActorPortOperState_Expired
        {
            get { return (bool)ReadProperty(() => this.ActorPortOperState_Expired); }
            set { WriteProperty(() => this.ActorPortOperState_Expired, value); }
        }




        /// <summary>
        /// LACP / PartnerOperPort
        /// </summary>
        [Order(30)]
        public int PartnerOperPort
        {
            // Partner values start at Order 30, leaving a gap after the actor flags at 21. The
            // partner's port, priority, key, system priority and system id follow at 30 to 34.
            get { return (int)ReadProperty(() => this.PartnerOperPort); }
            set { WriteProperty(() => this.PartnerOperPort, value); }
        }

        /// <summary>
        /// LACP / PartnerPortPriority
        /// </summary>
        [Order(31)]
        public int PartnerOperPortPriority
        {
            get { return (int)ReadProperty(() => this.PartnerOperPortPriority); }
            set { WriteProperty(() => this.PartnerOperPortPriority, value); }
        }

        /// <summary>
        /// LACP / PartnerKey
        /// </summary>
        [Order(32)]
        public int PartnerOperKey
        {
            // This PartnerOperKey is stored on the port object, apart from the PartnerOperKey of
            // LacpLagStatus. The two are separate values and can differ unless whatever fills them
            // keeps them equal.
            get { return (int)ReadProperty(() => this.PartnerOperKey); }
            set { WriteProperty(() => this.PartnerOperKey, value); }
        }

        /// <summary>
        /// LACP / PartnerSystemPriority
        /// </summary>
        [Order(33)]
        public int PartnerOperSystemPriority
        {
            get { return (int)ReadProperty(() => this.PartnerOperSystemPriority); }
            set { WriteProperty(() => this.PartnerOperSystemPriority, value); }
        }

        /// <summary>
        /// LACP / PartnerSystemId
        /// </summary>
        [Order(34)]
        public MacAddr PartnerOperSystemId
        {
            // The partner system id is held as a MacAddr; the getter casts, so the stored object
            // must already be a MacAddr.
            get { return (MacAddr)ReadProperty(() => this.PartnerOperSystemId); }
            set { WriteProperty(() => this.PartnerOperSystemId, value); }
        }

        /// <summary>
        /// LACP / PartnerPortOperState_Activity
        /// </summary>
        [Order(35)]
        public bool PartnerPortOperState_Activity
        {
            // Orders 35 to 42 mirror the actor flags for the partner, with bit n of the partner
            // state octet matching Order 35 + n. For example, Collecting, bit 4, sits at 39.
            get { return (bool)ReadProperty(() => this.PartnerPortOperState_Activity); }
            set { WriteProperty(() => this.PartnerPortOperState_Activity, value); }
        }

        /// <summary>
        /// LACP / PartnerPortOperState_Timeout
        /// </summary>
        [Order(36)]
        public bool PartnerPortOperState_Timeout
        {
            get { return (bool)ReadProperty(() => this.PartnerPortOperState_Timeout); }
            set { WriteProperty(() => this.PartnerPortOperState_Timeout, value); }
        }

        /// <summary>
        /// LACP / PartnerPortOperState_Aggregation
        /// </summary>
        [Order(37)]
        public bool PartnerPortOperState_Aggregation
        {
            get { return (bool)ReadProperty(() => this.PartnerPortOperState_Aggregation); }
            set { WriteProperty(() => this.PartnerPortOperState_Aggregation, value); }
        }

        /// <summary>
        /// LACP / PartnerPortOperState_Synchronization
        /// </summary>
        [Order(38)]
        public bool PartnerPortOperState_Synchronization
        {
            get { return (bool)ReadProperty(() => this.PartnerPortOperState_Synchronization); }
            set { WriteProperty(() => this.PartnerPortOperState_Synchronization, value); }
        }

        /// <summary>
        /// LACP / PartnerPortOperState_Collecting
        /// </summary>
        [Order(39)]
        public bool PartnerPortOperState_Collecting
        {
            get { return (bool)ReadProperty(() => this.PartnerPortOperState_Collecting); }
            set { WriteProperty(() => this.PartnerPortOperState_Collecting, value); }
        }

        /// <summary>
        /// LACP / PartnerPortOperState_Distributing
        /// </summary>
        [Order(40)]
        public bool PartnerPortOperState_Distributing
        {
            get { return (bool)ReadProperty(() => this.PartnerPortOperState_Distributing); }
            set { WriteProperty(() => this.PartnerPortOperState_Distributing, value); }
        }

        /// <summary>
        /// LACP / PartnerPortOperState_Defaulted
        /// </summary>
        [Order(41)]
        public bool PartnerPortOperState_Defaulted
        {
            get { return (bool)ReadProperty(() => this.PartnerPortOperState_Defaulted); }
            set { WriteProperty(() => this.PartnerPortOperState_Defaulted, value); }
        }

        /// <summary>
        /// LACP / PartnerPortOperState_Expired
        /// </summary>
        [Order(42)]
        public bool PartnerPortOperState_Expired
        {
            get { return (bool)ReadProperty(() => this.PartnerPortOperState_Expired); }
            set { WriteProperty(() => this.PartnerPortOperState_Expired, value); }
        }
    }
}

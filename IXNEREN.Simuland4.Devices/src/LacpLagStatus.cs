/*
 * Holds the LACP state of one link aggregation group: the local actor's system priority and system
 * id, and the partner's system priority, system id and operational key. Each value is stored and
 * read through ReadProperty/WriteProperty with a lambda naming the property, so the class keeps no
 * fields of its own. The getters cast the returned object rather than convert it, so each stored
 * value must already have the property's type. Order values 10 to 50 place the actor values before
 * the partner values.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Stav agregace portu, LAG
    /// </summary>
    public class LacpLagStatus : PortBaseStatus
    {
        /// <summary>
        /// LACP / ActorSystemPriority
        /// </summary>
        [Order(10)]
        public int ActorSystemPriority
        {
            get { return (int)ReadProperty(() => this.ActorSystemPriority); }
            set { WriteProperty(() => this.ActorSystemPriority, value); }
        }

        /// <summary>
        /// LACP / ActorSystemMac
        /// </summary>
        [Order(20)]
        public MacAddr ActorSystemId
        {
            // The system id is held as a MacAddr; the getter's cast needs the stored object to
            // already be one.
            get { return (MacAddr)ReadProperty(() => this.ActorSystemId); }
            set { WriteProperty(() => this.ActorSystemId, value); }
        }

        /// <summary>
        /// LACP / PartnerSystemPriority
        /// </summary>
        [Order(30)]
        public int PartnerSystemPriority
        {
            get { return (int)ReadProperty(() => this.PartnerSystemPriority); }
            set { WriteProperty(() => this.PartnerSystemPriority, value); }
        }

        /// <summary>
        /// LACP / PartnerSystemId
        /// </summary>
        [Order(40)]
        public MacAddr PartnerSystemId
        {
            get { return (MacAddr)ReadProperty(() => this.PartnerSystemId); }
            set { WriteProperty(() => this.PartnerSystemId, value); }
        }

        /// <summary>
        /// LACP / PartnerOperKey
        /// </summary>
        [Order(50)]
        public int PartnerOperKey
        {
            get { return (int)ReadProperty(() => this.PartnerOperKey); }
            set { WriteProperty(() => this.PartnerOperKey, value); }
        }
    }
}

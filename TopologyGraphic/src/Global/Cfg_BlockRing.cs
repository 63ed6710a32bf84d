/*
 * Ring blocks display a ring's ID, version and optional label, but keep RingID and Version on a
 * middle topology obtained from Model.Instance rather than on the block. Values assigned before a
 * topology is attached wait in two nullable caches and are pushed into the topology when it is
 * set. Reading either property first attaches a topology. Equality compares ring ID and version,
 * and the hash is the ring ID.
 */
using IXNEREN.Share;
using IXNEREN.Translates;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Media;
using System.Xml.Serialization;

namespace TopologyGraphic.Global
{
    /// <summary>
    /// Block pro zobrazeni na diagramu
    /// </summary>
    [XmlInclude(typeof(Cfg_BlockTempRing))]
    public class Cfg_BlockRing : Cfg_Block
    {
        public Cfg_BlockRing()
        {
        }

        public Cfg_BlockRing(int ringID) : this()
        {
            RingID = ringID;
        }

        /// <summary>
        /// No topology is attached yet at this point, so both values land in the caches.
        /// </summary>
        public Cfg_BlockRing(IxnerenRing protocol) : this()
        {
            RingID = protocol.RingID;
            Version = protocol.RingVersion;
        }

        /// <summary>
        /// Builds one line each for ring ID and version, plus the label when it is not blank.
        /// Reading RingID may attach a topology.
        /// </summary>
        protected override FormattedText GetFormattedString()
        {
            StringBuilder txt = new StringBuilder();

            txt.AppendLine("Ring ID: " + RingID.ToString());
            txt.AppendLine(TM_Text.Version + ": " + Version.ToString());
            if (!string.IsNullOrWhiteSpace(Label)) {
                txt.AppendLine(Label);
            }
            
            return GetFormattedString(txt.ToString());
        }

        /// <summary>
        /// Unlike the base ToString, the trailing line break is kept.
        /// </summary>
        public override string ToString()
        {
            return GetFormattedString().Text;
        }

        public override bool EqualsSimple(object obj)
        {
            // Matches any Cfg_BlockRing, including Cfg_BlockTempRing, with the same ID and
            // version.
            if (obj != null && obj is Cfg_BlockRing)
            {
                if ((obj as Cfg_BlockRing).RingID.Equals(RingID))
                {
                    if ((obj as Cfg_BlockRing).Version.Equals(Version))
                    {
                        return true;
                    }
                }

            }

            return false;
        }
        public override int GetHashCodeSimple()
        {
            return RingID;
        }

        /// <summary>
        /// Hold values assigned before a topology exists; they are never cleared, so they are
        /// applied again on every later topology assignment.
        /// </summary>
        private RingVersion? _version_cahce;
        private int? _ringID_cache;

        [XmlIgnore]
        public Cfg_TopologyMiddle Topology 
        { 
            get
            {
                if (base.Topology == null)
                {
                    // Looks up the middle topology by the cached ring ID, or by -1 if none was
                    // set.
                    Topology = Model.Instance.GetMiddleTopology(_ringID_cache.GetValueOrDefault(-1));
                }

                return (Cfg_TopologyMiddle)base.Topology;
            }
            set
            {
                base.Topology = value;

                if (_version_cahce.HasValue)
                {                   
                    Topology.Version = _version_cahce.Value;
                }

                if (_ringID_cache.HasValue)
                {
                    Topology.RingID = _ringID_cache.Value;
                }
            }
        }

        public RingVersion Version 
        { 
            get => Topology.Version; 
            set
            {
                // Checks base.Topology so that assigning a value never triggers the lazy topology
                // lookup.
                if (base.Topology == null)
                {
                    _version_cahce = value;
                }
                else
                {                 
                    Topology.Version = value;
                }
            }
        }

        public int RingID 
        { 
            get => Topology.RingID; 
            set
            {
                if (base.Topology == null)
                {
                    _ringID_cache = value;
                }
                else
                {
                    Topology.RingID = value;
                }
            } 
        }

        /// <summary>
        /// These forward to the attached topology's member lists.
        /// </summary>
        [XmlIgnore]
        internal IEnumerable<RingMember> Members { get => Topology.Members; }

        [XmlIgnore]
        internal IEnumerable<SingleRingMember> SingleMembers { get => Topology.SingleMembers; }

        [XmlIgnore]
        internal IEnumerable<MultiRingMember> MultiMembers { get => Topology.MultiMembers; }
    }

    /// <summary>
    /// Pro generovani povel/info, pokud se vytvari dany select nebo vyberou adapetery do ringu.
    /// </summary>
    public class Cfg_BlockTempRing : Cfg_BlockRing
    {
        public Cfg_BlockTempRing() : base()
        {
        }

        /// <summary>
        /// Builds the same text as the ring block.
        /// </summary>
        protected override FormattedText GetFormattedString()
        {
            StringBuilder txt = new StringBuilder();

            txt.AppendLine("Ring ID: " + RingID.ToString());
            txt.AppendLine(TM_Text.Version + ": " + Version.ToString());
            if (!string.IsNullOrWhiteSpace(Label))
            {
                txt.AppendLine(Label);
            }

            return GetFormattedString(txt.ToString());
        }

        public override string ToString()
        {
            return GetFormattedString().Text;
        }
    }
}

/*
 * RSTP blocks show a fixed two-line caption plus an optional label, and lazily attach a middle
 * topology from Model.Instance. Every RSTP block equals every other, so a set using the simple
 * comparer holds at most one.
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
    public class Cfg_BlockRstp : Cfg_Block
    {
        /// <summary>
        /// Starts empty; only code in this assembly can fill it.
        /// </summary>
        internal List<RstpMember> Members { get; private set; }

        public Cfg_BlockRstp() : base()
        {
            Members = new List<RstpMember>();
        }

        protected override FormattedText GetFormattedString()
        {
            StringBuilder txt = new StringBuilder();

            txt.AppendLine("RSTP");
            txt.AppendLine(TM_Text.Protocol.ToLower());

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

        public override bool EqualsSimple(object obj)
        {
            // Equality depends on type alone, which matches the constant hash of 0.
            if (obj != null && obj is Cfg_BlockRstp)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public override int GetHashCodeSimple()
        {
            return 0;
        }

        [XmlIgnore]
        public Cfg_TopologyMiddle Topology
        {
            get
            {
                if (base.Topology == null)
                {
                    Topology = Model.Instance.GetMiddleTopology();
                }

                return (Cfg_TopologyMiddle)base.Topology;
            }
            set
            {
                base.Topology = value;                
            }
        }
    }
}

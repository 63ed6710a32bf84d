/*
 * Topology blocks stand for a whole topology. A temp topology supplies its own text, and any other
 * topology falls back to the inherited label text. Two blocks are equal when their topologies are
 * equal under the topology comparer.
 */
using System;
using System.Diagnostics;
using IXNEREN.Translates;
using System.Windows.Media;

namespace TopologyGraphic.Global
{    
    using ShareIxneren.Interfaces;
    using System.Xml.Serialization;

    public class Cfg_BlockTopology : Cfg_Block
    {
        public Cfg_BlockTopology() : base()
        {
        }

        [XmlIgnore]
        public override Cfg_Topology Topology
        {
            get => base.Topology;
            set
            {
                base.Topology = value;
            }
        }

        protected override FormattedText GetFormattedString()
        {
            try
            {
                if (Topology is Cfg_TopologyTemp)
                {
                    return GetFormattedString((Topology as Cfg_TopologyTemp).ToString());
                }
                else
                {
                    return base.GetFormattedString();
                }
            }
            catch (Exception e)
            {
                // Any failure while building the text pauses an attached debugger and then shows
                // "Unknown" instead of propagating.
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }

                return GetFormattedString("Unknown");
            }
        } 

        /// <summary>
        /// Vygeneruje block z dane topologie.
        /// </summary>
        public static Cfg_BlockTopology Generate(Cfg_Topology topology)
        {                
            // Setting Topology copies its label and registers it in the model. InsertAutomatically
            // true also clears InsertManually.
            return new Cfg_BlockTopology() { Topology = topology, InsertAutomatically = true };            
        }

        public override string ToString()
        {
            return GetFormattedString().Text;
        }

        public override bool EqualsSimple(object obj)
        {
            if (obj != null && obj is Cfg_BlockTopology && Cfg_Topology.EqualityComparerSimple.Equals((obj as Cfg_BlockTopology).Topology, Topology))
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
            // A block without a topology hashes to 0.
            if (Topology == null)
            {
                return 0;
            }
            else
            {
                return Cfg_Topology.EqualityComparerSimple.GetHashCode(Topology);
            }
        }
    }
}

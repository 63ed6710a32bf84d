/*
 * Event arguments naming a block and its old and new port; they default to a null block and empty
 * port strings.
 */
using System;

namespace TopologyGraphic.Global
{
    
    public class PortChangedEventArgs: EventArgs
    {
        public PortChangedEventArgs()
        {
            Node = null;
            OldPort = "";
            NewPort = "";
        }

        public PortChangedEventArgs(Cfg_Block node, string newPort) : this()
        {
            Node = node;
            NewPort = newPort;
        }

        /// <summary>
        /// Chains through the two-argument constructor, so OldPort is assigned after Node and
        /// NewPort.
        /// </summary>
        public PortChangedEventArgs(Cfg_Block node, string oldPort, string newPort):this(node, newPort)
        {
            OldPort = oldPort;
        }

        public Cfg_Block Node { get; set; }

        public string OldPort { get; set; }

        public string NewPort { get; set; }
    }
}

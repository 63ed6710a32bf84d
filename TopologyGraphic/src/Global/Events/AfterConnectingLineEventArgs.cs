/*
 * Event data for a connecting line: an action plus shortcuts to the blocks and port names at the
 * line's two ends. The head and tail blocks are read from the Tag of each end node.
 */
using Syncfusion.Windows.Diagram;
using System;
using System.Windows;
using TopologyGraphic.ExtSyncfusion;

namespace TopologyGraphic.Global.Events
{
    class AfterConnectingLineEventArgs : EventArgs
    {
        public AfterConnectingLineEventArgs(IxnerenLineConnector line)
            : base()
        {
            Line = line;
        }
        public ConnectingLineAction Action { get; set; }
        public IxnerenLineConnector Line { get; private set; }
        public Cfg_Block HeadBlock
        {
            get
            {
                // Null-conditional access gives null when the line or node is missing, but a node
                // that is not a Node, or a Tag that is not a Cfg_Block, makes the cast throw.
                return (Cfg_Block)((Node)Line?.HeadNode)?.Tag;
            }
        }
        public Cfg_Block TailBlock
        {
            get
            {
                return (Cfg_Block)((Node)Line?.TailNode)?.Tag;
            }
        }

        public string HeadPort
        {
            get
            {
                return Line?.HeadPort;
            }
        }
        public string TailPort
        {
            get
            {
                return Line?.TailPort;
            }
        }
    }
}

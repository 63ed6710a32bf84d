/*
 * A topology manager for the device-detail view. Front-panel blocks cannot be removed here, and
 * removing a connection can also drop Cfg_BlockDevMulti end blocks that are left unconnected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IXNEREN.Share;
using ShareIxneren.Interfaces;
using TopologyGraphic.Global;
using TopologyGraphic.Extensions;
using TopologyGraphic.Events;
using TopologyGraphic.ExtSyncfusion;

namespace TopologyGraphic.Global
{
    public class TopologyManager_DeviceDetail : TopologyManager
    {
        public TopologyManager_DeviceDetail(Cfg_Topology topo)
            : base(topo)
        {

        }

        public override bool RemoveBlock(Cfg_Block block, bool callByUser = false)
        {
            // Cfg_BlockDevFront is refused whether or not the user asked; false means nothing was
            // removed.
            if (block is Cfg_BlockDevFront)
            {
                return false;
            }
            return base.RemoveBlock(block, callByUser);
        }

        public override bool RemoveConnection(Cfg_ConnBlock cfg_ConnBlock, bool withUnconnectedBlocks = false)
        {
            // The connection is removed straight from _managedTopology.Conns, and the end-block
            // cleanup runs only if it was actually present.
            bool ret = _managedTopology.Conns.Remove(cfg_ConnBlock);

            if (ret && withUnconnectedBlocks)
            {
                // NotConnected is checked after the removal, so it reflects the topology without
                // this connection.
                if (NotConnected.Contains(cfg_ConnBlock.BlockHead) && cfg_ConnBlock.BlockHead is Cfg_BlockDevMulti)
                {
                    RemoveBlock(cfg_ConnBlock.BlockHead, false);
                }
                if (NotConnected.Contains(cfg_ConnBlock.BlockTail) && cfg_ConnBlock.BlockTail is Cfg_BlockDevMulti)
                {
                    RemoveBlock(cfg_ConnBlock.BlockTail, false);
                }
            }

            return ret;
        }
    }
}

/*
 * Manages one ring's topology and keeps device ring membership in step with its blocks. Adding a
 * Cfg_BlockDevMini that holds an IDeviceIxneren assigns the device to a ring built from the
 * topology's RingID and Version, and removing that block detaches the device. Removing the last
 * connection of a ring block also removes the ring block. Automatic removal is allowed for every
 * non-null block, while users may not remove a Cfg_BlockRing.
 */
using System;
using System.Linq;
using Syncfusion.Windows.Diagram;
using IXNEREN.Share;
using ShareIxneren.Interfaces;
using TopologyGraphic.Global;
using TopologyGraphic.Extensions;
using TopologyGraphic.Events;
using TopologyGraphic.ExtSyncfusion;

namespace TopologyGraphic.Global
{
    public class TopologyManager_Ring : TopologyManager
    {
        /// <summary>
        /// This is kept as the derived type because the ring assignments need its RingID and
        /// Version.
        /// </summary>
        private Cfg_TopologyMiddle _topology;
        public TopologyManager_Ring(Cfg_TopologyMiddle topology)
            : base(topology)
        {
            _topology = topology;
        }

        public override bool AddBlock(Cfg_Block block)
        {
            // The duplicate check uses the simple comparer, so a block equal to one already
            // present returns false without reaching base.
            if (!BlocksAll.Contains(block, Cfg_Block.EqualityComparerSimple))
            {
                bool ret = base.AddBlock(block);

                // A RingID of -1 skips the ring assignment; the block is still added.
                if (block is Cfg_BlockDevMini && (block as Cfg_BlockDevMini).Device is IDeviceIxneren && _topology.RingID != -1) 
                {
                    IDeviceIxneren device = (block as Cfg_BlockDevMini).Device as IDeviceIxneren;
                    IxnerenRing ring = new IxnerenRing(_topology.RingID, _topology.Version);
                    AssignDeviceToRing(device, ring);
                }

                return ret;
            }
            else
            {
                return false;
            }
        }

        public override bool RemoveBlock(Cfg_Block block, bool callByUser = false)
        {
            bool ret = base.RemoveBlock(block, callByUser);

            // The device is detached only after base removal succeeded.
            if (ret)
            {
                if (block is Cfg_BlockDevMini && (block as Cfg_BlockDevMini).Device is IDeviceIxneren)
                {
                    IDeviceIxneren device = (block as Cfg_BlockDevMini).Device as IDeviceIxneren;
                    IxnerenRing ring = new IxnerenRing(_topology.RingID, _topology.Version);
                    DetachDeviceFromRing(device, ring);
                }
            }

            return ret;
        }

        public override bool RemoveConnection(Cfg_ConnBlock cfg_ConnBlock, bool withUnconnectedBlocks = false)
        {
            Cfg_BlockRing ringBlock = null;
            if (cfg_ConnBlock.BlockHead is Cfg_BlockRing)
            {
                ringBlock = (Cfg_BlockRing)cfg_ConnBlock.BlockHead;
            }
            else if (cfg_ConnBlock.BlockTail is Cfg_BlockRing)
            {
                ringBlock = (Cfg_BlockRing)cfg_ConnBlock.BlockTail;
            }

            // A count of 1 means this connection is the ring block's only one. For example, a ring
            // block linked to two devices has a count of 2 and stays. The ring block is removed
            // before the connection.
            if (ringBlock != null && ConnectionsAll.Where(x => Cfg_Block.EqualityComparerSimple.Equals(ringBlock, x.BlockHead) || Cfg_Block.EqualityComparerSimple.Equals(ringBlock, x.BlockTail)).Count() == 1)
            {
                RemoveBlock(ringBlock);
            }
            return base.RemoveConnection(cfg_ConnBlock);
        }

        protected override bool CanRemoveAutomatically(Cfg_Block block)
        {
            if (block == null)
            {
                return false;
            }
            Type type = block.GetType();
            if (type == typeof(Cfg_BlockDevMini))
            {
                return true;
            }
            if (type == typeof(Cfg_BlockDevTemp))
            {
                return true;
            }
            if (type == typeof(Cfg_BlockRing))
            {
                return true;
            }
            // Every non-null type returns true, so the type checks above do not change the result.
            return true;
        }

        public override bool CanRemoveByUser(Cfg_Block block)
        {
            if (block == null)
            {
                return false;
            }
            Type type = block.GetType();
            if (type == typeof(Cfg_BlockDevMini) || type == typeof(Cfg_BlockDevTemp))
            {
                return true;
            }
            if (type == typeof(Cfg_BlockRing))
            {
                // Users may not remove ring blocks directly; every other non-null type is allowed.
                return false;
            }
            return true;
        }

        public override bool CanRemoveByUser(Cfg_ConnBlock connection)
        {
            return base.CanRemoveByUser(connection);
        }
    }
}

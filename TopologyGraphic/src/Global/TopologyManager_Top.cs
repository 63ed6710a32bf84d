/*
 * Manages the top-level topology, where ring blocks, topology blocks and mini device blocks are
 * linked. Adding a ring block records its RingID in Model.Instance.Rings, topology blocks are
 * added only when TopContains does not report them, and ring-to-ring links are refused. A link
 * between a device block and a ring block with no device port counts as a ring connection. It is
 * undone at once when the device has no entry in Model.Instance.RingMembers, and removing it
 * detaches the device from the ring. Removing a ring block also removes device blocks through its
 * topology's manager and removes the ring from the model.
 */
using System;
using System.Linq;
using IXNEREN.Share;
using ShareIxneren.Interfaces;
using TopologyGraphic.Global;
using TopologyGraphic.Extensions;
using TopologyGraphic.Events;
using TopologyGraphic.ExtSyncfusion;
using System.Windows;

namespace TopologyGraphic.Global
{
    public class TopologyManager_Top : TopologyManager
    {
        public TopologyManager_Top(Cfg_TopologyTop topology)
            : base(topology)
        {

        }

        public override bool AddBlock(Cfg_Block block)
        {
            if (block is Cfg_BlockRing)
            {
                bool ret = base.AddBlock(block);
                if (ret)
                {
                    // The RingID is recorded only after base accepts the block, so a refused ring
                    // block leaves Rings unchanged.
                    Model.Instance.Rings.Add((block as Cfg_BlockRing).RingID);
                }

                return ret;
            }
            else
            {
                if (block is Cfg_BlockTopology)
                {
                    // When TopContains reports the block, nothing is added and the method falls
                    // through to return false.
                    if (!TopContains((Cfg_BlockTopology)block, (Cfg_TopologyTop)_managedTopology))
                    {
                        return base.AddBlock(block);
                    }
                }
                else 
                {
                    return base.AddBlock(block);
                }
                return false;
            }
        }

        public override bool AddConnection(Cfg_ConnBlock cfg_ConnBlock)
        {
            if (cfg_ConnBlock.BlockHead is Cfg_BlockRing && cfg_ConnBlock.BlockTail is Cfg_BlockRing)
            {
                // Two ring blocks are never linked directly; the link is rejected before base sees
                // it.
                return false;
            }
            bool ret = base.AddConnection(cfg_ConnBlock);
            Cfg_BlockDevMini devMini;
            Cfg_BlockRing blockRing;
            // Short-circuiting means the out values from IsRingConnection are used only after base
            // added the connection.
            if (ret && IsRingConnection(cfg_ConnBlock, out devMini, out blockRing) && devMini.Device is IDeviceIxneren)
            {
                IDeviceIxneren device = devMini.Device as IDeviceIxneren;

                IxnerenRing ring = new IxnerenRing(blockRing.RingID, blockRing.Version);
                var cfgRingMember = Model.Instance.RingMembers.GetMember(device);

                if (cfgRingMember == null)
                {
                    // Rollback goes through base.RemoveConnection rather than this override, so
                    // DetachDeviceFromRing is not run for a device that never had a ring member
                    // entry.
                    base.RemoveConnection(cfg_ConnBlock); 
                    ret = false;
                }
            }

            return ret; 
        }

        /// <summary>
        /// Either end may hold the device or the ring, and the head is checked first. It returns
        /// true only when one end is a Cfg_BlockDevMini with an empty or null port and the other is
        /// a Cfg_BlockRing. For example, a device head with PortHead "" and a ring tail gives true,
        /// while any port name on the device end gives false.
        /// </summary>
        private bool IsRingConnection(Cfg_ConnBlock connection, out Cfg_BlockDevMini deviceBlockMini, out Cfg_BlockRing blockRing)
        {
            deviceBlockMini = null;
            blockRing = null;
            string devPort = null;
            if (connection.BlockHead is Cfg_BlockDevMini)
            {
                deviceBlockMini = (Cfg_BlockDevMini)connection.BlockHead;
                devPort = connection.PortHead;
            }
            else if (connection.BlockTail is Cfg_BlockDevMini)
            {
                deviceBlockMini = (Cfg_BlockDevMini)connection.BlockTail;
                devPort = connection.PortTail;
            }

            if (connection.BlockHead is Cfg_BlockRing)
            {
                blockRing = (Cfg_BlockRing)connection.BlockHead;
            }
            else if (connection.BlockTail is Cfg_BlockRing)
            {
                blockRing = (Cfg_BlockRing)connection.BlockTail;
            }

            if (deviceBlockMini != null && blockRing != null && string.IsNullOrEmpty(devPort))
            {
                return true;
            }
            return false;
        }

        public override bool RemoveConnection(Cfg_ConnBlock cfg_ConnBlock, bool withUnconnectedBlocks = false)
        {
            // Base removal runs first, and the device is detached only when a connection was
            // actually removed and it was a ring connection.
            bool ret = base.RemoveConnection(cfg_ConnBlock, withUnconnectedBlocks);

            Cfg_BlockDevMini cfg_DevMini;
            Cfg_BlockRing cfg_Ring;
            if (ret && IsRingConnection(cfg_ConnBlock, out cfg_DevMini, out cfg_Ring) && cfg_DevMini.Device is IDeviceIxneren)
            {
                IDeviceIxneren device = (IDeviceIxneren)cfg_DevMini.Device;

                IxnerenRing ring = new IxnerenRing(cfg_Ring.RingID, cfg_Ring.Version);
                DetachDeviceFromRing(device, ring);
            }

            return ret;
        }

        public override bool RemoveBlock(Cfg_Block block, bool callByUser = false)
        {
            if (block == null)
            {
                return false;
            }
            if (block is Cfg_BlockRing)
            {
                bool ret1 = base.RemoveBlock(block, callByUser);
                if (ret1)
                {
                    // The list is copied with ToArray because removal changes BlocksAll. The
                    // three-argument overload is called with withConnection set to true, so each
                    // device block's connections go too. Individual results are ignored, so one
                    // refusal does not stop the loop.
                    foreach (Cfg_BlockDevMini cfg_BlockDeviceMini in block.Topology.TopologyManager.BlocksAll.OfType<Cfg_BlockDevMini>().ToArray())
                    {
                        bool ret2 = block.Topology.TopologyManager.RemoveBlock(cfg_BlockDeviceMini, true, callByUser);
                    }
                    // The ring leaves the model after its device blocks are processed, and the
                    // method returns true whatever the per-device results were.
                    Model.Instance.RemoveRing((Cfg_BlockRing)block);

                    return true;
                }
            }
            else
            {
                // Non-ring blocks go through the overload that also removes the block's
                // connections.
                return RemoveBlock(block, true, callByUser);
            }
            // This is reached only when base refused a ring block.
            return false;
        }

        public override bool RemoveBlock(Cfg_Block block, bool withConnection, bool callByUser = false)
        {
            // Connections are still processed when base refuses the block; the returned value
            // reflects only the block removal.
            bool ret = base.RemoveBlock(block, callByUser);

            if (withConnection)
            {
                // Snapshot, because removing connections changes _managedTopology.Conns.
                foreach (Cfg_ConnBlock conn in _managedTopology.Conns.Where(x => x.BlockHead.Equals(block) || x.BlockTail.Equals(block)).ToArray())
                {
                    // Connections whose port label is not Visible go through RemoveConnection,
                    // which includes the ring detach step. Those with a visible label go through
                    // RemoveConnectionFromAll instead.
                    if (conn.LabelPortVisibility != Visibility.Visible)
                    {
                        RemoveConnection(conn);
                    }
                    else
                    {
                        RemoveConnectionFromAll(conn);
                    }
                }
            }

            return ret;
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
                // Ring and Rstp blocks are never removed automatically; every other non-null type
                // is.
                return false;
            }
            if (type == typeof(Cfg_BlockRstp))
            {
                return false;
            }
            return true;
        }

        public override bool CanRemoveByUser(Cfg_Block block)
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
            if (type == typeof(Cfg_BlockRing) || type == typeof(Cfg_BlockRstp) || type == typeof(Cfg_BlockDevTemp))
            {
                return true;
            }
            // Every non-null block type is removable by the user; the branches above all return
            // the same value.
            return true;
        }

        public override bool CanRemoveByUser(Cfg_ConnBlock connection)
        {
            return base.CanRemoveByUser(connection);
        }
    }
}

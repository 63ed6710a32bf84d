using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using IXNEREN.Share;
using ShareIxneren.Interfaces;
using Syncfusion.Windows.Diagram;

namespace TopologyGraphic.Global
{
    /// <summary>
    /// Keeps the blocks and connections of one topology (_managedTopology) and decides what may be added to it or
    /// removed from it. The kinds of topology refine the rules in the TopologyManager_* classes; the
    /// diagrams read their blocks through the views below.
    /// </summary>
    public class TopologyManager
    {
        /// <summary>
        /// The topology managed.
        /// </summary>
        protected Cfg_Topology _managedTopology;

        public TopologyManager(Cfg_Topology topology)
        {
            _managedTopology = topology;
        }

        /// <summary>
        /// Converter of the diagram's AllowDelete bindings, whose source is a manager.
        /// </summary>
        public static AllowDeleteToBoolConverter AllowDeleteToBoolConverter { get; } = new AllowDeleteToBoolConverter();

        /// <summary>
        /// Raised when the topology changed from outside its diagram (slaves, import), so the diagram
        /// is drawn again. Changes made from the diagram are redrawn by the diagram itself.
        /// </summary>
        public event EventHandler RefreshRequired;

        protected void OnRefreshRequired()
        {
            RefreshRequired?.Invoke(this, EventArgs.Empty);
        }

        #region Views
        public IEnumerable<Cfg_Block> BlocksAll => _managedTopology.Blocks;

        public IEnumerable<Cfg_ConnBlock> ConnectionsAll => _managedTopology.Conns;

        /// <summary>
        /// The connections that can be drawn: those with at least one end.
        /// </summary>
        public IEnumerable<Cfg_ConnBlock> Connections => _managedTopology.Conns.Where(x => x.BlockHead != null || x.BlockTail != null);

        /// <summary>
        /// Blocks that have a position on the diagram.
        /// </summary>
        public IEnumerable<Cfg_Block> InsertedBlocks => BlocksAll.Where(x => x.IsInserted);

        /// <summary>
        /// Blocks without a position that the layout of the topology places.
        /// </summary>
        public IEnumerable<Cfg_Block> NewBlocks => BlocksAll.Where(x => !x.IsInserted && x.InsertAutomatically);

        /// <summary>
        /// Blocks without a position that the layout does not place.
        /// </summary>
        public IEnumerable<Cfg_Block> NotInsertedBlocks => BlocksAll.Where(x => !x.IsInserted && !x.InsertAutomatically);

        /// <summary>
        /// Blocks no connection touches, taken at the time of the call (callers remove them).
        /// </summary>
        public IEnumerable<Cfg_Block> NotConnected => BlocksAll.Where(x => !IsConnected(x)).ToArray();

        public IEnumerable<Cfg_Block> InsertedUnconectedBlocks => InsertedBlocks.Where(x => !IsConnected(x));

        private bool IsConnected(Cfg_Block block)
        {
            return ConnectionsAll.Any(x => Equals(x.BlockHead, block) || Equals(x.BlockTail, block));
        }

        public IEnumerable<Cfg_Block> FindSimilarBlocks(Cfg_Block block)
        {
            return BlocksAll.Where(x => Cfg_Block.EqualityComparerSimple.Equals(x, block)).ToArray();
        }

        public IEnumerable<Cfg_ConnBlock> FindSimilarConnection(Cfg_ConnBlock connection)
        {
            return ConnectionsAll.Where(x => Cfg_ConnBlock.EqualityComparerSimple.Equals(x, connection)).ToArray();
        }

        /// <summary>
        /// Whether the top topology already holds a block of the same topology.
        /// </summary>
        protected bool TopContains(Cfg_BlockTopology block, Cfg_TopologyTop top)
        {
            return top.Blocks.OfType<Cfg_BlockTopology>().Contains(block, Cfg_Block.EqualityComparerSimple);
        }

        /// <summary>
        /// Whether no other block of the model stands for this topology, so the topology goes when
        /// that block goes.
        /// </summary>
        public bool IsLastInModel()
        {
            return Model.Instance.Blocks.Count(x => Equals(x.Topology, _managedTopology)) <= 1;
        }
        #endregion

        #region Blocks
        /// <summary>
        /// A block is added once: neither the same block nor an equal one may be there already.
        /// </summary>
        public virtual bool AddBlock(Cfg_Block block)
        {
            if (block == null || FindSimilarBlocks(block).Any())
                return false;
            return _managedTopology.Blocks.Add(block);
        }

        /// <summary>
        /// Removes a block (its connections stay). A removal asked for by the user follows
        /// CanRemoveByUser, any other CanRemoveAutomatically.
        /// </summary>
        public virtual bool RemoveBlock(Cfg_Block block, bool isPopup = false)
        {
            if (block == null)
                return false;
            if (isPopup ? !CanRemoveByUser(block) : !CanRemoveAutomatically(block))
                return false;
            return _managedTopology.Blocks.Remove(block);
        }

        /// <summary>
        /// Removes a block and, when asked, the connections that touch it.
        /// </summary>
        public virtual bool RemoveBlock(Cfg_Block block, bool withConnection, bool callByUser = false)
        {
            bool ret = RemoveBlock(block, callByUser);
            if (ret && withConnection)
            {
                foreach (var conn in ConnectionsAll.Where(x => Equals(x.BlockHead, block) || Equals(x.BlockTail, block)).ToArray())
                    RemoveConnection(conn);
            }
            return ret;
        }

        protected virtual bool CanRemoveAutomatically(Cfg_Block block)
        {
            return block != null;
        }

        public virtual bool CanRemoveByUser(Cfg_Block block)
        {
            return block != null;
        }

        /// <summary>
        /// Removes every connection and block of the topology, one by one so the model follows.
        /// </summary>
        public void RemoveAll()
        {
            _managedTopology.NewConns.Clear();
            _managedTopology.Conns.Clear();
            _managedTopology.NewBlocks.Clear();
            _managedTopology.Blocks.Clear();
        }

        /// <summary>
        /// Adds a block to this topology and takes the blocks equal to it out of the topology it
        /// comes from (a device dropped from the tree onto this diagram).
        /// </summary>
        public bool MoveBlockFrom(Cfg_Block block, TopologyManager source)
        {
            // Added first, so the device is never counted as placed nowhere in between.
            bool ret = AddBlock(block);
            if (ret && source != null && source != this)
            {
                foreach (var old in source.FindSimilarBlocks(block).Where(x => x != block))
                    source.RemoveBlock(old);
            }
            return ret;
        }

        /// <summary>
        /// Moves a block of this topology into another one; its connections here are dropped.
        /// </summary>
        public bool MoveBlockTo(Cfg_Block block, TopologyManager target)
        {
            if (block == null || target == null || target == this || !_managedTopology.Blocks.Contains(block))
                return false;
            if (target.FindSimilarBlocks(block).Any() || !RemoveBlock(block, true, false))
                return false;
            // The removal gave the device back to the not-assigned tree; it is placed again.
            if (block is Cfg_BlockDev dev && dev.Device != null)
                Model.Instance.OtherTabControl_Model.Cut(dev.Device, null);
            return target.AddBlock(block);
        }

        /// <summary>
        /// Puts a block into a connection: the connection is replaced by two, head to block and
        /// block to tail, keeping the outer ports. The block is placed midway between the ends.
        /// </summary>
        public bool InsertBlock(Cfg_Block block, Cfg_ConnBlock connection)
        {
            if (block == null || connection == null || !_managedTopology.Conns.Contains(connection))
                return false;
            if (!block.IsInserted && connection.BlockHead != null && connection.BlockTail != null
                && connection.BlockHead.IsInserted && connection.BlockTail.IsInserted)
            {
                block.OffsetX = (connection.BlockHead.OffsetX + connection.BlockTail.OffsetX) / 2;
                block.OffsetY = (connection.BlockHead.OffsetY + connection.BlockTail.OffsetY) / 2;
            }
            if (!AddBlock(block))
                return false;
            RemoveConnection(connection);
            AddConnection(new Cfg_ConnBlock { BlockHead = connection.BlockHead, PortHead = connection.PortHead, BlockTail = block });
            AddConnection(new Cfg_ConnBlock { BlockHead = block, BlockTail = connection.BlockTail, PortTail = connection.PortTail });
            return true;
        }

        /// <summary>
        /// Writes the position and size of the diagram's nodes back to their blocks.
        /// </summary>
        public void UpdateBlocks(IEnumerable nodes)
        {
            UpdateBlocks(nodes, null);
        }

        /// <summary>
        /// As UpdateBlocks, with positions kept relative to the reference node (the front panel, whose
        /// block stays at 0,0 however the view is shifted).
        /// </summary>
        public void UpdateBlocks(IEnumerable nodes, Node reference)
        {
            foreach (var node in nodes.OfType<Node>())
            {
                if (node.Tag is Cfg_Block block && _managedTopology.Blocks.Contains(block))
                {
                    block.Update(node);
                    if (reference != null)
                    {
                        block.OffsetX = node.OffsetX - reference.OffsetX;
                        block.OffsetY = node.OffsetY - reference.OffsetY;
                    }
                }
            }
        }
        #endregion

        #region Connections
        /// <summary>
        /// A connection is added once: neither the same connection nor an equal one may be there.
        /// </summary>
        public virtual bool AddConnection(Cfg_ConnBlock cfg_ConnBlock)
        {
            if (cfg_ConnBlock == null || FindSimilarConnection(cfg_ConnBlock).Any())
                return false;
            return _managedTopology.Conns.Add(cfg_ConnBlock);
        }

        /// <summary>
        /// Removes a connection; with withUnconnectedBlocks its ends that are left without any
        /// connection go too, where they may be removed automatically.
        /// </summary>
        public virtual bool RemoveConnection(Cfg_ConnBlock cfg_ConnBlock, bool withUnconnectedBlocks = false)
        {
            if (cfg_ConnBlock == null || !_managedTopology.Conns.Remove(cfg_ConnBlock))
                return false;
            if (withUnconnectedBlocks)
            {
                foreach (var end in new[] { cfg_ConnBlock.BlockHead, cfg_ConnBlock.BlockTail })
                {
                    if (end != null && _managedTopology.Blocks.Contains(end) && !IsConnected(end))
                        RemoveBlock(end, false);
                }
            }
            return true;
        }

        public virtual bool CanRemoveByUser(Cfg_ConnBlock connection)
        {
            return connection != null;
        }

        /// <summary>
        /// Adds the connection here and, for a link between two devices, a copy to every other
        /// topology holding blocks of both devices. All copies list each other as SameLines.
        /// </summary>
        public bool AddConnectionToAll(Cfg_ConnBlock connection)
        {
            if (!AddConnection(connection))
                return false;
            var lines = new List<Cfg_ConnBlock> { connection };
            if (connection.BlockHead is Cfg_BlockDev head && connection.BlockTail is Cfg_BlockDev tail)
            {
                foreach (var topology in Model.Instance.Topologies.Where(x => x != _managedTopology).ToArray())
                {
                    var headBlock = DeviceBlock(topology, head.Device, connection.PortHead);
                    var tailBlock = DeviceBlock(topology, tail.Device, connection.PortTail);
                    if (headBlock == null || tailBlock == null || headBlock == tailBlock)
                        continue;
                    var copy = new Cfg_ConnBlock { BlockHead = headBlock, PortHead = connection.PortHead, BlockTail = tailBlock, PortTail = connection.PortTail };
                    if (topology.TopologyManager.AddConnection(copy))
                        lines.Add(copy);
                }
            }
            foreach (var line in lines)
                foreach (var other in lines)
                    line.SameLines.Add(other);
            return true;
        }

        /// <summary>
        /// The block of the device in a topology; of several, the neighbour block on the given port.
        /// </summary>
        private static Cfg_BlockDev DeviceBlock(Cfg_Topology topology, IDevice device, string port)
        {
            var blocks = topology.Blocks.OfType<Cfg_BlockDev>().Where(x => x.Device != null && x.Device.Equals(device)).ToArray();
            if (blocks.Length <= 1)
                return blocks.FirstOrDefault();
            return blocks.OfType<Cfg_BlockDevMulti>().FirstOrDefault(x => string.Equals(x.DevicePort, port)) ?? blocks[0];
        }

        /// <summary>
        /// Removes the connection, its SameLines and every equal connection from all topologies.
        /// </summary>
        public bool RemoveConnectionFromAll(Cfg_ConnBlock connection, bool withUnconnectedBlocks = false)
        {
            if (connection == null)
                return false;
            var lines = connection.SameLines.Concat(new[] { connection }).ToArray();
            bool ret = false;
            foreach (var topology in Model.Instance.Topologies.ToArray())
            {
                foreach (var conn in topology.Conns.Where(x => lines.Contains(x) || Cfg_ConnBlock.EqualityComparerSimple.Equals(x, connection)).ToArray())
                    ret |= topology.TopologyManager.RemoveConnection(conn, withUnconnectedBlocks);
            }
            return ret;
        }
        #endregion

        #region Rings
        protected bool AssignDeviceToRing(IDeviceIxneren device, IxnerenRing ring)
        {
            var member = Model.Instance.RingMembers.GetMember(device);
            return member != null && member.AddRing(ring);
        }

        protected bool DetachDeviceFromRing(IDeviceIxneren device, IxnerenRing ring)
        {
            var member = Model.Instance.RingMembers.GetMember(device);
            return member != null && member.RemoveRing(ring);
        }
        #endregion

        #region Slaves
        /// <summary>
        /// Adds a block for the slave, linked from the block of the master device of a slave
        /// topology.
        /// </summary>
        public bool AddSlave(IDeviceSlave slave)
        {
            if (slave == null || BlocksAll.OfType<Cfg_BlockDev>().Any(x => Equals(x.Device, slave)))
                return false;
            var block = Model.Instance.GetBlockDevSlave(slave);
            if (block == null)
                return false;
            block.InsertAutomatically = true;
            if (!AddBlock(block))
                return false;
            var master = (_managedTopology as Cfg_TopologySlaves)?.Device;
            var masterBlock = BlocksAll.OfType<Cfg_BlockDevMini>().FirstOrDefault(x => master != null && master.Equals(x.Device));
            if (masterBlock != null)
                AddConnection(new Cfg_ConnBlock { BlockHead = masterBlock, BlockTail = block });
            OnRefreshRequired();
            return true;
        }

        public bool RemoveSlave(IDeviceSlave slave)
        {
            bool ret = false;
            foreach (var block in BlocksAll.OfType<Cfg_BlockDevSlave>().Where(x => Equals(x.Device, slave)).ToArray())
                ret |= RemoveBlock(block, true, false);
            if (ret)
                OnRefreshRequired();
            return ret;
        }

        public void RemoveAllSlaves()
        {
            foreach (var block in BlocksAll.OfType<Cfg_BlockDevSlave>().ToArray())
                RemoveBlock(block, true, false);
            OnRefreshRequired();
        }
        #endregion

        #region Import
        /// <summary>
        /// How many blocks differ between the topology and the given ones (added plus removed).
        /// </summary>
        public int CompareBlocks(IEnumerable<Cfg_Block> blocks)
        {
            var comparer = new TopologyComparer(BlocksAll, new Cfg_ConnBlock[0], blocks, new Cfg_ConnBlock[0]);
            return comparer.BlocksForAdding.Count() + comparer.BlocksForRemoving.Count();
        }

        /// <summary>
        /// How many connections differ between the topology and the given ones (added plus
        /// removed).
        /// </summary>
        public int CompareConnections(IEnumerable<Cfg_ConnBlock> connections)
        {
            return ConnectionsAll.Except(connections, Cfg_ConnBlock.EqualityComparerSimple).Count()
                + connections.Except(ConnectionsAll, Cfg_ConnBlock.EqualityComparerSimple).Count();
        }

        /// <summary>
        /// Takes the blocks of an imported topology as the topology's coming blocks (_managedTopology.NewBlocks):
        /// a block equal to one already here is kept as that block, any other is taken over, its
        /// own topology pointed at the model's equal one.
        /// </summary>
        public void ImportBlocks(Model model, IEnumerable<Cfg_Block> blocks)
        {
            foreach (var block in blocks.ToArray())
            {
                var existing = FindSimilarBlocks(block).FirstOrDefault();
                if (existing == null)
                {
                    var topology = block.Topology == null ? null : model.Topologies.FirstOrDefault(x => x.EqualsSimple(block.Topology));
                    if (topology != null)
                        block.Topology = topology;
                    block.Id = -1;
                }
                _managedTopology.NewBlocks.Add(existing ?? block);
            }
        }

        /// <summary>
        /// Takes the connections of an imported topology as the coming connections
        /// (_managedTopology.NewConns), their ends bound to the coming blocks.
        /// </summary>
        public void ImportConnections(IEnumerable<Cfg_ConnBlock> connections)
        {
            foreach (var conn in connections.ToArray())
            {
                conn.BlockHead = ComingBlock(conn.BlockHead);
                conn.BlockTail = ComingBlock(conn.BlockTail);
                var existing = FindSimilarConnection(conn).FirstOrDefault();
                if (existing == null)
                    conn.Id = -1;
                _managedTopology.NewConns.Add(existing ?? conn);
            }
        }

        private Cfg_Block ComingBlock(Cfg_Block block)
        {
            if (block == null)
                return null;
            return _managedTopology.NewBlocks.FirstOrDefault(x => x == block) ?? _managedTopology.NewBlocks.FirstOrDefault(x => Cfg_Block.EqualityComparerSimple.Equals(x, block)) ?? block;
        }

        /// <summary>
        /// Makes the coming blocks and connections the topology's own: what is not coming goes,
        /// what is new comes in, and the coming lists are emptied.
        /// </summary>
        public void SwitchFromOldToNewTopology()
        {
            foreach (var conn in _managedTopology.Conns.Except(_managedTopology.NewConns).ToArray())
                _managedTopology.Conns.Remove(conn);
            foreach (var block in _managedTopology.Blocks.Except(_managedTopology.NewBlocks).ToArray())
                _managedTopology.Blocks.Remove(block);
            foreach (var block in _managedTopology.NewBlocks.Except(_managedTopology.Blocks).ToArray())
                _managedTopology.Blocks.Add(block);
            foreach (var conn in _managedTopology.NewConns.Except(_managedTopology.Conns).ToArray())
                _managedTopology.Conns.Add(conn);
            // Emptied without per-item removals, which would take the kept items out of the model.
            _managedTopology.NewConns.Empty();
            _managedTopology.NewBlocks.Empty();
            OnRefreshRequired();
        }
        #endregion
    }
}

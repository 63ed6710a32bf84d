/*
 * Keeps one ring member per ring-capable device and mirrors each member's ring joins and leaves
 * into the topology graphs held by Model.Instance. GetMember returns the stored member or creates
 * one, choosing SingleRingMember or MultiRingMember from checks on the device. Creation subscribes
 * this manager to the member's events, so later AddRing and RemoveRing calls on the member drive
 * the handlers. Multi-ring devices appear in the top topology, linked to each ring block, and in
 * every ring's middle topology, linked to blocks standing for their other rings. Single-ring
 * devices appear only in their ring's middle topology.
 */
using IXNEREN.Share;
using System;
using System.Collections.Generic;
using System.Linq;
using ShareIxneren.Interfaces;

using TopologyGraphic.Extensions;

namespace TopologyGraphic.Global
{
    class RingMemberManager : Dictionary<IDeviceIxneren, RingMember>
    {
        #region Private Methods

        #region Create
        RingMember CreateMember(IDeviceIxneren device)
        {
            Type type = GetMemberTypeOfDevice(device);
            if (type == null)
            {
                return null;
            }
            // Relies on both member types having a parameterless constructor.
            RingMember newMember =  (RingMember)Activator.CreateInstance(type);
            newMember.DeviceCameIntoRingEvent += new RingMemberEventHandler(newMember_DeviceCameIntoRingEvent);
            newMember.DeviceLeaveRingEvent += new RingMemberEventHandler(newMember_DeviceLeaveRingEvent);
            newMember.Device = device;

            // The indexer stores the member or replaces any existing entry for the device.
            this[device] = newMember;

            return newMember;
        }
        #endregion

        #region Process Events
        void newMember_DeviceCameIntoRingEvent(object sender, RingMemberEventArgs e)
        {
            Type t = e.Member.GetType();
            // Exact type comparison: SingleRingMember derives from MultiRingMember but fails this
            // test and falls to the branch below.
            if (t == typeof(MultiRingMember))
            {
                AddMultiringDeviceToTopTopology(e);
                AddMultiringDeviceToMiddleTopology(e);
                return;
            }
            if (t == typeof(SingleRingMember))
            {
                // A single-ring device is placed inside its ring and taken out of the top view,
                // where its links are rebuilt as temps.
                AddSingleringDevivceToMiddleTopology(e);
                RemoveSingleRingDeviceFromTopTopology(e);
            }

        }
        void newMember_DeviceLeaveRingEvent(object sender, RingMemberEventArgs e)
        {
            // Leaving is handled only for exact MultiRingMember instances, so a SingleRingMember
            // leaving a ring changes no topology. By the time this runs, Rings no longer contains
            // the left ring, so the last step walks only the remaining rings.
            if (e.Member.GetType() == typeof(MultiRingMember))
            {
                //Remove from Top
                RemoveRingConnectionFromTop(e);

                RemoveConnectionsFromRingTopology(e);

                RemoveBlockFromRingTopology(e);

                RemoveRingBlockFromOtherRings(e);
            }

        }
        #endregion

        #region Add/Remove
        void RemoveSingleRingDeviceFromTopTopology(RingMemberEventArgs e)
        {
            Cfg_BlockDevMini block = Model.Instance.TopTopology.TopologyManager.BlocksAll.OfType<Cfg_BlockDevMini>().FirstOrDefault(x => object.Equals(x.Device, e.Member.Device));
            if (block != null)
            {
                // Edges are copied to an array before the block is removed so they are still
                // available for rebuilding afterwards.
                IEnumerable<Cfg_ConnBlock> edges = block.Edges.ToArray();
                Model.Instance.TopTopology.TopologyManager.RemoveBlock(block, false);

                if (edges.Count() > 0)
                {
                    // ConvertToConnections is lazy and is enumerated by CreateTemps, not here.
                    Model.Instance.CreateTemps(ConvertToConnections(edges));
                    foreach (var edge in edges)
                    {
                        Model.Instance.TopTopology.TopologyManager.AddConnectionToAll(edge);
                    }
                }
            }

        }
        /// <summary>
        /// Skips null edges and any edge whose head or tail is not a Cfg_BlockDev, so mixed edges
        /// such as device-to-ring produce no Connection.
        /// </summary>
        IEnumerable<Connection> ConvertToConnections(IEnumerable<Cfg_ConnBlock> collection)
        {
            foreach(var item in collection)
            {
                if(item != null && item.BlockHead is Cfg_BlockDev && item.BlockTail is Cfg_BlockDev)
                {
                    yield return new Connection {
                        Head = (item.BlockHead as Cfg_BlockDev).Device,
                        Tail = (item.BlockTail as Cfg_BlockDev).Device,
                        HeadPort = item.PortHead,
                        TailPort = item.PortTail
                    };
                }
            }
        }
        void RemoveRingConnectionFromTop(RingMemberEventArgs e)
        {
            // Builds a probe connection from fresh ring and device blocks instead of fetching the
            // stored ones; matching it to an existing connection is left to
            // RemoveConnectionFromAll.
            Cfg_ConnBlock conn = new Cfg_ConnBlock
            {
                BlockHead = new Cfg_BlockRing(e.Protocol),
                BlockTail = new Cfg_BlockDevMini(e.Member.Device)
            };

            Model.Instance.TopTopology.TopologyManager.RemoveConnectionFromAll(conn, true);
        }

        void RemoveConnectionsFromRingTopology(RingMemberEventArgs e)
        {
            Cfg_BlockRing blockRing = Model.Instance.AddRing(e.Protocol);
            Cfg_TopologyMiddle topology = blockRing?.Topology;
            if (topology != null)
            {
                // Matches connections with this device's mini block at either end; ToArray takes a
                // snapshot so removing connections does not change the sequence being enumerated.
                foreach (Cfg_ConnBlock conn in topology.Conns.Where(x => (x.BlockHead is Cfg_BlockDevMini && object.Equals((x.BlockHead as Cfg_BlockDev).Device, e.Member.Device)) || (x.BlockTail is Cfg_BlockDevMini && object.Equals((x.BlockTail as Cfg_BlockDev).Device, e.Member.Device))).ToArray())
                {
                    topology.TopologyManager.RemoveConnection(conn, true);
                }
            }
        }

        void RemoveRingBlockFromOtherRings(RingMemberEventArgs e)
        {
            Cfg_TopologyMiddle leftTopology = Model.Instance.AddRing(e.Protocol)?.Topology;
            if (leftTopology == null)
            {
                return;
            }
            // Rings already excludes the left ring here; the equality check below also skips it if
            // its topology shows up again.
            foreach (var protocol in (e.Member as MultiRingMember).Rings.ToArray())
            {
                Cfg_TopologyMiddle topology = Model.Instance.AddRing(protocol)?.Topology;
                if (topology == null || topology == leftTopology)
                {
                    continue;
                }
                // Finds ring blocks in other ring topologies that stand for the left ring's
                // topology, compared by reference.
                foreach (Cfg_BlockRing blockR in topology.Blocks.OfType<Cfg_BlockRing>().Where(x => x.Topology == leftTopology).ToArray())
                {
                    // Only this member's link goes; the ring block goes with its last link.
                    foreach (Cfg_ConnBlock conn in topology.Conns.Where(x => (x.BlockHead == blockR || x.BlockTail == blockR) &&
                        new[] { x.BlockHead, x.BlockTail }.OfType<Cfg_BlockDevMini>().Any(b => object.Equals(b.Device, e.Member.Device))).ToArray())
                    {
                        topology.TopologyManager.RemoveConnection(conn, true);
                    }
                }
            }
        }

        void RemoveBlockFromRingTopology(RingMemberEventArgs e)
        {          
            Cfg_BlockRing blockRing = Model.Instance.AddRing(e.Protocol);
            Cfg_TopologyMiddle topology = blockRing?.Topology;
            if (topology != null)
            {
                // SingleOrDefault throws if the topology holds more than one mini block for this
                // device.
                Cfg_BlockDevMini block = topology.Blocks.OfType<Cfg_BlockDevMini>().SingleOrDefault(x => object.Equals(x.Device, e.Member.Device));
                if (block != null)
                {
                    topology.TopologyManager.RemoveBlock(block, false);
                }
            }
        }

        /// <summary>
        /// Reuses the device's existing top-level block, or creates and adds one, then links it to
        /// the ring's block. The link is added even if an identical one already exists.
        /// </summary>
        void AddMultiringDeviceToTopTopology(RingMemberEventArgs e)
        {
            Cfg_BlockDevMini block = Model.Instance.TopTopology.TopologyManager.BlocksAll.OfType<Cfg_BlockDevMini>().FirstOrDefault(x => object.Equals(x.Device, e.Member.Device));
            if (block == null)
            {
                block = Model.Instance.GetBlockDevMini(e.Member.Device);
                Model.Instance.TopTopology.TopologyManager.AddBlock(block);
            }

            AddConnectionToAll(block, Model.Instance.AddRing(e.Protocol));
        }

        void AddConnectionToAll(Cfg_Block blockH, Cfg_Block blockT)
        {
            Cfg_ConnBlock conn = new Cfg_ConnBlock();
            conn.BlockHead = blockH;
            conn.BlockTail = blockT;
            Model.Instance.TopTopology.TopologyManager.AddConnectionToAll(conn);
        }

        /// <summary>
        /// For each ring, adds the device's block to that ring's topology plus one ring block and
        /// link for every other ring. Example: with rings A, B and C, each of the three topologies
        /// gets the device block and two ring blocks, six links in all. Rings are told apart with
        /// object.Equals, not by ID and version.
        /// </summary>
        void AddMultiringDeviceToMiddleTopology(RingMemberEventArgs e)
        {
            foreach (var protocol1 in (e.Member as MultiRingMember).Rings)
            {
                Cfg_TopologyMiddle topology1 = Model.Instance.AddRing(protocol1).Topology;
                Cfg_BlockDevMini block = Model.Instance.GetBlockDevMini(e.Member.Device);
                block.InsertAutomatically = true;
                topology1.TopologyManager.AddBlock(block);

                foreach (var protocol2 in (e.Member as MultiRingMember).Rings)
                {
                    if (object.Equals(protocol2, protocol1) == false)
                    {
                        Cfg_TopologyMiddle topology2 = Model.Instance.AddRing(protocol2).Topology;
                        Cfg_BlockRing blokR = new Cfg_BlockRing
                        {
                            Topology = topology2
                        };

                        topology1.TopologyManager.AddBlock(blokR);

                        Cfg_ConnBlock conn = new Cfg_ConnBlock();
                        // The head is looked up again in the topology, so it is the first block
                        // for this device found there, which may be one added earlier rather than
                        // the block just added.
                        conn.BlockHead = topology1.TopologyManager.BlocksAll.OfType<Cfg_BlockDevMini>().FirstOrDefault(x => object.Equals(x.Device, e.Member.Device));
                        conn.BlockTail = blokR;
                        topology1.TopologyManager.AddConnectionToAll(conn);
                    }
                }
            }
        }

        void AddSingleringDevivceToMiddleTopology(RingMemberEventArgs e)
        {
            // Only the first ring is used; with no rings, nothing is added.
            IxnerenRing itemRing = (e.Member as SingleRingMember).Rings.FirstOrDefault();
            if (itemRing != null)
            {
                Cfg_TopologyMiddle topologyOfRing = Model.Instance.AddRing(itemRing).Topology;

                Cfg_BlockDevMini block = Model.Instance.GetBlockDevMini(e.Member.Device);
                block.InsertAutomatically = true;
                topologyOfRing.TopologyManager.AddBlock(block);
            }
        }
        #endregion

        #endregion

        #region Internal Methods        

        /// <summary>
        /// Returns members holding a ring with this ID in any version. OfType also admits
        /// SingleRingMember instances. Results are produced lazily and are empty when nothing
        /// matches.
        /// </summary>
        internal IEnumerable<RingMember> FindMember(int ringId)
        {
            foreach (MultiRingMember item in Values.OfType<MultiRingMember>().Where(x => x.Rings.Any(t => t.RingID == ringId)))
            {
                yield return item;
            }
        }

        /// <summary>
        /// Returns null for non-ring devices, which therefore never get a member.
        /// </summary>
        Type GetMemberTypeOfDevice(IDeviceIxneren device)
        {
            if (device.IsRingDevice() == false)
            {
                return null;
            }

            if (device.IsSingleringDevice())
            {
                return typeof(SingleRingMember);
            }
            return typeof(MultiRingMember);
        }
        /// <summary>
        /// Looks up the device, creating and storing a member on a miss; the result is still null
        /// for a null or non-ring device.
        /// </summary>
        internal RingMember GetMember(IDeviceIxneren device)
        {
            if (device == null)
            {
                return null;
            }

            RingMember member = FindMember(device);
            if (member == null)
            {
                member = CreateMember(device);
            }

            return member;
        }
        #endregion


        #region Private Methods
        RingMember FindMember(IDeviceIxneren device)
        {
            // Checked first so that a missing device gives null instead of the indexer's
            // exception.
            if (ContainsKey(device))
            {
                return this[device];
            }
            return null;
        }
        #endregion
    }
}

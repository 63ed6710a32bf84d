/*
 * Builds a temporary topology that holds physical device blocks alongside Cfg_BlockDevTemp blocks,
 * which stand for devices owned by another topology. AddEndpoint and AddDevice decide which kind
 * of block a device gets, and a physical block replaces any temp block for the same device. Join
 * merges a second temporary topology into this one. Its blocks and connections come here, model
 * blocks that point at it are repointed, it leaves the model, and duplicate temp and topology
 * blocks are then pruned from every topology. EqualsSimple and GetHashCodeSimple compare instances
 * by their endpoint devices and by the connections that touch temp blocks.
 */
using ShareIxneren.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml.Serialization;
using TopologyGraphic.Controls;

namespace TopologyGraphic.Global
{
	public class Cfg_TopologyTemp : Cfg_Topology
    {
        protected override void Conns_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {            
            base.Conns_CollectionChanged(sender, e);
        }
         
		/// <summary>
		/// Asks the topology manager to remove each block it lists in NotConnected, so an empty
		/// list leaves the topology unchanged.
		/// </summary>
		private void RemoveUnconnectedBlocks()
        {
            //tahle metoda odstrani vsechny prebytecne virtualni bloky, ktere nemaji nic connectnuteho
            foreach (Cfg_Block x in TopologyManager.NotConnected)
            {              
                TopologyManager.RemoveBlock(x, false);
            }
        }

        /// <summary>
        /// Returns the devices of all Cfg_BlockVirtualDev blocks, recomputed on every read and left
        /// out of XML serialization; this is the set that EqualsSimple and GetHashCodeSimple
        /// compare.
        /// </summary>
        [XmlIgnore]
        public IEnumerable<IDevice> EndPoints => Blocks.OfType<Cfg_BlockVirtualDev>().Select(x => x.Device);

        /// <summary>
        /// If srcTopology is this instance, the device gets a physical block through AddDevice;
        /// otherwise a Cfg_BlockDevTemp linked to srcTopology is added, unless a
        /// Cfg_BlockVirtualDev for the same device is already here.
        /// </summary>
        public void AddEndpoint(IDevice device, Cfg_Topology srcTopology)
        {
            if (Equals(srcTopology, this))
            {
                AddDevice(device);
                return;
            }
            if (!Blocks.OfType<Cfg_BlockVirtualDev>().Any(x => x.Device.Equals(device)))
            {
                Blocks.Add(new Cfg_BlockDevTemp(device, srcTopology));
            }
        }

        /// <summary>
        /// Removes any Cfg_BlockDevTemp for the device, then adds a physical block from the model
        /// through the topology manager unless one for the device already exists; SingleOrDefault
        /// throws if more than one temp block matches.
        /// </summary>
        public void AddDevice(IDevice device)
        {
            Cfg_BlockDevTemp virtualBlock = Blocks.OfType<Cfg_BlockDevTemp>().SingleOrDefault(x => x.Device.Equals(device));
            if(virtualBlock != null)
            {
                Blocks.Remove(virtualBlock);
            }
            if(!Blocks.OfType<Cfg_BlockPhyDev>().Any(x => x.Device.Equals(device)))
            {
                Cfg_BlockDev blc = Model.Instance.GetBlockPhyDev(device);
                TopologyManager.AddBlock(blc);
            }
        }

		/// <summary>
		/// Merges second into this instance and returns this; second loses the connections it had
		/// and is removed from the model's topology list.
		/// </summary>
		public Cfg_TopologyTemp Join(Cfg_TopologyTemp second)
        {
            // Iterates a snapshot because the last branch removes from second.Blocks inside the
            // loop. Example: second holds device A as a virtual block plus device B, and this
            // holds A as a physical block; A's block from second is dropped and B's block is added
            // here.
            foreach (Cfg_BlockDev x in second.Blocks.OfType<Cfg_BlockDev>().ToArray())
            {
                Cfg_BlockDev block = FindDevice(x.Device);
                if(block == null)
                {
                    //nove zarizeni v connectu
                    Blocks.Add(x);
                }
                else if(block is Cfg_BlockVirtualDev)
                {
                    // A block from the second topology replaces the matching virtual block held
                    // here.
                    Blocks.Remove(block);//zde je v blocku virtualni, odstranime puvodni a nahradime blockem z connection
                    Blocks.Add(x);
                }
                else
                {
                    // A physical block held here for the same device stays here and the matching
                    // block is dropped from the second collection.
                    second.Blocks.Remove(x);//zde je fyz. device, ktere je na druhe strane virtualni - zustane tedy zde a odstranime v druhe kolekci
                }

            }
            // Snapshot because each connection is removed from second.Conns in the loop; every
            // connection is rebuilt against the blocks held here, matched by device, and if either
            // end has no block here the exception stops the merge with earlier connections already
            // moved.
            foreach (Cfg_ConnBlock x in second.Conns.ToArray())
            {
                Cfg_BlockDev tmpHead = FindDevice((x.BlockHead as Cfg_BlockDev).Device);
                Cfg_BlockDev tmpTail = FindDevice((x.BlockTail as Cfg_BlockDev).Device);
                if(tmpHead != null && tmpTail != null)
                {
                    Conns.Add(new Cfg_ConnBlock()
                    {
                        BlockHead = tmpHead,
                        PortHead = x.PortHead,
                        BlockTail = tmpTail,
                        PortTail = x.PortTail
                    });
                }
                else
                {
                    throw new Exception("Nepodarilo se spojit");
                }
                second.Conns.Remove(x);
            }
            // Model blocks still marked as belonging to second are reassigned to this topology
            // before second leaves the model.
            foreach (Cfg_Block x in Model.Instance.Blocks.Where(x => Equals(x.Topology, second)))
            {
                x.Topology = this;
            }
            Model.Instance.Topologies.Remove(second);
            foreach (Cfg_Topology topology in Model.Instance.Topologies)
            {
                // Calling All with a lambda that always returns true only forces the lazy query to
                // run; here and on the next line, within each group of blocks equal under the
                // simple block comparer, every block after the first is removed.
                topology.Blocks.OfType<Cfg_BlockDevTemp>().GroupBy(s => (Cfg_Block)s, Cfg_Block.EqualityComparerSimple).SelectMany(grp => grp.Skip(1)).All(x => { topology.Blocks.Remove(x); return true; });
                topology.Blocks.OfType<Cfg_BlockTopology>().GroupBy(s => (Cfg_Block)s, Cfg_Block.EqualityComparerSimple).SelectMany(grp => grp.Skip(1)).All(x => { topology.Blocks.Remove(x); return true; });
            }
            return this;
        }

		/// <summary>
		/// Generates and stores a label on the first call when none is set, so later calls return
		/// the same name.
		/// </summary>
		public override string ToString()
        {
            if(string.IsNullOrEmpty(Label))
            {
                Label = $"{Model.Instance.GenerateNextUnknownString()} [Non ring]";
            }
            return Label;
        }


        /// <summary>
        /// Lazily yields each connection whose head or tail is one of this topology's
        /// Cfg_BlockDevTemp blocks.
        /// </summary>
        IEnumerable<Cfg_ConnBlock> EndPointEdges()
        {
            IEnumerable<Cfg_BlockDevTemp> endpointsBlocks = Blocks.OfType<Cfg_BlockDevTemp>();
            foreach (Cfg_ConnBlock conn in Conns)
            {
                if (endpointsBlocks.Any(x => Equals(x, conn.BlockHead) || Equals(x, conn.BlockTail)))
                    yield return conn;
            }
        }

        /// <summary>
        /// Returns true only when both set differences under the comparer are empty, so counts and
        /// order are ignored; for example {a, a, b} and {b, a} give true.
        /// </summary>
        static bool ScrambledEquals<T>(IEnumerable<T> list1, IEnumerable<T> list2, IEqualityComparer<T> comparer)
        {
            IEnumerable<T> s1 =list1.Except(list2, comparer);
            IEnumerable<T> s2 = list2.Except(list1, comparer);
            bool ret = s1.Any() || s2.Any();
            return !(s2.Any()) && !(ret);
        }

		/// <summary>
		/// Matches only another Cfg_TopologyTemp that is the same instance, or one with a
		/// non-empty, identical set of endpoint devices and matching endpoint connections; a
		/// topology with no endpoints equals only itself.
		/// </summary>
		public override bool EqualsSimple(object obj)
        {
            if (obj is Cfg_TopologyTemp && (obj as Cfg_TopologyTemp).EndPoints != null && EndPoints != null)
            {
                if (ReferenceEquals(this, obj))
                {
                    return true;
                }
                else
                {
                    if (EndPoints.Count() == 0)
                    {
                        return false;
                    }
                    //now compare to get new outputs and resoists
                    List<IDevice> outputsNew = EndPoints.Except(((obj as Cfg_TopologyTemp).EndPoints)).ToList();
                    List<IDevice> outputsNotFound = ((obj as Cfg_TopologyTemp).EndPoints).Except(EndPoints).ToList();
                    // The sets match only when neither difference holds a device, using the
                    // devices' default equality.
                    if (outputsNew.Count + outputsNotFound.Count == 0)
                    {
                        //tak zkontroluji hrany
                        IEnumerable<Cfg_ConnBlock> leftHead = EndPointEdges();
                        IEnumerable<Cfg_ConnBlock> rightHead = (obj as Cfg_TopologyTemp).EndPointEdges();
                        return ScrambledEquals(leftHead, rightHead, Cfg_ConnBlock.EqualityComparerSimple);                   
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Example: endpoint ids 3, 5, 3 reduce to distinct 3 and 5, giving 0 ^ 3 ^ 5 = 6.
        /// </summary>
        protected override int GetHashCodeSimple()
        {
            // Taken from the endpoint ids alone, because EqualsSimple matches the endpoints as a set
            // and devices equal by id.
            return EndPoints.Select(x => x.Id).Distinct().Aggregate(0, (hash, id) => hash ^ id);
        }
    }
}

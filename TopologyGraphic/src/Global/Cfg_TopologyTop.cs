/*
 * Defines the top-level topology, which gets a TopologyManager_Top bound to itself and treats
 * every other top-level topology as equal. It also defines TopologyComparer, which works out the
 * difference between an old and a new set of blocks and connections. The comparer does all its
 * work in the constructor: blocks are resolved first because the connection step needs the list of
 * removed blocks, and the four results are then read through properties.
 */
using ShareIxneren.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace TopologyGraphic.Global
{
	public class Cfg_TopologyTop : Cfg_Topology
	{
		public Cfg_TopologyTop() : base()
		{
			TopologyManager = new TopologyManager_Top(this);
		}

		public override bool EqualsSimple(object obj)
		{
			if (obj is Cfg_TopologyTop)
			{
				return true;
			}
			return false;
		}

		protected override int GetHashCodeSimple()
		{
			// Equal for every top-level topology, as EqualsSimple is.
			return 0;
		}

		public override string ToString()
		{
			return "TOP";
		}
	}

	internal class TopologyComparer
	{
		IEnumerable<Cfg_Block> _oldBlocks;
		IEnumerable<Cfg_Block> _newBlocks;

		IEnumerable<Cfg_ConnBlock> _oldConnection;
		IEnumerable<Cfg_ConnBlock> _newConnection;

		/// <summary>
		/// These are the result lists, filled once by Resolve; the properties return these same
		/// lists.
		/// </summary>
		List<Cfg_Block> _blocksForAdding = new List<Cfg_Block>();
		List<Cfg_Block> _blocksForRemoving = new List<Cfg_Block>();

		List<Cfg_ConnBlock> _connectionsForAdding = new List<Cfg_ConnBlock>();

		List<Cfg_ConnBlock> _connectionsForRemoving = new List<Cfg_ConnBlock>();

		/// <summary>
		/// Any null input raises ArgumentNullException; otherwise all results are computed before
		/// the constructor returns.
		/// </summary>
		internal TopologyComparer(IEnumerable<Cfg_Block> oldBlocks, IEnumerable<Cfg_ConnBlock> oldConnection, IEnumerable<Cfg_Block> newBlocks, IEnumerable<Cfg_ConnBlock> newConnection)
		{
			if (oldBlocks == null || oldConnection == null || newBlocks == null || newConnection == null)
				throw new ArgumentNullException();
			_oldBlocks = oldBlocks;
			_newBlocks = newBlocks;
			_oldConnection = oldConnection;
			_newConnection = newConnection;
			Resolve();
		}

		/// <summary>
		/// Blocks are matched with the simple block comparer: an old block with no match in the new
		/// set is removed, and a new one with no match in the old set is added. Example: old {A, B}
		/// and new {A, C} give remove {B} and add {C}.
		/// </summary>
		void ResolveBlocks(IEnumerable<Cfg_Block> oldBlocks, IEnumerable<Cfg_Block> newBlocks)
		{
			_blocksForRemoving = oldBlocks.Except(newBlocks, Cfg_Block.EqualityComparerSimple).ToList();
			_blocksForAdding = newBlocks.Except(oldBlocks, Cfg_Block.EqualityComparerSimple).ToList();
		}

		void ResolveConnections(IEnumerable<Cfg_ConnBlock> oldConnection, IEnumerable<Cfg_ConnBlock> newConnection)
		{
			// A connection is removed if the new set has no match for it, or if either end is a
			// removed block (checked with the blocks' default equality); in the example, an old
			// A–B connection is removed. A new connection is added when no surviving old
			// connection matches it.
			IEnumerable<Cfg_ConnBlock> neededForRemovingBlocks = oldConnection.Where(x => _blocksForRemoving.Contains(x.BlockHead) || _blocksForRemoving.Contains(x.BlockTail));
			_connectionsForRemoving = oldConnection.Except(newConnection, Cfg_ConnBlock.EqualityComparerSimple).Union(neededForRemovingBlocks).ToList();
			_connectionsForAdding = newConnection.Except(oldConnection.Except(neededForRemovingBlocks), Cfg_ConnBlock.EqualityComparerSimple).ToList();
			// Each added connection, taken from the new input and changed in place, gets its ends
			// repointed to the single matching block among old-minus-removed plus added blocks. A
			// new A–C connection then references the old A instance and the new C; an end with no
			// match becomes null, and more than one match throws.
			foreach (Cfg_ConnBlock connection in _connectionsForAdding.ToArray())
			{
				//Enumerace je nutne zde vytvaret znovu, aby prvek, ktery nize nahradime jako nove - existoval jen jednou v pameti
				IEnumerable<Cfg_Block> correctNewBlocks = _oldBlocks.Except(BlocksForRemoving).Union(BlocksForAdding);
				connection.BlockHead = correctNewBlocks.SingleOrDefault(x => Cfg_Block.EqualityComparerSimple.Equals(x, connection.BlockHead));
				connection.BlockTail = correctNewBlocks.SingleOrDefault(x => Cfg_Block.EqualityComparerSimple.Equals(x, connection.BlockTail));
			}
		}

		void Resolve()
		{
			ResolveBlocks(_oldBlocks, _newBlocks);
			ResolveConnections(_oldConnection, _newConnection);
		}

		internal IEnumerable<Cfg_Block> BlocksForAdding
		{
			get
			{
				return _blocksForAdding;
			}
		}


		internal IEnumerable<Cfg_Block> BlocksForRemoving
		{
			get
			{
				return _blocksForRemoving;
			}
		}

		internal IEnumerable<Cfg_ConnBlock> ConnectionsForAdding
		{
			get
			{
				return _connectionsForAdding;
			}
		}

		internal IEnumerable<Cfg_ConnBlock> ConnectionsForRemoving
		{
			get
			{
				return _connectionsForRemoving;
			}
		}
	}
}

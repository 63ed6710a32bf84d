/*
 * A topology manager for temporary topologies that adds no removal or add rules of its own. Its
 * private helpers generate a topology block from a topology and add it to the top-level topology's
 * manager when no equal block, by the simple comparer, is there yet.
 */
using System;
using System.Linq;
using Syncfusion.Windows.Diagram;
using ShareIxneren.Interfaces;
using TopologyGraphic.Global;
using IXNEREN.Share;
using TopologyGraphic.ExtSyncfusion;

namespace TopologyGraphic.Global
{
    public class TopologyManager_Temp : TopologyManager
    {
        public TopologyManager_Temp(Cfg_Topology topology)
            : base(topology)
        {

        }



        private bool AddTopologyBlockToTop(Cfg_Topology topology)
        {
            Cfg_BlockTopology cfg_BlockTopology = Cfg_BlockTopology.Generate(topology);

            if (!TopContains(cfg_BlockTopology))
            {
                // The result is whatever the top manager's AddBlock returns; an existing equal
                // block gives false without calling it.
                return Model.Instance.TopTopology.TopologyManager.AddBlock(cfg_BlockTopology);
            }
            else
            {
                return false;
            }
        }

        private bool TopContains(Cfg_BlockTopology block)
        {
            return Model.Instance.TopTopology.TopologyManager.BlocksAll.OfType<Cfg_BlockTopology>().Contains(block, Cfg_Block.EqualityComparerSimple);
        }
    }
}

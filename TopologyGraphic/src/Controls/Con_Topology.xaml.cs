/*
 * Displays a middle-level topology as a diagram. The constructor sets compact spacing, then
 * LoadData gives the topology to a TopologyGraphic and builds a TopologyLayout that draws it into
 * the view. The control exposes three detail command events and handles F4 in the diagram's key
 * handler.
 */
using IXNEREN.Share;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Syncfusion.Windows.Tools;
using Syncfusion.Windows.Shared;
using IXNEREN.Translates;
using Syncfusion.Windows.Diagram;
using TopologyGraphic.Core.Topology;
using ShareIxneren;

namespace TopologyGraphic.Controls
{
    #region Con_Topology
    /// <summary>
    /// Interaction logic for Con_Topology.xaml
    /// </summary>
    public partial class Con_Topology : GraphicControl
    {
        #region Topology
        public Global.Cfg_TopologyMiddle Topology
        {
            // Direct cast, so it throws if the loaded topology is not a Cfg_TopologyMiddle.
            get => (Global.Cfg_TopologyMiddle)_topology.Topology;
        }
        #endregion  Topology
        #region event 
        public event TopologyDetailCmdHandler Load;
        public event TopologyDetailCmdHandler ShowSpeed;
        public event TopologyDetailCmdHandler ShowLineActivity;
        #endregion  event 
        #region constructors
        private Core.Topology.TopologyGraphic _topology = new Core.Topology.TopologyGraphic();
        #endregion
        #region constructors
        public Con_Topology(Global.Cfg_TopologyMiddle topology):base()
        {

            this.DataContext = this;
            InitializeComponent();
            IntializeModel();
            // Initialize the element collection.
            LoadData(topology);
        }

        #endregion
        #region methods
        protected override void LoadData(Global.Cfg_Topology topology)
        {
            _topology.Topology = topology;
            // Replaces any previous layout, and DiagramRefresh draws the graphic into View.
            _layout = new TopologyLayout(View, _topology);
            _layout.DiagramRefresh();
        }
        void IntializeModel()
        {
            // Set in the constructor before LoadData so the first layout uses them.
            Model.SpaceBetweenSubTrees = 80;
            Model.HorizontalSpacing = 40;
            Model.VerticalSpacing = 10;
        }
        #region Control events
        protected override void DiagramControl_KeyDown(object sender, KeyEventArgs e)
        {
            // F4 clears the topology graphic's Graph before the key reaches the base handler. The
            // base handler still runs for every key, F4 included.
            if (e.Key == Key.F4)
                _topology.Graph.Clear();
            base.DiagramControl_KeyDown(sender, e);
        }
#endregion
        #endregion
    }


    #endregion //Con_Topology
}

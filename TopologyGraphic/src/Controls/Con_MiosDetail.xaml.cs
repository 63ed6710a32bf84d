/*
 * Hosts a diagram of a device's slave topology. The constructor sets the diagram spacing before
 * calling LoadData. LoadData hands the topology to a MiosGraphic and builds a MiosLayout over the
 * view to draw it.
 */
using IXNEREN.Share;
using System.Windows;
using System.Windows.Controls;
using Syncfusion.Windows.Tools;
using Syncfusion.Windows.Shared;
using IXNEREN.Translates;
using Syncfusion.Windows.Diagram;
using TopologyGraphic.Core.Slaves;
using ShareIxneren;

namespace TopologyGraphic.Controls
{
#region Con_MiosDetail
    /// <summary>
    /// Interaction logic for Con_MiosDetail.xaml
    /// </summary>
    public partial class Con_MiosDetail : GraphicControl
    {
        public ShareIxneren.Interfaces.IDevice Device
        {
            // Valid only while the loaded topology is a Cfg_TopologySlaves. For any other type the
            // as-cast yields null, and reading Device throws.
            get => (_graphic.Topology as Global.Cfg_TopologySlaves).Device;
        }
        #region variables
        #region constructors
        private MiosGraphic _graphic = new MiosGraphic();
#endregion
        #endregion
        #region constructors
        public Con_MiosDetail(Global.Cfg_TopologySlaves topology):base()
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
            _graphic.Topology = topology;
            // Each load creates a new layout that replaces the previous one, and DiagramRefresh
            // draws the graphic into View.
            _layout = new MiosLayout(View, _graphic);
            _layout.DiagramRefresh();

        }
        private void IntializeModel()
        {
            // Wider spacing than the other topology controls. It is set before LoadData so the
            // first layout uses it.
            Model.SpaceBetweenSubTrees = 80;
            Model.HorizontalSpacing = 200;
            Model.VerticalSpacing = 100;
        }
        #endregion
    }
    #endregion //Con_MiosDetail
}

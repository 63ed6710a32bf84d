/*
 * Shows a temporary topology as a diagram and supplies menu entries for a custom tab. The
 * constructor sets compact spacing, then LoadData passes the topology to a TopologyGraphic and
 * builds a TopologyLayout over the view. MenuItems is created empty on first read, and callers can
 * fill it.
 */
using IXNEREN.Share;
using System.Collections.Generic;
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
#region Con_Temp
    /// <summary>
    /// Interaction logic for Con_Temp.xaml
    /// </summary>
    public partial class Con_Temp : GraphicControl, ITabControlCustomItem
    {
        public Global.Cfg_TopologyTemp Topology
        {
            // Direct cast, so it throws if the loaded topology is not a Cfg_TopologyTemp.
            get => (Global.Cfg_TopologyTemp)_topology.Topology;
        }
        /// <summary>
        /// Maps menu item text to click handlers. It is created on first access, so it is never
        /// null and stays the same dictionary afterwards.
        /// </summary>
        public Dictionary<string, RoutedEventHandler> MenuItems
        {
            get
            {
                if (_menuItems == null)
                    _menuItems = new Dictionary<string, RoutedEventHandler>();
                return _menuItems;
            }
        }
        #region variables
        private Dictionary<string, RoutedEventHandler> _menuItems;
        #region constructors
        private Core.Topology.TopologyGraphic _topology = new Core.Topology.TopologyGraphic();
        #endregion
        #endregion
        #region constructors
        public Con_Temp(Global.Cfg_TopologyTemp topology):base()
        {

            this.DataContext = this;
            InitializeComponent();
            IntializeModel();
            // Initialize the element collection.
            LoadData(topology);
        }
        #endregion
        #region methods
        private void IntializeModel()
        {
            // Same values as Con_Topology. They are set before LoadData so the first layout uses
            // them.
            Model.SpaceBetweenSubTrees = 80;
            Model.HorizontalSpacing = 40;
            Model.VerticalSpacing = 10;

        }
        protected override void LoadData(Global.Cfg_Topology topology)
        {
            _topology.Topology = topology;
            // Each call replaces the layout, and DiagramRefresh then draws into View.
            _layout = new Core.Topology.TopologyLayout(View, _topology);
            _layout.DiagramRefresh();

        }
        #endregion
    }
    #endregion //Con_Temp
}

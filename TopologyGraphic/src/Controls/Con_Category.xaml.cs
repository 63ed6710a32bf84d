/*
 * Shows a topology as a tree-shaped category diagram. The constructor binds the control to itself,
 * loads the XAML and sets the diagram model to a centred tree layout with 5 horizontal and 100
 * vertical spacing. LoadData then gives the topology to a CategoryGraphic, builds a CategoryLayout
 * over the view and that graphic, and redraws the diagram.
 */
using TopologyGraphic.Core.Category;

using Syncfusion.Windows.Diagram;

using TopologyGraphic.Core;
using TopologyGraphic.Global;

namespace TopologyGraphic.Controls
{
    /// <summary>
    /// Interaction logic for Con_Category.xaml
    /// </summary>
    public partial class Con_Category : GraphicControl
    {
        /// <summary>
        /// Category
        /// </summary>
        private readonly CategoryGraphic _category = new CategoryGraphic();

        public Con_Category(Cfg_TopologyTop topology)
        {
            DataContext = this;
            InitializeComponent();

            // The model settings are applied before LoadData builds the layout and calls
            // DiagramRefresh.
            IntializeModel();
            LoadData(topology);
        }

        private void IntializeModel()
        {
            // Settings
            Model.LayoutType = LayoutType.Tree;
            Model.LayoutVerticalAlignment = LayoutVerticalAlignment.Center;
            Model.HorizontalSpacing = 5;
            Model.VerticalSpacing = 100;
        }

        protected override void LoadData(Cfg_Topology topology)
        {
            _category.Topology = topology;

            // Inicializace layoutu
            _layout = new CategoryLayout(View, _category);
            // Vykresleni topologie
            _layout.DiagramRefresh();
        }
    }
}

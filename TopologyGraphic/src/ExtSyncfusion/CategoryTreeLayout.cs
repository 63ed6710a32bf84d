/*
 * Lays out a diagram as a radial tree whose rings come from the runtime type of each node's Tag,
 * matched against three type lists. RefreshLayout assigns levels, detaches edges that point inward
 * or join nodes on the same ring, and hangs the lowest populated level off a hidden center node.
 * If only one node is on that level, that node becomes the root instead. It then runs the base
 * radial layout and InsertLoops puts the detached edges back and drops the hidden ones.
 * _removedEdges and _centerEdges carry that state between the steps, so InsertLoops must follow
 * every layout run. If the view or page is not ready yet, the base layout and InsertLoops wait for
 * the Loaded or Initialized handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Syncfusion.Windows.Diagram;
using System.Windows.Media.Effects;

using System.Windows;
using TopologyGraphic.ExtSyncfusion.Connectors;

namespace TopologyGraphic.ExtSyncfusion
{
    class CategoryTreeLayout : RadialTreeLayout
    {
        #region Fields

        private DiagramModel _model;
        private DiagramView _view;
        /// <summary>
        /// Created once by CreateCenterNode and reused on later runs; it is added to or removed
        /// from the model's nodes by ConnectToCenter.
        /// </summary>
        private Node _virtualCenterNode;
        /// <summary>
        /// Types here give level 1, Level_B level 2 and Level_C level 3. GetLevel checks the lists
        /// in that order, so a type listed twice takes the lower level.
        /// </summary>
        private List<Type> level_A = new List<Type>();
        private List<Type> level_B = new List<Type>();
        private List<Type> level_C = new List<Type>();
        /// <summary>
        /// Filled by GetLevel with Add; cleared by AssignNodeLevel before each run.
        /// </summary>
        private Dictionary<IShape, int> _nodeLevels = new Dictionary<IShape, int>();
        /// <summary>
        /// Edges taken out before layout and put back by InsertLoops, which then clears it.
        /// </summary>
        private List<ConnectorBase> _removedEdges = new List<ConnectorBase>();
        /// <summary>
        /// Hidden edges to the virtual center, added for one layout run and taken out by InsertLoops.
        /// </summary>
        private List<ConnectorBase> _centerEdges = new List<ConnectorBase>();

        #endregion Fields

        #region Constructor

        public CategoryTreeLayout(DiagramModel model, DiagramView view)
            : base(model, view)
        {
            _model = model;
            _view = view;
        }
        #endregion Constructor

        #region Properties

        /// <summary>
        /// Returns the live list, so callers fill it with Add before calling RefreshLayout.
        /// </summary>
        public List<Type> Level_A
        {
            get { return level_A; }
        }
        public List<Type> Level_B
        {
            get { return level_B; }
        }
        public List<Type> Level_C
        {
            get { return level_C; }
        }

        #endregion Properties

        public void RefreshLayout()
        {
            // BeginInit and EndInit bracket the whole run, including the temporary edge changes,
            // so the view sees only the final state.
            View.BeginInit();
            AssignNodeLevel();
            RemoveLoops();
            ConnectToCenter();
            if (CheckInitializing())
            {
                try
                {
                    // Any exception from the base layout is swallowed. Execution still reaches
                    // InsertLoops, so detached edges are restored and hidden edges removed even
                    // when layout fails.
                    base.RefreshLayout();
                }
                catch (Exception)
                {
                }
                InsertLoops();
            }
            View.EndInit();
        }

        /// <summary>
        /// Returns true only when the page is loaded and the view is initialized. For each
        /// condition that fails it subscribes a one-shot handler, and both handlers may be
        /// subscribed at once.
        /// </summary>
        private bool CheckInitializing()
        {
            bool _returnValue = true;
            if (!View.Page.IsLoaded)
            {
                View.Page.Loaded += new RoutedEventHandler(View_Loaded);
                _returnValue = false;
            }
            if (!View.IsInitialized)
            {
                View.Initialized += new EventHandler(View_Initialized);
                _returnValue = false;
            }
            return _returnValue;
        }

        void View_Initialized(object sender, EventArgs e)
        {
            // Each handler lays out only if the other readiness condition also holds. It
            // unsubscribes itself either way.
            if (View.IsLoaded)
            {
                base.RefreshLayout();
                InsertLoops();
            }
            View.Initialized -= View_Initialized;
        }

        void View_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            if (View.Page.IsInitialized)
            {
                base.RefreshLayout();
                InsertLoops();
            }
            View.Page.Loaded -= View_Loaded;
        }

        /// <summary>
        /// The center node is collapsed and on level 0, so it guides the layout without being
        /// drawn.
        /// </summary>
        private void CreateCenterNode()
        {
            //creating invisible node at the center
            if (_virtualCenterNode == null)
            {
                _virtualCenterNode = new Node();
                _virtualCenterNode.Visibility = Visibility.Collapsed;
                _virtualCenterNode.Level = 0;

            }
        }

        private void AssignNodeLevel()
        {
            if (_model == null) return;
            // GetLevel records nodes with Dictionary.Add, which throws on a duplicate key, so the
            // map must be emptied before nodes are scanned again.
            _nodeLevels.Clear();
            foreach (Node node in _model.Nodes)
            {
                int level = GetLevel(node);
                // Only levels 1 to 3 come from GetLevel. Any other result, meaning no type match
                // or a null Tag, puts the node on level 0, the same level as the virtual center.
                if (level >= 1 && level <= 3)
                {
                    node.Level = level;
                }
                else
                {
                    node.Level = 0;
                }
            }
        }

        //This function is to disable level 3 devices from unwanted movement during Activeconnector drag
        //Since there are no connection between Level2 and Level3, it cannot be removed by removeloop() function
        private void FakeConn()
        {
            // Joins the first two level-2 nodes in _nodeLevels with a new connector, so it needs
            // at least two of them. It then reverses the connector from the first level-3 node's
            // first parent to that node.
            LineConnector con = new LineConnector();
            List<Node> csl2 = new List<Node>();
            foreach (KeyValuePair<IShape, int> items in _nodeLevels.Where(x => x.Value.Equals(2)))
            {
                csl2.Add((Node)items.Key);
            }
            con.HeadNode = csl2[0];
            con.TailNode = csl2[1];
            _model.Connections.Add(con);

            var node = _nodeLevels.First(x => x.Value.Equals(3)).Key;
            var parent = node.Parents[0];
            ConnectorBase currentCon = null;
            foreach (ConnectorBase i in _model.Connections)
            {
                if (i.HeadNode.Equals(parent) && i.TailNode.Equals(node))
                {
                    currentCon = i;
                }
            }
            // The connector is taken out of the collection before head and tail are swapped and
            // added back afterwards.
            _model.Connections.Remove(currentCon);
            IShape headnode = currentCon.HeadNode;
            currentCon.HeadNode = currentCon.TailNode;
            currentCon.TailNode = headnode;
            _model.Connections.Add(currentCon);
        }

        private void RemoveLoops()
        {

            // Three cases add lines to _removedEdges: an edge to a parent on a higher level, an
            // edge to a parent on the same level, and an edge to every inner neighbor after the
            // first. For an IxnerenLineConnector its component lines are stored rather than the
            // connector itself.
            foreach (Node item in _model.Nodes.OfType<Node>())
            {
                foreach (Node node in item.Parents.OfType<Node>())
                {
                    // A parent with a higher level than its child sits farther out, so the edge
                    // between them would run against the tree. Only its primary and transparent
                    // lines are detached here.
                    if (node.Level > item.Level)
                    {
                        foreach (ConnectorBase connectorBase in item.Edges.OfType<IxnerenLineConnector>())
                        {
                            if ((connectorBase.HeadNode.Equals(node) && connectorBase.TailNode.Equals(item)) || (connectorBase.HeadNode.Equals(item) && connectorBase.TailNode.Equals(node)))
                            {
                                _removedEdges.Add((connectorBase as IxnerenLineConnector).PrimaryLine);
                                _removedEdges.Add((connectorBase as IxnerenLineConnector).TransparentLine);
                            }
                        }
                    }
                    #region Ignore Level switches
                    if (node.Level == item.Level)
                    {
                        foreach (ConnectorBase connectorBase in item.Edges)
                        {
                            if ((connectorBase.HeadNode.Equals(node) && connectorBase.TailNode.Equals(item)) || (connectorBase.HeadNode.Equals(item) && connectorBase.TailNode.Equals(node)))
                            {
                                if (connectorBase is IxnerenLineConnector)
                                {
                                    _removedEdges.Add((connectorBase as IxnerenLineConnector).PrimaryLine);
                                    _removedEdges.Add((connectorBase as IxnerenLineConnector).SecondaryLine);
                                    _removedEdges.Add((connectorBase as IxnerenLineConnector).TransparentLine);
                                }
                                else
                                {
                                    _removedEdges.Add(connectorBase);
                                }
                            }
                        }
                    }
                    #endregion Ignore Level switches
                }

                // The first neighbor on a lower level is kept as the node's link inward. Every
                // later lower-level neighbor loses all three lines. Example: a level-3 node with
                // level-2 neighbors A then B keeps A and detaches B, so the result depends on the
                // Neighbors order.
                bool parentFound = false;
                foreach (Node node in item.Neighbors)
                {

                    #region remove edges other than primary line
                    //sometimes node is added to neigher, inorder to hide them remove the line
                    if (item.Level > node.Level && parentFound)
                    {
                        foreach (ConnectorBase connectorBase in item.Edges.OfType<IxnerenLineConnector>())
                        {
                            if ((connectorBase.HeadNode.Equals(node) && connectorBase.TailNode.Equals(item)) || (connectorBase.HeadNode.Equals(item) && connectorBase.TailNode.Equals(node)))
                            {
                                _removedEdges.Add((connectorBase as IxnerenLineConnector).PrimaryLine);
                                _removedEdges.Add((connectorBase as IxnerenLineConnector).SecondaryLine);
                                _removedEdges.Add((connectorBase as IxnerenLineConnector).TransparentLine);
                            }
                        }
                        continue;
                    }
                    else if (item.Level > node.Level)
                    {
                        parentFound = true;
                    }
                    #endregion
                }
            }
            // The connections are removed only after the whole scan has finished.
            foreach (ConnectorBase connectorBase in _removedEdges)
            {
                _model.Connections.Remove(connectorBase);
            }
        }

        /// <summary>
        /// Both lists are cleared here, so the next RefreshLayout starts with no leftover edges.
        /// </summary>
        private void InsertLoops()
        {
            foreach (ConnectorBase connectorBase in _removedEdges)
            {
                _model.Connections.Add(connectorBase);
            }
            _removedEdges.Clear();
            foreach (ConnectorBase connectorBase in _centerEdges)
            {
                _model.Connections.Remove(connectorBase);
            }
            _centerEdges.Clear();
        }

        private void ConnectToCenter()
        {
            // Stops at the lowest level, from 1 to 3, that has any nodes. If no node has a level,
            // LayoutRoot and the connections are left unchanged.
            for (int i = 1; i <= 3; i++)
            {
                var selectedNodes = _nodeLevels.Where(x => x.Value.Equals(i));
                if (selectedNodes.Count() > 0)
                {
                    // With a single node on the lowest level, that node is the root and no hidden
                    // edges are added. The method returns, so higher levels are not examined.
                    if (selectedNodes.Count() == 1)
                    {
                        // if there is root node and center node, delete the center node
                        _model.Nodes.Remove(_virtualCenterNode);
                        _model.LayoutRoot = selectedNodes.First().Key;
                        return;
                    }
                    CreateCenterNode();
                    //add the virtual center to the collection
                    if (!_model.Nodes.Contains(_virtualCenterNode))
                    {
                        _model.Nodes.Add(_virtualCenterNode);
                    }

                    // Assing virtual node
                    if (_model.LayoutRoot == null || !_model.LayoutRoot.Equals(_virtualCenterNode))
                    {
                        _model.LayoutRoot = _virtualCenterNode;
                    }

                    // Example: no level-1 nodes and three level-2 nodes give the center three
                    // collapsed connectors, one to each. Each connector is also recorded in
                    // _centerEdges so InsertLoops can remove it.
                    foreach (KeyValuePair<IShape, int> childs in selectedNodes)
                    {
                        var child = childs.Key;
                        // Hidden connectors link the virtual center to each node on this level
                        // for the layout run only.
                        LineConnector con = new LineConnector();
                        con.HeadNode = _virtualCenterNode;
                        con.TailNode = child;
                        con.Visibility = Visibility.Collapsed;
                        _model.Connections.Add(con);
                        _centerEdges.Add(con);
                    }
                    // Only the lowest populated level is tied to the center; outer levels rely on
                    // their own edges.
                    break;
                }

            }
        }

        /// <summary>
        /// Matching uses the exact runtime type of Tag, so a subclass of a listed type does not
        /// match. A node with a null Tag returns 0 and is not recorded in _nodeLevels.
        /// </summary>
        int GetLevel(Node node)
        {
            foreach (Type type in Level_A)
            {
                if (node.Tag != null && node.Tag.GetType().Equals(type))
                {
                    _nodeLevels.Add(node, 1);
                    return 1;
                }
            }
            foreach (Type type in Level_B)
            {
                if (node.Tag != null && node.Tag.GetType().Equals(type))
                {
                    _nodeLevels.Add(node, 2);
                    return 2;
                }
            }
            foreach (Type type in Level_C)
            {
                if (node.Tag != null && node.Tag.GetType().Equals(type))
                {
                    _nodeLevels.Add(node, 3);
                    return 3;
                }
            }
            return 0;
        }

    }
}

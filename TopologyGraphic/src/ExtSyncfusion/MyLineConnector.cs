/*
 * Line connector that carries port names, a set of paired lines, a link to a primary line, and a
 * saved label orientation for when no label template is set. Two static handlers watch connector
 * drags: the start handler records the end node, and the end handler puts it back if the drag ends
 * on no node. The recorded node is shared by all connectors, so only one drag is tracked at a
 * time.
 */
using Serilog;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using Syncfusion.Windows.Diagram;

namespace TopologyGraphic.ExtSyncfusion
{
    public class MyLineConnector : LineConnector
    {
        #region Fields

        /// <summary>
        /// Set by View_ConnectorDragStart and reset by View_ConnectorDragEnd.
        /// </summary>
        static Node oldNode;

        /// <summary>
        /// The label changed event
        /// </summary>
        public static readonly RoutedEvent LabelChangedEvent = EventManager.RegisterRoutedEvent(
                                                                    "LabelChanged",
                                                                    RoutingStrategy.Bubble,
                                                                    typeof(RoutedEventHandler),
                                                                    typeof(MyLineConnector));
        #endregion Fields

        #region Constructor

        private MyLineConnector _primaryLine;
        /// <summary>
        /// Holds the label orientation while LabelTemplate is null; it has a value only in that
        /// state.
        /// </summary>
        private LabelOrientation? _labelTemplateOrientation_backup;

        /// <summary>
        /// Initializes a new instance of the <see cref="MyLineConnector"/> class.
        /// </summary>
        public MyLineConnector()
        {
            // Ports start as empty strings, which the comparers treat like null. Only this
            // constructor sets PairLines and the black label foreground; the other two leave
            // PairLines null.
            ThisPort = OpositePort = "";
            this.LabelForeground = Brushes.Black;
            PairLines = new HashSet<MyLineConnector>();
        }

        public MyLineConnector(DiagramView view) : base(view)
        {
            ThisPort = OpositePort = "";
        }

        public MyLineConnector(Node source, Node sink, DiagramView view)
           : base(source, sink, view)
        {
            ThisPort = OpositePort = "";
        }
        #endregion Constructor

        #region Properties

        public ICollection<MyLineConnector> PairLines { get; set; }

        /// <summary>
        /// Always the head end, so "this" side means HeadNode.
        /// </summary>
        public IShape ThisNode
        {
            get
            {
                return this.HeadNode;
            }
        }


        public IShape OpositeNode
        {
            get
            {
                // ThisNode returns HeadNode, so this test holds. The getter therefore yields
                // TailNode and the setter writes TailNode.
                if (this.HeadNode == this.ThisNode)
                {
                    return TailNode;
                }
                else
                {
                    return HeadNode;
                }
            }

            set
            {
                if (this.HeadNode == this.ThisNode)
                {
                    TailNode = value;
                }
                else
                {
                    HeadNode = value;
                }
            }
        }

        public bool IsPrimary { get; set; }

        public MyLineConnector PrimaryLine
        {
            get
            {

                return _primaryLine;
            }
            set
            {
                _primaryLine = value;
            }
        }

        /// <summary>
        /// While no template is set, reads and writes go to the saved value instead of the base
        /// property. A read with nothing saved falls back to the base value.
        /// </summary>
        public LabelOrientation LabelTemplateOrientation
        {
            get
            {
                if (LabelTemplate != null)
                    return base.LabelTemplateOrientation;
                else
                {
                    if (_labelTemplateOrientation_backup.HasValue)
                    {
                        return _labelTemplateOrientation_backup.Value;
                    }
                    else
                        return base.LabelTemplateOrientation;
                }
            }
            set
            {
                if (LabelTemplate != null)
                {
                    base.LabelTemplateOrientation = value;
                }
                else
                {
                    _labelTemplateOrientation_backup = value;
                }
            }
        }

        public new DataTemplate LabelTemplate
        {
            get
            {
                return base.LabelTemplate;
            }
            // Clearing the template saves the current orientation and sets the base to None.
            // Setting one restores the saved orientation before the template is assigned. Example:
            // orientation Top, template set to null gives a saved Top and a base of None. A later
            // template sets the base back to Top and clears the saved value.
            set
            {
                if (value != null)
                {
                    if (_labelTemplateOrientation_backup.HasValue)
                    {
                        base.LabelTemplateOrientation = _labelTemplateOrientation_backup.Value;
                        _labelTemplateOrientation_backup = null;
                    }
                }
                else
                {
                    _labelTemplateOrientation_backup = base.LabelTemplateOrientation;
                    base.LabelTemplateOrientation = LabelOrientation.None;
                }
                base.LabelTemplate = value;
            }
        }

        public String ThisPort { get; set; }
        public String OpositePort { get; set; }

        #endregion Properties

        static public void View_ConnectorDragEnd(object sender, ConnDragEndRoutedEventArgs evtArgs)
        {
            if (oldNode != null)
            {
                // A drag that ends on no node leaves one end null. That end, head if null,
                // otherwise tail, is reattached to the node recorded at drag start.
                if (evtArgs.HitNodeEnd == null)
                {
                    evtArgs.Connector.UpdateConnectorPathGeometry();
                    if (evtArgs.Connector.HeadNode == null)
                        evtArgs.Connector.HeadNode = oldNode;
                    else
                        evtArgs.Connector.TailNode = oldNode;
                }
                // Resetting the recorded node means a drag end without a matching start does
                // nothing.
                oldNode = null;
            }
        }

        static public void View_ConnectorDragStart(object sender, ConnDragRoutedEventArgs evtArgs)
        {
            // Records the node at the end being dragged, so the drag end handler can restore it.
            oldNode = evtArgs.MovableNodeEnd;
        }
    }

}

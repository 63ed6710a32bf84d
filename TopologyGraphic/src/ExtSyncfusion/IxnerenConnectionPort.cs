/*
 * Extends the Syncfusion diagram connection port with a reference point in diagram coordinates,
 * derived from this port's position among the node's ports of the same type. The point relative to
 * the node is computed lazily on first read and recomputed when the node's size changes. The node
 * offset is added on every read.
 */
using System;
using System.Linq;
using System.Windows;
using Syncfusion.Windows.Diagram;

namespace TopologyGraphic.ExtSyncfusion
{
    public class IxnerenConnectionPort : ConnectionPort
    {
        /// <summary>
        /// Cached point relative to the node's top-left corner; (0,0) is treated as not yet
        /// computed.
        /// </summary>
        private Point _positionReferencePoint;

        #region ctor

        public IxnerenConnectionPort()
        {
        }

        /// <summary>
        /// Only the constructors that take a node subscribe to size changes, so ports built without
        /// one refresh only through the lazy check in the getter.
        /// </summary>
        public IxnerenConnectionPort(Node node)
            : base(node)
        {
            node.SizeChanged += node_SizeChanged;
        }

        public IxnerenConnectionPort(Node node, Point position)
            : base(node, position)
        {
            node.SizeChanged += node_SizeChanged;
        }

        #endregion

        private void node_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            _positionReferencePoint = CalcPositionReferencePoint();
        }

        public Point PositionReferencePoint
        {
            get
            {
                // A computed result of (0,0), including the exception fallback, looks the same as
                // unset, so it is recomputed on each read.
                if (_positionReferencePoint == default(Point))
                    _positionReferencePoint = CalcPositionReferencePoint();

                return new Point(Node.OffsetX + _positionReferencePoint.X, Node.OffsetY + _positionReferencePoint.Y);
            }
        }

        protected Point CalcPositionReferencePoint()
        {
            try
            {
                var ports = Node.Ports.OfType<IxnerenConnectionPort>();

                // A lone port sits at the node's centre, e.g. a 40x20 node gives (20,10).
                if (ports.Count() == 1)
                    return new Point(Node.ActualWidth / 2d, Node.ActualHeight/2d);

                // The index i is 1-based: the first port is near the top-left corner and the
                // second near the bottom-right.
                for (int i = 1; i <= ports.Count(); i++)
                {
                    if (ports.ElementAt(i - 1).Equals(this))
                    {
                        switch (i)
                        {
                            case 1:
                                return new Point(2, 2);
                            case 2:
                                return new Point(Node.ActualWidth - 2, Node.ActualHeight - 2);
                            // The divisor is (i-2)*(count-1); with 4 ports the third gets (W/3,
                            // H/3) and the fourth (W/6, H/6).
                            default:
                                return new Point(Node.ActualWidth / ((i-2)*(ports.Count() - 1)),
                                    Node.ActualHeight / ((i-2)*(ports.Count() - 1)));
                        }
                    }
                }

				return new Point();
            }
            catch (Exception)
            {
                return new Point();
            }
        }
    }
}

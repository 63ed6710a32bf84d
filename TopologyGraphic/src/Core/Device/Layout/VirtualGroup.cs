/*
 * Lays out the child nodes of a set of parent nodes inside a rectangular band of a Syncfusion
 * diagram, keeping each child horizontally close to its parent. VirtualGroup collects the children
 * from its parents and adds them to the model. It then deals them round-robin into rows stacked
 * from one edge of the band, packs each row from the left, and shifts nodes right toward their
 * parents. A last pass pulls nodes that sit right of their parent back left, dragging blocking
 * neighbors along through the nested MovedShape and MovedShapeCollection. VirtualGroupCollection
 * finds neighboring groups along X and refreshes every group.
 */
using Syncfusion.Windows.Diagram;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using TopologyGraphic.Global;

namespace TopologyGraphic.Core.Device.Layout
{
    public class VirtualGroup
    {
        /// <summary>
        /// Backing store for X, Y, Width and Height. Rect is a struct, and because this is a field
        /// rather than a property, those setters change it in place; Rect rejects a negative Width
        /// or Height with an exception.
        /// </summary>
        private Rect Rectangle;
        DiagramModel diagramModel;
        DiagramView diagramView;
        /// <summary>
        /// Горизонтальный интервал между листьями
        /// </summary>
        public double HorizontalSpace { get; set; }
        /// <summary>
        /// Вертикальный интервал между листьями
        /// </summary>
        public double VerticalSpace { get; set; }
        /// <summary>
        /// Sets the direction in which rows stack; only Top and Bottom move nodes vertically, and
        /// any other value leaves OffsetY untouched.
        /// </summary>
        private AlignmentY _groupAlign;
        /// <summary>
        /// Filled from outside through AddRangeParent; the group's children are read from these
        /// nodes on every Refresh.
        /// </summary>
        private List<Node> Parents = new List<Node>();
        /// <summary>
        /// Built up by InsertChildren across Refresh calls with no duplicates; nothing in this
        /// class removes entries, so a node stays here once added.
        /// </summary>
        private List<Node> Childrens = new List<Node>();
        /// <summary>
        /// The rectangle starts at zero position and size, so X, Y, Width and Height must be set
        /// before Refresh for the row count and placement to mean anything.
        /// </summary>
        public VirtualGroup(DiagramModel diagramModel, DiagramView diagramView, AlignmentY align)
        {
            this.diagramModel = diagramModel;
            this.diagramView = diagramView;
            _groupAlign = align;
            HorizontalSpace = 10;
            VerticalSpace = 10;
        }


        /// <summary>
        /// Orders children by the X of their parents' centers, so siblings of a left parent come
        /// first; equal X gives 0, and List.Sort keeps no particular order for such ties.
        /// </summary>
        private static int CompareByXParentPosition(Node x, Node y)
        {
            System.Drawing.Point parentLX = GraphicElement.GetCenterPoint(x.ParentNode);
            System.Drawing.Point parentLY = GraphicElement.GetCenterPoint(y.ParentNode);
            if (parentLX.X > parentLY.X) return 1;
            else if (parentLX.X == parentLY.X) return 0;
            else return -1;
        }
        private void AddChild(Node child)
        {
            Childrens.Add(child);
        }
        public void AddRangeParent(IEnumerable<Node> enumerableParent)
        {
            Parents.AddRange(enumerableParent);
        }
        /// <summary>
        /// Order matters: children must be in the model and measured before Alignment reads
        /// ActualWidth, AlignmentRight corrects what Alignment placed, and the page is invalidated
        /// last so the new offsets are drawn.
        /// </summary>
        public void Refresh()
        {
            InsertChildren();
            Alignment();
            AlignmentRight();
            RefreshChildrens();
        }
        private void RefreshChildrens()
        {
            diagramView.Page.InvalidateArrange();
            diagramView.Page.InvalidateMeasure();
        }
        private void InsertChildren()
        {

            // Any exception while reading one parent's children skips only that parent.
            try
            {
                foreach (Node leaf in Parents.OfType<Node>())
                {
                    try
                    {
                        foreach (Node child in leaf.Children.OfType<Node>())
                        {
                            if (!Childrens.Contains(child)) Childrens.Add(child);
                        }
                    }
                    catch (System.ArgumentNullException)
                    {
                        continue;
                    }
                    catch (Exception)
                    {

                        continue;
                    }
                }
            }
            catch (System.ArgumentNullException)
            {
                return;
            }
            catch (Exception)
            {
            }
            // Adding a node to the model and forcing a layout pass gives it current ActualWidth
            // and ActualHeight for the alignment steps that follow.
            foreach (Node children in Childrens)
            {
                if (!diagramModel.Nodes.Contains(children))
                {
                    diagramModel.Nodes.Add(children);
                    children.InvalidateMeasure();
                    children.UpdateLayout();
                }
            }
        }

        private void Alignment()
        {
            int rows;
            double width = 0;
            foreach (Node leaf in Childrens)
            {
                width += leaf.ActualWidth + HorizontalSpace;
            }
            width -= HorizontalSpace;
            // The row count is the total width divided by the band width, plus one. Example: three
            // nodes 40 wide with spacing 10 give 140, and with Width 100 that is 1 + floor(1.4) =
            // 2 rows. Convert.ToInt16 throws when the quotient is outside its range, for example
            // when Width is 0.
            rows = 1 + Convert.ToInt16(Math.Floor(width / Width));
            // With no children, rows ends at 0 here, and nothing below is placed.
            if (rows > Childrens.Count)
                rows = Childrens.Count;
            Childrens.Sort(CompareByXParentPosition);
            List<Node>[] listAlign;
            double[] maxHeights;
            double MinMax = 0;
            switch (_groupAlign)
            {
                case AlignmentY.Top:
                    // For Top the first row's bottom edge sits on Y + Height. MinMax then tracks
                    // the smallest top of a placed node relative to Y, so each later row ends
                    // HorizontalSpace above it. Example: Height 100, space 10, node height 30
                    // gives OffsetY = Y + 70; the next row then ends at Y + 60.
                    MinMax = Height + HorizontalSpace;
                    break;
                case AlignmentY.Bottom:
                    // For Bottom the first row's top sits on Y. MinMax tracks the lowest bottom
                    // edge relative to Y, so each later row starts HorizontalSpace below it.
                    MinMax = -HorizontalSpace;
                    break;
                default:
                    break;
            }
            {
                listAlign = new List<Node>[rows];
                maxHeights = new double[rows];
                for (int i = 0; i < rows; i++)
                {
                    listAlign[i] = new List<Node>();
                    switch (_groupAlign)
                    {
                        case AlignmentY.Top:
                            maxHeights[i] = MinMax - HorizontalSpace;
                            break;
                        case AlignmentY.Bottom:
                            maxHeights[i] = MinMax + HorizontalSpace;
                            break;
                    }
                    for (int j = 0; j < Childrens.Count; j++)
                    {
                        // Child j goes to row j mod rows, so after the sort each row takes every
                        // rows-th child in parent order.
                        if (j % rows == i)
                        {
                            listAlign[i].Add(Childrens[j]);
                            switch (_groupAlign)
                            {
                                case AlignmentY.Top:
                                    Childrens[j].OffsetY = Y + maxHeights[i] - Childrens[j].ActualHeight;
                                    if (Childrens[j].OffsetY - Y < MinMax)
                                        MinMax = Childrens[j].OffsetY - Y;
                                    break;
                                case AlignmentY.Bottom:
                                    Childrens[j].OffsetY = Y + maxHeights[i];
                                    if (Childrens[j].OffsetY + Childrens[j].ActualHeight - Y > MinMax)
                                        MinMax = Childrens[j].OffsetY + Childrens[j].ActualHeight - Y;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }


                foreach (List<Node> NodePerRow in listAlign)
                {
                    // Packs the row from X with VerticalSpace between nodes; afterwards Offset is
                    // the row's right edge measured from X.
                    double Offset = -VerticalSpace;
                    for (int i = 0; i < NodePerRow.Count; i++)
                    {
                        NodePerRow[i].OffsetX = X + Offset + VerticalSpace;
                        Offset = NodePerRow[i].OffsetX + NodePerRow[i].ActualWidth - X;
                    }
                    // Rows wider than the band keep their packed positions; only rows that fit are
                    // shifted toward parents.
                    if (Offset <= Width)
                    {
                        for (int i = 0; i < NodePerRow.Count; i++)
                        {
                            // Positive means the parent's center is right of this node. This node
                            // and every node after it move right by that amount, capped by the
                            // free space between the last node and X + Width and never negative.
                            // Example: X 0, Width 200, last right edge 90 and misalignment 30
                            // shift the rest of the row by 30.
                            double Misalignment = GraphicElement.GetCenterPoint(NodePerRow[i].ParentNode).X - GraphicElement.GetCenterPoint(NodePerRow[i]).X;
                            if (Misalignment > 0)
                            {
                                Node last = NodePerRow[NodePerRow.Count - 1];
                                double distance = X + Width - (last.OffsetX + last.ActualWidth);
                                if (distance < Misalignment)
                                {
                                    Misalignment = distance > 0 ? distance : 0;
                                }
                                for (int j = i; j < NodePerRow.Count; j++)
                                {
                                    NodePerRow[j].OffsetX += Misalignment;
                                }

                            }
                        }
                    }
                }
            }
        }
        private void AlignmentRight()
        {
            MovedShapeCollection movedShapes = new MovedShapeCollection();
            List<Node> sortList = Childrens.ToList();
            // Works from the child of the rightmost parent leftward, so nodes pushed left make
            // room before their left neighbors are handled.
            sortList.Sort(CompareByXParentPosition);
            sortList.Reverse();
            foreach (Node children in sortList)
            {
                MovedShape movedShape = new MovedShape(children);
                if (movedShape.Misalignment > 0)
                {
                    movedShapes.Add(movedShape);
                    double misalignmentMin, misalignmentMax, Misalignment;
                    IShape nearestNode;
                    do
                    {
                        misalignmentMin = movedShapes.GetMisalignmentMin();
                        misalignmentMax = movedShapes.GetMisalignmentMax();

                        // Equals minus the mean of the largest and smallest misalignment in the
                        // moved set. One node 30 right of its parent gives -30; with a dragged
                        // neighbor at -10 it gives -10, balancing the two.
                        Misalignment = ((misalignmentMax - misalignmentMin) / 2) - misalignmentMax;
                        nearestNode = GetNearestLeft(movedShapes.Last().Shape, out double distance);

                        if (Misalignment < 0)
                        {
                            if (nearestNode == null)
                            {
                                // With no blocking node the limit is the group's left edge itself,
                                // so this cancels the gap added below.
                                distance -= VerticalSpace;
                            }
                            if (Math.Abs(distance) > VerticalSpace)
                            {

                                double DistanceWithSpace = distance + VerticalSpace;
                                // Both values are negative; if the free room reaches as far as the
                                // needed shift, the whole set moves and the search ends.
                                if (DistanceWithSpace <= Misalignment)
                                {
                                    movedShapes.MoveX(Misalignment);
                                    break;
                                }
                                else
                                {
                                    // Otherwise the set moves only as far as the room allows and
                                    // the blocking node joins it, so the next pass moves them
                                    // together.
                                    Misalignment = DistanceWithSpace;
                                    movedShapes.MoveX(Misalignment);
                                    if (nearestNode != null)
                                        movedShapes.Add(new MovedShape(nearestNode));
                                }
                            }
                            else
                            {
                                // The gap is already at the minimum spacing, so nothing moves; the
                                // blocking node joins the set instead.
                                if (nearestNode != null)
                                    movedShapes.Add(new MovedShape(nearestNode));
                            }
                        }
                        else
                            break;
                    } while (nearestNode != null);
                    movedShapes.Clear();
                }
            }
        }
        private void TryMoveLeft(List<MovedShape> shapeCollection, List<Node> childrensCollection)
        {
            
        }
        
        public IShape GetNearestLeft(IShape root, out double distance)
        {
            // Starts at the distance to the group's left edge, so a node is chosen only if its
            // right edge lies between that edge and root. It must also overlap root vertically.
            // The returned distance is negative or zero, and null means nothing is in the way.
            distance = X - root.OffsetX;
            IShape nearestChild = null;
            foreach (IShape shape in Childrens.ToList())
            {
                double distanceToShape = (shape.OffsetX + shape.ActualWidth) - root.OffsetX;
                if (distanceToShape > distance && distanceToShape < 0 &&
                    (shape.OffsetY < (root.OffsetY + root.ActualHeight)) && ((shape.OffsetY + shape.ActualHeight) > root.OffsetY))
                {
                    nearestChild = shape;
                    distance = distanceToShape;
                }
            }
            return nearestChild;
        }

        internal class MovedShape
        {
            public MovedShape(IShape shape)
            {
                Shape = shape;
            }
            private IShape shape;
            private IShape parent;
            public IShape Shape
            {
                get
                {
                    return shape;
                }
                set
                {
                    // Both checks throw ArgumentNullException, so only a shape with a parent can
                    // join a moved set.
                    if (value == null) throw new ArgumentNullException("Shape is null");
                    if (value.ParentNode == null) throw new ArgumentNullException("Parent node is not defined.");
                    shape = value;
                    parent = value.ParentNode;
                }
            }
            /// <summary>
            /// The horizontal distance from the parent's center to the shape's center; positive
            /// when the shape is to the right. The cast means the shape must be a Node.
            /// </summary>
            public double Misalignment
            {
                get
                {
                    ((Node)shape).InvalidateMeasure();
                    System.Drawing.Point center = GraphicElement.GetCenterPoint(shape);
                    System.Drawing.Point parentCenter = GraphicElement.GetCenterPoint(parent);
                    return center.X - parentCenter.X;
                }
            }
        }
        internal class MovedShapeCollection : List<MovedShape>
        {
            /// <summary>
            /// Returns double.MinValue for an empty collection; GetMisalignmentMin likewise returns
            /// double.MaxValue.
            /// </summary>
            public double GetMisalignmentMax()
            {
                double max = double.MinValue;
                foreach (MovedShape movedShape in this.ToList())
                {
                    if (movedShape.Misalignment > max) max = movedShape.Misalignment;
                }
                return max;
            }
            public double GetMisalignmentMin()
            {
                double min = double.MaxValue;
                foreach (MovedShape movedShape in this.ToList())
                {
                    if (movedShape.Misalignment < min) min = movedShape.Misalignment;
                }
                return min;
            }
            /// <summary>
            /// Shifts every shape in the set by the same amount, keeping their spacing.
            /// </summary>
            public void MoveX(double MoveVector)
            {
                foreach (MovedShape movedShape in this.ToList())
                {
                    movedShape.Shape.OffsetX += MoveVector;
                }
            }
        }
        public double Height { get => Rectangle.Height; set => Rectangle.Height = value; }
        public double Width { get => Rectangle.Width; set => Rectangle.Width = value; }
        public double X { get => Rectangle.X; set => Rectangle.X = value; }
        public double Y { get => Rectangle.Y; set => Rectangle.Y = value; }
    }

    public class VirtualGroupCollection : List<VirtualGroup>
    {
        /// <summary>
        /// Получить ближайшую имаженерную группу слева
        /// </summary>
        /// <param name="root">Текущая имаженерная группа</param>
        /// <param name="distance">Дистанция до искомой имаженерной группы</param>
        /// <returns></returns>
        public VirtualGroup GetNearestLeft(VirtualGroup root, out double distance)
        {
            // Finds the group whose right edge is left of root's X with the smallest gap; unlike
            // the node version there is no vertical check. Touching groups, with a gap of 0, are
            // skipped.
            distance = double.MinValue;
            VirtualGroup nearestChild = null;
            foreach (VirtualGroup shape in this.ToList())
            {
                double distanceToShape = (shape.X + shape.Width) - root.X;
                if (distanceToShape > distance && distanceToShape < 0)
                {
                    nearestChild = shape;
                    distance = distanceToShape;
                }
            }
            // Reports the gap as a positive number; with no group found this turns double.MinValue
            // into double.MaxValue.
            distance = Math.Abs(distance);
            return nearestChild;
        }
        public VirtualGroup GetNearestRight(VirtualGroup root, out double distance)
        {
            // Symmetric to GetNearestLeft but measured from root's right edge; the distance stays
            // double.MaxValue when no group is found.
            distance = double.MaxValue;
            VirtualGroup nearestChild = null;
            foreach (VirtualGroup shape in this.ToList())
            {
                double distanceToShape = shape.X  - (root.X + root.Width);
                if (distanceToShape < distance && distanceToShape > 0 )
                {
                    nearestChild = shape;
                    distance = distanceToShape;
                }
            }
            return nearestChild;
        }
        /// <summary>
        /// Each group is refreshed independently, in list order, over a snapshot of the list.
        /// </summary>
        public void RefreshAll()
        {
            foreach (VirtualGroup virtualGroup in this.ToList())
            {
                virtualGroup.Refresh();
            }
        }
    }
}

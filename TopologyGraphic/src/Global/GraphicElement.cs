/*
 * Turns topology elements and configuration blocks into Syncfusion diagram nodes and connectors,
 * and finds, lists and removes them again. An instance carries position, size, rotation and an
 * image URI that are XML-serialised, and CreateNode copies them into a new Node. The element keeps
 * that node, and its own PropertyChanged handler refreshes the node's image whenever ImageUri
 * changes. The static overload of CreateNode styles a node by the exact runtime type of a
 * Cfg_Block and stores the block in Tag. The other static helpers match nodes and connectors by
 * Tag and work out positions from offsets and actual sizes. The static edit flag set through
 * AllowEdit must be set before nodes are created.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using Syncfusion.Windows.Diagram;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using System.ComponentModel;
using Image = System.Windows.Controls.Image;
using TopologyGraphic.Core.Device.Items;
using TopologyGraphic.ExtSyncfusion;
using System.Xml.Serialization;
using ShareIxneren.Errors;
using ShareIxneren.Interfaces;
using System.Linq;
using TopologyGraphic.Controls;

namespace TopologyGraphic.Global
{
    /// <summary>
    /// Базовый класс для элемента топологии
    /// </summary>
    public class GraphicElement : INotifyPropertyChanged
    {
        /// <summary>
        /// Normalised by the Rotation setter, so for example 450 is stored as 90 and -90 as 270.
        /// </summary>
        private double _rotation;
        private Uri _imageUri;
        /// <summary>
        /// Holds the node made by the latest instance CreateNode call. The ImageUri change handler
        /// writes new images only into this node, so nodes the same element created earlier keep
        /// their old image.
        /// </summary>
        private Node _node;
        /// <summary>
        /// Created on first read of the ToolTip property and reused for the rest of the element's
        /// life.
        /// </summary>
        private ToolTip _toolTip;

        /// <summary>
        /// Событие изменения свойтв объекта
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Инициалиазтор класса <see cref="GraphicElement"/>
        /// </summary>
        public GraphicElement()
        {
            // With this subscription, any ImageUri assignment raises the event and reaches the
            // handler below. That includes assignments made through UriString during XML
            // deserialisation.
            PropertyChanged += GraphicElement_PropertyChanged;
        }

        /// <summary>
        /// Метод вызывается при изменении переметра объекта для дополнительных действий <see cref="GraphicElement"/>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GraphicElement_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Until CreateNode has run, _node is null and only the URI is stored. After that, each
            // raise rebuilds the node content from the current URI. The ImageUri setter raises the
            // event twice, so one assignment rebuilds the content twice.
            if (e.PropertyName.Equals("ImageUri") && _node != null)
            {
                _node.Content = GetImage();
            }
        }       
        

        /// <summary>
        /// Создать узел элемента в виде объекта Node который будет помещен на холст
        /// </summary>
        /// <returns>Метод возвращает готовый к использованию объект типа Node</returns>
        public virtual Node CreateNode()
        {
            // Each call makes a new GUID and copies it into ID. Calling CreateNode again therefore
            // gives the element a new identity and replaces the node tracked in _node.
            _node = new Node(Guid.NewGuid());
            ID = _node.ID;

            try
            {
                _node.HorizontalAlignment = HorizontalAlignment.Center;
                _node.VerticalAlignment = VerticalAlignment.Center;
                _node.HorizontalContentAlignment = HorizontalAlignment.Center;
                _node.VerticalContentAlignment = VerticalAlignment.Center;
                // Position, size and rotation come straight from the element's serialised
                // properties. Rotation has already been brought into range by its setter, and a
                // zero Width or Height may have been filled from the image by the ImageUri setter.
                _node.OffsetX = OffsetX;
                _node.OffsetY = OffsetY;
                _node.Width = Width;
                _node.Height = Height;
                
                _node.RotateAngle = Rotation;
                _node.PortVisibility = PortVisibility.Visible;                
                // GetImage builds a BitmapImage from ImageUri, so the URI must be set before this
                // call; with it unset, the BitmapImage constructor throws. Any exception in this
                // block reaches the caller through the catch below.
                _node.Content = GetImage();
                
                // IsEditable is static, so the value last passed to AllowEdit decides selection
                // and label editing for every node created afterwards. Nodes already on the canvas
                // keep the flags they were built with.
                if (IsEditable)
                {
                    _node.AllowSelect = true;
                    _node.IsLabelEditable = true;
                }
                else
                {
                    _node.AllowSelect = false;
                }

                return _node;
            }
            catch (Exception e)
            {
                throw e;
            }

        }

        /// <summary>
        /// Создать узел элемента с параметром IDevice
        /// </summary>
        /// <param name="dev">Устройство к которому привязывается узел</param>
        /// <returns></returns>
        public virtual Node CreateNode(IDevice dev)
        {
            // Builds the node exactly as the parameterless overload does and then stores the
            // device in Tag, so code that reads Tag can map the node back to its device.
            Node node = CreateNode();
            node.Tag = dev;
            return node;
        }

        /// <summary>
        /// Создать узел принадлежащий блоку
        /// </summary>
        /// <param name="block"></param>
        /// <returns></returns>
        public static Node CreateNode(Cfg_Block block)
        {
            // This overload touches no GraphicElement instance state. Common settings come first,
            // then one branch below adds the look for the block's exact type, and Tag keeps the
            // block for the Find, GetAll and Remove helpers.
            Node node = new Node(Guid.NewGuid());
                       
            node.HorizontalAlignment = HorizontalAlignment.Center;
            node.VerticalAlignment = VerticalAlignment.Center;
            node.AllowSelect = true;
            node.LabelTextAlignment = TextAlignment.Center;
            node.Tag = block;
            node.IsLabelEditable = false;
            node.AllowRotate = false;
            node.AllowResize = false;
            node.PortVisibility = PortVisibility.Visible;

            

            // double.Equals treats NaN as equal to NaN, unlike ==. A NaN offset stored in the
            // block therefore leaves the node's default offset in place instead of copying NaN.
            if (!block.OffsetX.Equals(double.NaN))
            {
                node.OffsetX = block.OffsetX;
            }
            if (!block.OffsetY.Equals(double.NaN))
            {
                node.OffsetY = block.OffsetY;
            }

            // Mini blocks skip the stored size because SetMiniImage below sizes the node from its
            // image. Slave blocks do take the stored size here, but SetMiniImage then overwrites
            // it as well.
            if (!(block is Cfg_BlockDevMini))
            {
                if (!block.Height.Equals(double.NaN))
                {
                    node.Height = block.Height;
                }
                if (!block.Width.Equals(double.NaN)) 
                {
                    node.Width = block.Width;
                }
            }

            // Для межузлового кольца
            if (block.GetType() == typeof(Cfg_BlockRing))
            {
                // Branches compare exact runtime types with GetType(). A subclass of any listed
                // block type matches none of them and keeps only the common settings above.
                Style style = new Style();
                style.TargetType = typeof(System.Windows.Shapes.Path);
                style.Setters.Add(new Setter(System.Windows.Shapes.Shape.FillProperty, new SolidColorBrush(System.Windows.Media.Color.FromRgb(240, 240, 240))));
                style.Setters.Add(new Setter(System.Windows.Shapes.Shape.StrokeProperty, new SolidColorBrush(System.Windows.Media.Color.FromRgb(237, 103, 26))));
                style.Setters.Add(new Setter(System.Windows.Shapes.Shape.StretchProperty, System.Windows.Media.Stretch.Fill));
                style.Setters.Add(new Setter(System.Windows.Shapes.Shape.StrokeThicknessProperty, 3.0));

                // Выделение ошибок и варнингов блока
                if (block.Errors.Count > 0)
                {
                    // Errors take priority over warnings. A block with both gets the red fill
                    // (255, 73, 73), one with only warnings gets orange (252, 142, 63), and any
                    // other block keeps the light grey (240, 240, 240).
                    style.Setters.Add(new Setter(System.Windows.Shapes.Shape.FillProperty, new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 73, 73))));
                }
                else if (block.Warnings.Count > 0)
                {
                    style.Setters.Add(new Setter(System.Windows.Shapes.Shape.FillProperty, new SolidColorBrush(System.Windows.Media.Color.FromRgb(252, 142, 63))));
                }
                else
                {
                    style.Setters.Add(new Setter(System.Windows.Shapes.Shape.FillProperty, new SolidColorBrush(System.Windows.Media.Color.FromRgb(240, 240, 240))));
                }


                // The background is fully transparent, so only the styled path's fill and orange
                // outline show. The fixed 100 by 100 size replaces any size copied from the block
                // above.
                node.Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(0, 0, 0, 0));
                node.Shape = Shapes.Rectangle;
                node.Width = 100;
                node.Height = 100;
                node.CustomPathStyle = style;
                node.LabelHorizontalAlignment = HorizontalAlignment.Center;
                node.LabelVerticalAlignment = VerticalAlignment.Center;
                node.LabelTextAlignment = TextAlignment.Center;
            }

            // Для мини блока
            else if (block.GetType() == typeof(Cfg_BlockDevMini) || block.GetType() == typeof(Cfg_BlockDevSlave))
            {
                // The image is set once now, and the same call is registered with
                // UserImages.TrackChanges for the block's device. A later change to that device's
                // user image re-sizes and refills this same node. The lambda captures node and
                // block, so they stay referenced for as long as the tracker keeps the callback.
                SetMiniImage(node, block);
                Model.Instance.UserImages.TrackChanges((block as Cfg_BlockDev).Device, () => SetMiniImage(node, block));
            }

            // Для мульти блока
            else if (block.GetType() == typeof(Cfg_BlockDevMulti))
            {
                // The multi-block view is bound to all devices of the block and to the block's
                // ports before it becomes the node content.
                NeighborNode neighborNode = new NeighborNode();
                neighborNode.AddBindingDevices((block as Cfg_BlockDevMulti).Devices);
                neighborNode.AddPortBinding((Cfg_BlockDevMulti)block);

                node.Content = neighborNode;
                // The content is fixed at 200 by 240 and hit-testable, so the inner controls
                // receive mouse input. The node itself can be resized down to 100 by 100.
                node.MinWidth = node.MinHeight = 100;
                (node.Content as FrameworkElement).Width = 200;
                (node.Content as FrameworkElement).Height = 240;
                (node.Content as FrameworkElement).IsHitTestVisible = true;
                node.AllowResize = true;
            }

            // Для блока топологии
            else if (block.GetType() == typeof(Cfg_BlockDevTemp) || block.GetType() == typeof(Cfg_BlockTopology))
            {
                // The outline colour and label depend on block.Topology, which is read only when
                // the node raises Loaded. Until then the node shows as a plain transparent 40 by
                // 40 rectangle.
                node.Shape = Shapes.Rectangle;
                node.Width = 40;
                node.Height = 40;
                node.Background = System.Windows.Media.Brushes.Transparent;
                node.Loaded += node_LayoutUpdated;

                node.LabelHorizontalAlignment = HorizontalAlignment.Center;
                node.LabelVerticalAlignment = VerticalAlignment.Center;
                node.LabelTextAlignment = TextAlignment.Center;
            }

            // RSTP блок
            else if (block.GetType() == typeof(Cfg_BlockRstp))
            {
                // Same construction and error and warning colours as the ring branch, but with a
                // blue outline (16, 61, 190).
                Style style = new Style();
                style.TargetType = typeof(System.Windows.Shapes.Path);
                style.Setters.Add(new Setter(System.Windows.Shapes.Shape.FillProperty, new SolidColorBrush(System.Windows.Media.Color.FromRgb(240, 240, 240))));
                style.Setters.Add(new Setter(System.Windows.Shapes.Shape.StrokeProperty, new SolidColorBrush(System.Windows.Media.Color.FromRgb(16, 61, 190))));
                style.Setters.Add(new Setter(System.Windows.Shapes.Shape.StretchProperty, System.Windows.Media.Stretch.Fill));
                style.Setters.Add(new Setter(System.Windows.Shapes.Shape.StrokeThicknessProperty, 3.0));

                if (block.Errors.Count > 0)
                {
                    style.Setters.Add(new Setter(System.Windows.Shapes.Shape.FillProperty, new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 73, 73))));
                }
                else if (block.Warnings.Count > 0)
                {
                    style.Setters.Add(new Setter(System.Windows.Shapes.Shape.FillProperty, new SolidColorBrush(System.Windows.Media.Color.FromRgb(252, 142, 63))));
                }
                else
                {
                    style.Setters.Add(new Setter(System.Windows.Shapes.Shape.FillProperty, new SolidColorBrush(System.Windows.Media.Color.FromRgb(240, 240, 240))));
                }


                node.Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(0, 0, 0, 0));
                node.Shape = Shapes.Rectangle;
                node.Width = 100;
                node.Height = 100;
                node.CustomPathStyle = style;
                node.LabelHorizontalAlignment = HorizontalAlignment.Center;
                node.LabelVerticalAlignment = VerticalAlignment.Center;
                node.LabelTextAlignment = TextAlignment.Center;
            }

            // For a block type outside all branches, the node carries only the common settings and
            // the Tag.
            return node;
        }

        /// <summary>
        /// Puts a resized miniature of the block's device into the node and makes the node exactly
        /// as large as that image. It is called both while the node is built and later from the
        /// TrackChanges callback.
        /// </summary>
        private static void SetMiniImage(Node node, Cfg_Block block)
        {
            ImageSource image = null;


            if (block is Cfg_BlockDev cfgBlockDev && cfgBlockDev.Device != null)
            {
                try
                {
                    // These limits go to ImageManager.ResizeImage: 90 by 90 for most devices, and
                    // 300 by 100 when the device is an IDeviceIxneren.
                    int maxWidth = 90; // Максимальная ширина изображения
                    int maxHeight = 90; // Максимальная высота изображения

                    if (cfgBlockDev.Device is IDeviceIxneren)
                    {
                        maxWidth = 300;
                        maxHeight = 100;
                    }

                    image = Images.ImageManager.ResizeImage(Images.ImageExtension.GetMiniatureImageUri(cfgBlockDev.Device), maxWidth, maxHeight);
                }
                catch (Exception)
                {
                    // Any failure, whether getting the miniature URI or resizing it, falls back to
                    // the packaged miniature placeholder. A block without a device, or one that is
                    // not a Cfg_BlockDev, gets the general placeholder in the else branch instead.
                    image = new BitmapImage(new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/Miniatures/unknown.png"));
                }
            }
            else
            {
                image =  new BitmapImage(new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/unknown.png"));
            }

            var newimage = new Image()
            {
                Source = image,
                IsHitTestVisible = false
            };

            // Node size and the Image's maximum size both take the image's width and height in
            // device-independent units. For example, an image resized to 90 by 60 gives a 90 by 60
            // node, replacing any size set earlier.
            node.Height = newimage.MaxHeight = image.Height;
            node.Width = newimage.MaxWidth = image.Width;
            node.Content = newimage;
            // Forces a layout pass so the new size and content take effect at once. This also
            // applies when the call comes later from the TrackChanges callback.
            node.UpdateLayout();

        }

        /// <summary>
        /// Attached to Loaded for topology and temp block nodes, so it runs on each load of such a
        /// node. The sender's Tag must hold a Cfg_Block for the cast to succeed.
        /// </summary>
        private static void node_LayoutUpdated(object sender, RoutedEventArgs e)
        {
            if (sender == null) return;
            Cfg_Block block = (Cfg_Block)(sender as Node).Tag;
            if (block.Topology != null)
            {
                if (block.Topology is Cfg_TopologyMiddle)
                {
                    // A middle topology with a RingID other than -1 gets an OrangeRed outline and
                    // the label "R" plus the ID, so RingID 3 gives "R3". Other middle topologies
                    // get a blue outline labelled with the topology's ToString. Both get bold
                    // black label text.
                    if ((block.Topology as Cfg_TopologyMiddle).RingID != -1)
                    {
                        (sender as Node).CustomPathStyle = GetStyle(System.Windows.Media.Brushes.OrangeRed.Color);
                        (sender as Node).Label = "R" + (block.Topology as Cfg_TopologyMiddle).RingID.ToString();
                    }
                    else
                    {
                        (sender as Node).CustomPathStyle = GetStyle(System.Windows.Media.Color.FromRgb(16, 61, 190));
                        (sender as Node).Label = block.Topology.ToString();
                    }
                    (sender as Node).LabelForeground = System.Windows.Media.Brushes.Black;
                    (sender as Node).LabelFontWeight = FontWeights.Bold;

                }
                else if (block.Topology is Cfg_TopologyTemp)
                {
                    (sender as Node).CustomPathStyle = GetStyle(System.Windows.Media.Brushes.RoyalBlue.Color);
                }
            }
        }

        /// <summary>
        /// Scans the nodes in order and returns the first one whose Tag is a Cfg_BlockDev whose
        /// Device equals the given device. A null model or device, or no match, gives null.
        /// </summary>
        public static Node FindNode(DiagramModel model, IDevice device)
        {
            if (model == null) return null;
            if (device == null) return null;
            foreach (Node node in model.Nodes)
            {
                if ((node).Tag != null && (node).Tag is Cfg_BlockDev cfgBlock)
                {
                    if (cfgBlock.Device != null && cfgBlock.Device.Equals(device))
                    {
                        return node;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first node whose Tag equals the block by Equals. It returns null for a null
        /// model or block, or when nothing matches.
        /// </summary>
        public static Node FindNode(DiagramModel model, Cfg_Block block)
        {
            if (model == null) return null;
            if (block == null) return null;
            foreach (Node node in model.Nodes)
            {
                if ((node).Tag != null && (node).Tag.Equals(block))
                {
                    return node;
                }

            }
            return null;
        }
        /// <summary>
        /// This is a lazy iterator, so nothing runs until the result is enumerated. Every
        /// LineConnector whose Tag equals the connection is yielded, not just the first, and a null
        /// connection yields an empty sequence.
        /// </summary>
        public static IEnumerable<LineConnector> FindConnection(DiagramModel model, Cfg_ConnBlock connection)
        {
            if (connection is null) yield break;
            foreach (var con in model.Connections.OfType<LineConnector>())
            {
                if (con.Tag != null && (con.Tag.Equals(connection)))
                {
                    yield return con;
                }
            }
        }

        private static void node_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            string text = "";

            text += string.Format("X: {0}\r\nY: {1}", (sender as Node).OffsetX, (sender as Node).OffsetY);
            (sender as Node).Label = text;
            (sender as Node).LabelForeground = System.Windows.Media.Brushes.Black;
        }

        /// <summary>
        /// Отправить сообщение
        /// </summary>
        /// <param name="param">Отправляемый пакет</param>
        /// <returns></returns>
        public object SendCommand(object param)
        {
            return null;
        }

        /// <summary>
        /// Возвращает графическое представление элемента в виде UIElement 
        /// </summary>
        /// <returns></returns>
        protected virtual Image GetImage()
        {
            // Each call builds a new Image element. The result becomes Node content, and the same
            // element cannot be the content of two nodes at once.
            try
            {
                BitmapImage bitmapImage = new BitmapImage(ImageUri);
                Image image = new Image();

                image.Source = bitmapImage;
                return image;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

       /// <summary>
       /// Treats OffsetX and OffsetY as the top-left corner and adds half the actual size. For
       /// example, OffsetX 100 with ActualWidth 41 gives 120.5, which Convert.ToInt32 rounds to the
       /// even value 120. Before layout, ActualWidth and ActualHeight are 0, so the result is just
       /// the offset.
       /// </summary>
       public static System.Drawing.Point GetCenterPoint(IShape shape)
        {
            double height = shape.ActualHeight;
            double width = shape.ActualWidth;

            height /= 2;
            width /= 2;

            return new System.Drawing.Point(Convert.ToInt32(shape.OffsetX + width), Convert.ToInt32(shape.OffsetY + height));
        }
        /// <summary>
        /// Same centre as the System.Drawing overload, but kept as doubles with no rounding.
        /// </summary>
        public static System.Windows.Point GetCenterPointDouble(IShape shape)
        {
            double height = shape.ActualHeight;
            double width = shape.ActualWidth;

            height /= 2;
            width /= 2;

            return new System.Windows.Point(shape.OffsetX + width, shape.OffsetY + height);
        }


        /// <summary>
        /// Uses only the view's own size and ignores scroll or zoom. For example, 801 by 600 gives
        /// (400, 300), because 400.5 rounds to even.
        /// </summary>
        public static System.Drawing.Point GetCenterPoint(DiagramView diagramView)
        {
            double height = diagramView.ActualHeight;
            double width = diagramView.ActualWidth;

            height /= 2;

            return new System.Drawing.Point(Convert.ToInt32(width / 2), Convert.ToInt32(height));
        }



        /// <summary>
        /// Takes the minimum OffsetX and the minimum OffsetY separately, so the point need not
        /// belong to any single node. For example, nodes at (10, 50) and (30, 20) give (10, 20). A
        /// null model or one with no nodes gives (0, 0).
        /// </summary>
        public static System.Drawing.Point GetTopLeft(DiagramModel diagramModel)
        {
            // Starting at int.MaxValue lets the first node's offsets replace both coordinates.
            System.Drawing.Point point = new System.Drawing.Point(int.MaxValue, int.MaxValue);
            if (diagramModel != null && diagramModel.Nodes != null && diagramModel.Nodes.Count > 0)
            {
                foreach (Node node in diagramModel.Nodes)
                {
                    if (node.OffsetX < point.X)
                    {
                        point.X = Convert.ToInt32(node.OffsetX);
                    }
                    if (node.OffsetY < point.Y)
                    {
                        point.Y = Convert.ToInt32(node.OffsetY);
                    }
                }
            }
            else
            {
                return new System.Drawing.Point(0);
            }

            return point;
        }
        /// <summary>
        /// The left edge is the minimum OffsetX and the bottom is the maximum OffsetY plus
        /// ActualHeight. For example, a node at Y 20 with height 40 and another at Y 50 with height
        /// 10 give a bottom of 60. An empty or null model gives (0, 0).
        /// </summary>
        public static System.Drawing.Point GetBottomLeft(DiagramModel diagramModel)
        {
            // X starts at int.MaxValue for a minimum search, and Y starts at int.MinValue for a
            // maximum search.
            System.Drawing.Point point = new System.Drawing.Point(int.MaxValue, int.MinValue);
            if (diagramModel != null && diagramModel.Nodes != null && diagramModel.Nodes.Count > 0)
            {
                foreach (Node node in diagramModel.Nodes)
                {
                    if (node.OffsetX < point.X)
                    {
                        point.X = Convert.ToInt32(node.OffsetX);
                    }
                    if (node.OffsetY + node.ActualHeight > point.Y)
                    {
                        point.Y = Convert.ToInt32(node.OffsetY + node.ActualHeight);
                    }
                }
            }
            else
            {
                return new System.Drawing.Point(0);
            }

            return point;
        }

        /// <summary>
        /// Проверка присутствует ли объект в проекте
        /// </summary>
        /// <param name="diagramModel">Проверяемая модель</param>
        /// <param name="tag">Проверяемый объект</param>
        /// <returns></returns>
        public static bool Contain(DiagramModel diagramModel, object tag)
        {
            // Any exception, such as a null model, ends the call with false rather than
            // propagating. A node whose Tag is null also throws at Tag.Equals, so the scan stops
            // there and reports false even if a later node matches.
            try
            {
                foreach (Node node in diagramModel.Nodes.OfType<Node>())
                {
                    if (node.Tag.Equals(tag))
                    {
                        return true;
                    }
                }
                return false;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>Добавляет новое соединение на графе</summary>
        /// <param name="src"></param>
        /// <param name="dst"></param>
        /// <returns></returns>
        private static IxnerenLineConnector AddNewEdge(Node src, Node dst)
        {
            // Builds a polyline connector from src (head) to dst (tail). It returns null when
            // either node is null or when setting up the endpoints fails.
            IxnerenLineConnector newLine = null;

            if ((dst != null) && (src != null))
            {
                newLine = new IxnerenLineConnector(null) { ConnectorType = ConnectorType.Polyline };

                try
                {
                    // After the endpoints are assigned, the following calls take this new line out
                    // of the Edges, OutEdges and InEdges lists of both nodes, and take src out of
                    // dst.Parents.
                    newLine.TailNode = dst;
                    newLine.HeadNode = src;

                    // Remove from lists
                    dst.Parents.Remove(newLine.HeadNode);
                    src.Edges.Remove(newLine);
                    src.OutEdges.Remove(newLine);
                    dst.Edges.Remove(newLine);
                    dst.InEdges.Remove(newLine);
                }
                catch (Exception e)
                {
                    // A failure is logged at Fatal level under "TopologyGraphic" and yields null,
                    // the same result as a missing endpoint.
                    Serilog.Log.Logger?.Fatal(e, "TopologyGraphic");
                    return null;
                }

                // The arrow is drawn at the tail end, which is dst, so the connector points from
                // src to dst.
                newLine.TailDecoratorShape = DecoratorShape.Arrow;
            }

            return newLine;
        }

        /// <summary>
        /// Public entry point that also stores the tag, usually a Cfg_ConnBlock, so FindConnection,
        /// RemoveConnection and GetAllConnections can match the connector later.
        /// </summary>
        public static IxnerenLineConnector AddNewEdge(Node src, Node dst, object tag)
        {
            IxnerenLineConnector newLine = AddNewEdge(src, dst);
            if (newLine != null)
            {
                newLine.Tag = tag;
                return newLine;
            }
            return null;
        }

        /// <summary>
        /// Returns the centre of the bounding box of all shapes, rounded with Convert.ToInt32. For
        /// example, shapes spanning X 0 to 100 and Y 20 to 60 give (50, 40). With an empty list the
        /// bounds stay at double.MaxValue, and Convert.ToInt32 throws OverflowException.
        /// </summary>
        private System.Drawing.Point GetCenterPoint(List<IShape> shapeCollection)
        {
            double minX = double.MaxValue;
            double minY = double.MaxValue;
            double maxX = double.MinValue;
            double maxY = double.MinValue;

            foreach (IShape graphicShape in shapeCollection)
            {
                if (graphicShape.OffsetX < minX)
                {
                    minX = graphicShape.OffsetX;
                }
                if (graphicShape.OffsetY < minY)
                {
                    minY = graphicShape.OffsetY;
                }
                if (graphicShape.OffsetX + graphicShape.ActualWidth > maxX)
                {
                    maxX = graphicShape.OffsetX + graphicShape.ActualWidth;
                }
                if (graphicShape.OffsetY + graphicShape.ActualHeight > maxY)
                {
                    maxY = graphicShape.OffsetY + graphicShape.ActualHeight;
                }
            }


            double height = maxX - minX;
            double weight = maxY - minY;

            weight /= 2;
            height /= 2;

            return new System.Drawing.Point(Convert.ToInt32(minX + height), Convert.ToInt32(minY + weight));
        }


        /// <summary>
        /// Тип используемого коннектора 
        /// </summary>
        [XmlIgnore]
        public virtual PortType Type
        {
            get;
            set;
        }

        /// <summary>
        /// Путь к файлу изображения, который будет использоваться для представления устройства
        /// </summary>
        [XmlIgnore]
        public Uri ImageUri
        {
            get
            {
                return _imageUri;
            }
            set
            {
                // A null value is ignored, so the URI cannot be cleared once set, and a null
                // arriving through UriString leaves the old value in place.
                if (value != null)
                {
                    _imageUri = value;
                    // Raised before the image is loaded here, so an attached node gets the new
                    // image at once. The second raise below repeats this after Width and Height
                    // may have been filled.
                    OnPropertyChanged("ImageUri");

                    try
                    {
                        var image = new BitmapImage(_imageUri);

                        // Fills only sizes that are still zero, so sizes set earlier or read from
                        // XML are kept. The value stored is the image's pixel size.
                        if (image.Height > 0d && Height == 0d)
                        {
                            Height = image.PixelHeight;
                        }

                        if (image.Width > 0d && Width == 0d)
                        {
                            Width = image.PixelWidth;
                        }
                        OnPropertyChanged("ImageUri");
                    }
                    catch (Exception e)
                    {
                        // A load failure is rethrown as ExceptionInvalidXML carrying the message
                        // and the URI text. By then _imageUri already holds the new value.
                        throw new ExceptionInvalidXML(e.Message, value.ToString());
                    }

                }
            }
        }

        /// <summary>
        /// Получить всплывающее окно элемента <see cref="ToolTip"/>
        /// </summary>
        [XmlIgnore]
        public ToolTip ToolTip
        {
            get
            {
                // Created on first access, so elements whose tooltip is never read never build
                // one.
                if(_toolTip == null)
                {
                    _toolTip = GenerateEmptyToolTip();

                }
                return _toolTip;
            }
        }
       
        /// <summary>
        /// Сгенерировать пустой <see cref="ToolTip"/>
        /// </summary>
        /// <returns>Пустой <see cref="ToolTip"/>, который не будет показываться при пустом контенте</returns>
        private static ToolTip GenerateEmptyToolTip()
        {
            // The new style is based on the application's default ToolTip style, which keeps the
            // theme. FindResource throws when Application.Current has no such resource.
            var toolTip = new ToolTip();
            var style = new Style(typeof(ToolTip))
            {
                BasedOn = (Style)System.Windows.Application.Current.FindResource(typeof(ToolTip))

            };

            // These two triggers collapse the tooltip while its Content is an empty string or
            // null, so a tooltip with no content is never shown.
            var trigger1 = new Trigger { Property = ContentControl.ContentProperty, Value = string.Empty };
            trigger1.Setters.Add(new Setter(UIElement.VisibilityProperty, Visibility.Collapsed));
            var trigger2 = new Trigger { Property = ContentControl.ContentProperty, Value = null };
            trigger2.Setters.Add(new Setter(UIElement.VisibilityProperty, Visibility.Collapsed));
            style.Triggers.Add(trigger1);
            style.Triggers.Add(trigger2);

            toolTip.Style = style;

            return toolTip;
        }

        /// <summary>
        /// Позиция по оси X     
        /// </summary>
        [XmlAttribute]
        public double OffsetX
        {
            // Serialised as an XML attribute and copied into the node by CreateNode. The node's
            // own OffsetX is a separate value once the node exists.
            get;
            set;
        }

        /// <summary>
        /// Позиция по оси Y
        /// </summary>
        [XmlAttribute]
        public double OffsetY
        {
            get;
            set;
        }

        /// <summary>
        /// Ширина
        /// </summary>
        [XmlAttribute]
        public double Width
        {
            get;
            set;
        }

        /// <summary>
        /// Высота
        /// </summary>       
        [XmlAttribute]
        public double Height
        {
            get;
            set;
        }

        /// <summary>
        /// Вращение
        /// </summary>
        [XmlAttribute]
        public double Rotation
        {
            get
            {
                return _rotation;
            }
            set
            {
                // Values of 360 or more are reduced modulo 360, so 450 becomes 90. For negatives,
                // C#'s % keeps the sign of the dividend, so -90 % 360 is -90 and the stored value
                // is 360 - 90 = 270.
                if (value >= 360)
                {
                    _rotation = value % 360;
                }
                else if (value < 0)
                {
                    _rotation = 360 + value % 360;
                }
                else
                {
                    _rotation = value;
                }
            }
        }

        /// <summary>
        /// Уникальный ID элемента
        /// </summary>
        [XmlIgnore]
        public Guid ID
        {
            // Set from the node's GUID by the instance CreateNode. It is not persisted, so each
            // new node gives it a new value.
            get;
            set;
        }

        /// <summary>
        /// Путь к файлу в виде строки, используется при сериализации
        /// </summary>
        [XmlAttribute("ImageUri")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string UriString
        {
            get
            {
                // Serialised under the attribute name "ImageUri" in place of the Uri-typed
                // property, which is excluded from XML.
                return ImageUri?.ToString();
            }
            set
            {
                // Routes through ImageUri, so deserialising loads the image, fills zero sizes and
                // raises the change event. new Uri throws UriFormatException for strings that are
                // not absolute URIs.
                ImageUri = (value == null) ? null : new Uri(value);
            }
        }

        /// <summary>
        /// A single static flag shared by all elements. Outside this class it can be changed only
        /// through AllowEdit.
        /// </summary>
        [XmlIgnore()]
        private static bool IsEditable { get; set; }

        public static void AllowEdit(bool enable)
        {
            // Affects only nodes created after this call; nodes already on the canvas are not
            // updated.
            IsEditable = enable;
        }

        /// <summary>
        /// Вызывает событие изменения свойства объекта
        /// </summary>
        /// <param name="pname"></param>
        protected void OnPropertyChanged(string pname)
        {
            // Raises PropertyChanged with this element as sender. The constructor's own handler is
            // always subscribed, so the ImageUri refresh runs before or alongside external
            // listeners.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(pname));
        }

        /// <summary>
        /// Получить все блоки конфигурации на графе
        /// </summary>
        /// <param name="diagramModel"></param>
        public static IEnumerable<Cfg_Block> GetAllBlocks(DiagramModel diagramModel)
        {
            // Collects every node whose Tag is a Cfg_Block, in node order and with duplicates
            // kept. The list is filled eagerly, so later changes to the model do not alter the
            // result.
            List<Cfg_Block> blocks = new List<Cfg_Block>();
            foreach (Node node in diagramModel.Nodes.OfType<Node>())
            {
                if (node.Tag != null && node.Tag is Cfg_Block)
                {
                    blocks.Add(node.Tag as Cfg_Block);
                }
            }
            return blocks;
        }

        /// <summary>
        /// Получить все блоки конфигурации на древовидной модели
        /// </summary>
        /// <param name="treeViewModel"></param>
        public static IEnumerable<Cfg_Block> GetAllBlocks(TreeObservableCollection<Cfg_Block> treeViewModel)
        {
            // Skips items whose Value is null. Distinct then drops duplicate blocks by Equals, so
            // a block shown under several tree items appears once.
            List<Cfg_Block> blocks = new List<Cfg_Block>();
            foreach (Cfg_Block model in treeViewModel.Select(x => x.Value))
            {
                if (model != null)
                {
                    blocks.Add(model);
                }
            }

            return blocks.Distinct();
        }


        /// <summary>
        /// Получить все соединения на графе
        /// </summary>
        /// <param name="graphic"></param>
        public static IEnumerable<Cfg_ConnBlock> GetAllConnections(Core.GraphicGraphic graphic)
        {
            // Iterates graphic.Lines and keeps each connector's Tag that is a Cfg_ConnBlock. Lines
            // with other or null tags are skipped.
            List<Cfg_ConnBlock> connections = new List<Cfg_ConnBlock>();
            foreach (IxnerenLineConnector line in graphic.Lines)
            {
                if (line.Tag != null && line.Tag is Cfg_ConnBlock)
                {
                    connections.Add(line.Tag as Cfg_ConnBlock);
                }
            }
            return connections;
        }


        /// <summary>
        /// Удалить блок с графа
        /// </summary>
        /// <param name="diagramModel"></param>
        /// <param name="blockForRemove"></param>
        public static void RemoveBlock(DiagramModel diagramModel, IEnumerable<Cfg_Block> blockForRemove)
        {
            // For each block, removes only the first node whose Tag equals it. AllowDelete is
            // switched on first, so even non-deletable nodes are removed.
            foreach (Cfg_Block block in blockForRemove)
            {
                foreach (Node node in diagramModel.Nodes.OfType<Node>())
                {
                    if (node.Tag.Equals(block))
                    {
                        node.AllowDelete = true;
                        diagramModel.Nodes.Remove(node);
                        // Leaving the loop right after Remove stops the enumeration over Nodes
                        // before the modified collection would be read again.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Удалить блок с дерева
        /// </summary>
        /// <param name="treeViewModel"></param>
        /// <param name="blockForRemove"></param>
        public static void RemoveBlock(TreeObservableCollection<Cfg_Block> treeViewModel, IEnumerable<Cfg_Block> blockForRemove)
        {
            // Every tree item whose Value equals a block is removed, not just the first, and items
            // with a null Value are skipped.
            foreach (Cfg_Block block in blockForRemove)
            {
                // Matching items are collected into a list first, then each is removed from the
                // collection.
                foreach (OtherTreeViewItemModel<Cfg_Block> node in treeViewModel.Where(item => item.Value != null && item.Value.Equals(block)).ToList())
                {
                    treeViewModel.Remove(node);
                }
            }
        }


        /// <summary>
        /// Удалить соединение с графа
        /// </summary>
        /// <param name="diagramModel"></param>
        /// <param name="blockConnForRemove"></param>
        public static void RemoveConnection(DiagramModel diagramModel, IEnumerable<Cfg_ConnBlock> blockConnForRemove)
        {
            // Only connectors of type MyLineConnector are considered. For each connection, every
            // line whose Tag equals it is removed.
            foreach (Cfg_ConnBlock block in blockConnForRemove)
            {
                // ToArray takes a snapshot, so removing lines inside the loop does not disturb the
                // enumeration.
                foreach (MyLineConnector line in diagramModel.Connections.OfType<MyLineConnector>().ToArray())
                {
                    if (line.Tag.Equals(block))
                    {

                        bool? headNodePrevise = null;
                        bool? tailNodePrevise = null;

                        Node headNode = null;
                        Node tailNode = null;

                        if (line.HeadNode is Node)
                        {
                            headNode = (Node)line.HeadNode;
                        }
                        if (line.TailNode is Node)
                        {
                            tailNode = (Node)line.TailNode;
                        }

                        // Each endpoint's AllowDelete is switched on only for the duration of the
                        // Remove call and restored afterwards, so endpoint nodes end up with their
                        // earlier setting. The line's own AllowDelete stays true.
                        if (headNode != null)
                        {
                            headNodePrevise = headNode.AllowDelete;
                            headNode.AllowDelete = true;
                        }
                        if (tailNode != null)
                        {
                            tailNodePrevise = tailNode.AllowDelete;
                            tailNode.AllowDelete = true;
                        }

                        line.AllowDelete = true;

                        diagramModel.Connections.Remove(line);

                        if (headNode != null)
                        {
                            // .Value cannot fail here, because headNodePrevise is assigned
                            // whenever headNode is not null; the same holds for tailNodePrevise
                            // below.
                            headNode.AllowDelete = headNodePrevise.Value;
                        }
                        if (tailNode != null)
                        {
                            tailNode.AllowDelete = tailNodePrevise.Value;
                        }

                    }
                }
            }
        }

        public static IEnumerable<Cfg_Block> GetAllBlocks(TopologyGraphic.Core.GraphicGraphic _graphic)
        {
            // Same selection as the DiagramModel overload but over the graphic's Nodes: every
            // Cfg_Block tag in order, duplicates kept, collected eagerly.
            List<Cfg_Block> blocks = new List<Cfg_Block>();
            foreach (Node node in _graphic.Nodes)
            {
                if (node.Tag != null && node.Tag is Cfg_Block)
                {
                    blocks.Add(node.Tag as Cfg_Block);
                }
            }
            return blocks;
        }
        
        private static Style GetStyle(System.Windows.Media.Color color)
        {
            // Each call builds a new Style for node paths with the light grey fill, the given
            // outline colour, stretch fill and a stroke thickness of 2, thinner than the 3 used
            // for ring and RSTP blocks.
            return new Style
            {
                TargetType = typeof(System.Windows.Shapes.Path),
                Setters = {
                new Setter(System.Windows.Shapes.Shape.FillProperty, new SolidColorBrush(System.Windows.Media.Color.FromRgb(240, 240, 240))),
                new Setter(System.Windows.Shapes.Shape.StrokeProperty, new SolidColorBrush(color)),
                new Setter(System.Windows.Shapes.Shape.StretchProperty, System.Windows.Media.Stretch.Fill),
                new Setter(System.Windows.Shapes.Shape.StrokeThicknessProperty, 2.0)
                }
            };
        }
    }
}

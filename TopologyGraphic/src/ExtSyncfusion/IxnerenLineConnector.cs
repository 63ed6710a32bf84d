/*
 * Builds one diagram connector out of three inner line connectors that share endpoints, tag,
 * connector type and delete permission: a visible primary line, an invisible secondary line
 * running in the opposite direction, and a wide transparent line. Setting HeadNode or TailNode on
 * the outer connector passes the nodes to all three lines and removes the inner lines from the
 * nodes' edge lists. Drag events on any inner line are raised again on the outer connector.
 * HeadPort is shown on the primary line and TailPort on the secondary line, as a bold label, as a
 * combo box of the device's ports when no port is set, or not at all when LabelPortVisibility is
 * off. Choosing a port in the combo box writes it back through HeadPort or TailPort and passes the
 * connector to the tag's Update.
 */
using IXNEREN.Share;

using TopologyGraphic.Forms;

using ShareIxneren.Interfaces;

using Syncfusion.Windows.Diagram;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

using TopologyGraphic.Global;

namespace TopologyGraphic.ExtSyncfusion {

    public class IxnerenLineConnector : MyLineConnector {
        /// <summary> Składa się z trzech LineConnector
        /// <br/> - SecondaryLine - zawiera nazwę portu używanego przez połączenie w urządzeniu 
        /// <br/> - PrimaryLine - główny element połączenia
        /// <br/> - TransparentLine - służy jako grubsza, ułatwiająca trafienie w połączenie.  </summary>
        private Visibility _labelPortVisibility;
        private MyLineConnector _primaryLine = new MyLineConnector();
        private MyLineConnector _secondaryLine = new MyLineConnector();
        private MyLineConnector _transparentLine = new MyLineConnector();
        /// <summary>
        /// Backing value of HeadPort; it starts empty, so with port labels visible the head end
        /// shows a port combo box until a port is chosen.
        /// </summary>
        public string _headPort = "";
        /// <summary>
        /// Backing value of TailPort, handled the same way for the tail end on the secondary line.
        /// </summary>
        private string _tailPort = "";
        /// <summary>
        /// Visual-tree factories of the port combo boxes that the TailNode setter builds for the
        /// secondary line.
        /// </summary>
        private List<FrameworkElementFactory> fef = new List<FrameworkElementFactory>();
        /// <summary>
        /// Connection name; the primary line shows it only while LabelPortVisibility is not
        /// Visible, otherwise port labels take its place.
        /// </summary>
        protected string _label = "";

        /// <summary>
        /// Tag is assigned before the lines are configured; the Tag setter copies it to all three
        /// inner lines, which already exist from the field initializers.
        /// </summary>
        public IxnerenLineConnector(object tag) {
            Tag = tag;
            // Each constructor runs the same four steps. The inner lines are created by field
            // initializers, so the pairing lists can refer to all three in any order; the event
            // hookup comes last.
            SetPrimary();
            SetSecondary();
            SetTransparent();
            EventRedirection();
        }
        public IxnerenLineConnector(DiagramView view) : base(view) {
            SetPrimary();
            SetSecondary();
            SetTransparent();
            EventRedirection();
        }
        public IxnerenLineConnector(Node source, Node sink, DiagramView view) : base(source, sink, view) {
            SetPrimary();
            SetSecondary();
            SetTransparent();
            EventRedirection();
        }
        private void SetPrimary() {
            // Each inner line lists the other two in PairLines, and all three point to the primary
            // line through PrimaryLine; only the primary line has IsPrimary set.
            _primaryLine.PairLines.Add(_secondaryLine);
            _primaryLine.PairLines.Add(_transparentLine);
            _primaryLine.PrimaryLine = _primaryLine;
            _primaryLine.IsPrimary = true;
            
            _primaryLine.BorderThickness = new Thickness(20);
            _primaryLine.BorderBrush = Brushes.Pink;
            _primaryLine.Foreground = Brushes.SaddleBrown;

            _primaryLine.HeadDecoratorShape = DecoratorShape.None;
            _primaryLine.TailDecoratorShape = DecoratorShape.None;
            // Binds the line's own AllowDelete to this connector's AllowDeleteProperty, so the
            // setting is kept in one place.
            SetBindingAllowDelete(_primaryLine);
        }
        private void SetSecondary() {
            _secondaryLine.PairLines.Add(_primaryLine);
            _secondaryLine.PairLines.Add(_transparentLine);
            _secondaryLine.PrimaryLine = _primaryLine;
            _secondaryLine.IsPrimary = false;

            // A transparent stroke of thickness 0 and no decorators leave the secondary line
            // itself invisible; only its label, the tail port, is seen.
            _secondaryLine.LineStyle.Stroke = Brushes.Transparent;
            _secondaryLine.HeadDecoratorShape = DecoratorShape.None;
            _secondaryLine.HeadDecoratorStyle.Stroke = Brushes.Transparent;
            _secondaryLine.TailDecoratorShape = DecoratorShape.None;
            _secondaryLine.TailDecoratorStyle.Stroke = Brushes.Transparent;
            _secondaryLine.LineStyle.StrokeThickness = 0;
            SetBindingAllowDelete(_secondaryLine);

        }
        private void SetTransparent() {
            _transparentLine.PairLines.Add(_primaryLine);
            _transparentLine.PairLines.Add(_secondaryLine);
            _transparentLine.PrimaryLine = _primaryLine;
            _transparentLine.IsPrimary = false;

            _transparentLine.LineStyle.Stroke = Brushes.Transparent;
            _transparentLine.HeadDecoratorShape = DecoratorShape.None;
            _transparentLine.HeadDecoratorStyle.Stroke = Brushes.Transparent;
            _transparentLine.TailDecoratorShape = DecoratorShape.None;
            _transparentLine.TailDecoratorStyle.Stroke = Brushes.Transparent;
            // A 30-unit transparent stroke gives a wide invisible band along the connection that
            // receives mouse and drag input.
            _transparentLine.LineStyle.StrokeThickness = 30;
            // No template and no editing keep this line from showing or accepting a label of its
            // own.
            _transparentLine.LabelTemplate = null;
            _transparentLine.IsLabelEditable = false;
            SetBindingAllowDelete(_transparentLine);
        }
        private void EventRedirection() {
            // Drag events from all three inner lines go to one handler that re-raises them on this
            // connector, so drag handlers attached to the outer connector also see drags over the
            // inner lines.
            this._primaryLine.DragEnter += new DragEventHandler(MyLine_RoutedEvent);
            this._primaryLine.DragOver += new DragEventHandler(MyLine_RoutedEvent);
            this._primaryLine.DragLeave += new DragEventHandler(MyLine_RoutedEvent);
            this._primaryLine.Drop += new DragEventHandler(MyLine_RoutedEvent);

            this._secondaryLine.DragEnter += new DragEventHandler(MyLine_RoutedEvent);
            this._secondaryLine.DragOver += new DragEventHandler(MyLine_RoutedEvent);
            this._secondaryLine.DragLeave += new DragEventHandler(MyLine_RoutedEvent);
            this._secondaryLine.Drop += new DragEventHandler(MyLine_RoutedEvent);

            this._transparentLine.DragEnter += new DragEventHandler(MyLine_RoutedEvent);
            this._transparentLine.DragOver += new DragEventHandler(MyLine_RoutedEvent);
            this._transparentLine.DragLeave += new DragEventHandler(MyLine_RoutedEvent);
            this._transparentLine.Drop += new DragEventHandler(MyLine_RoutedEvent);
        }
        private void MyLine_RoutedEvent(object sender, DragEventArgs e) {
            // The same DragEventArgs instance is raised again, so what a handler on this connector
            // marks in it is also seen by the inner line's event.
            this.RaiseEvent(e);
        }



        /// <summary>
        /// Yields the inner lines whose own ThisNode is a Node tagged Cfg_BlockDev with a device
        /// equal to device and whose ThisPort equals port. Only the primary (i = 0) and secondary
        /// (i = 1) lines are checked, never the transparent one, so the result has zero, one or two
        /// lines; for example, a device whose port is set only on the primary line yields just the
        /// primary line.
        /// </summary>
        internal IEnumerable<MyLineConnector> Where(IDevice device, string port) {
            MyLineConnector line = null;
            for (int i = 0; i < 2; i++) {
                switch (i) {
                    case 0:
                        line = _primaryLine;
                        break;
                    case 1:
                        line = _secondaryLine;
                        break;
                }

                if (line.ThisNode is Node
                    && (line.ThisNode as Node).Tag is Cfg_BlockDev) {
                    IDevice dev = ((line.ThisNode as Node).Tag as Cfg_BlockDev).Device;
                    if (dev is not null &&
                        dev.Equals(device) &&
                        line.ThisPort != null &&
                        line.ThisPort.Equals(port))
                        yield return line;
                }
            }
            yield break;
        }

        /// <summary>
        /// Lays out only the three inner lines; the outer element's own layout is not run by this
        /// method.
        /// </summary>
        public void UpdateLayout() {
            _primaryLine.UpdateLayout();
            _secondaryLine.UpdateLayout();
            _transparentLine.UpdateLayout();
        }

        /// <summary>
        /// Recomputes the path of each inner line instead of the base connector's path, since the
        /// inner lines are what is drawn.
        /// </summary>
        public override void UpdateConnectorPathGeometry() {
            _primaryLine.UpdateConnectorPathGeometry();
            _secondaryLine.UpdateConnectorPathGeometry();
            _transparentLine.UpdateConnectorPathGeometry();
        }
        /// <summary>
        /// Assigning each property its own value runs its setter again: the HeadNode setter hands
        /// the node to the inner lines and clears the edge lists again, and the TailPort setter
        /// rebuilds the tail port label or combo box.
        /// </summary>
        public void UpdateConnector() {
            HeadNode = HeadNode;
            TailPort = TailPort;
        }

        /// <summary>
        /// Registered with the name "AllowDeleteProperty" and a default of true; every inner line
        /// binds its AllowDelete to this property.
        /// </summary>
        public static readonly DependencyProperty AllowDeleteProperty = DependencyProperty.Register("AllowDeleteProperty", typeof(bool), typeof(IxnerenLineConnector), new PropertyMetadata(true));

        public string HeadPort {
            get { return _headPort; }
            set {
                _headPort = value;
                // With port labels on, a non-empty value becomes a bold left-aligned label on the
                // primary line and the port of that end; an empty or null value instead shows a
                // combo box of the head device's ports, and ThisPort and OpositePort keep their
                // old values.
                if (this.LabelPortVisibility == Visibility.Visible) {
                    if (value != null && value != "") {
                        this.PrimaryLine.LabelFontWeight = FontWeights.Bold;
                        this.PrimaryLine.Label = value;
                        this.PrimaryLine.LabelHorizontalAlignment = HorizontalAlignment.Left;
                        this.PrimaryLine.ThisPort = value;
                        this.SecondaryLine.OpositePort = value;
                        this.SetPortLabel(this.PrimaryLine);
                    }
                    else {
                        this.SetComboBoxWithPorts(this.HeadNode, this.PrimaryLine);
                    }
                }
                else {
                    // With port labels off, the primary line shows the connection name, centered,
                    // while the port value is still recorded on both lines.
                    this.PrimaryLine.LabelFontWeight = FontWeights.Bold;
                    this.PrimaryLine.LabelTemplate = null;
                    this.PrimaryLine.Label = _label;
                    this.PrimaryLine.ThisPort = value;
                    this.SecondaryLine.OpositePort = value;
                    this.PrimaryLine.LabelHorizontalAlignment = HorizontalAlignment.Center;
                }
                // Each branch above changes label or template, so the primary line is laid out and
                // its path rebuilt afterwards.
                this.PrimaryLine.UpdateLayout();
                this.PrimaryLine.UpdateConnectorPathGeometry();
            }
        }
        public string TailPort {
            get { return _tailPort; }
            set {
                _tailPort = value;
                // Mirrors HeadPort for the tail end: the label and ThisPort go to the secondary
                // line, and the primary line's OpositePort records the tail port.
                if (this.LabelPortVisibility == Visibility.Visible) {
                    if (value != null && value != "") {
                        this.SecondaryLine.LabelFontWeight = FontWeights.Bold;
                        this.SecondaryLine.LabelTemplate = null;
                        this.SecondaryLine.Label = value;
                        this.SecondaryLine.LabelHorizontalAlignment = HorizontalAlignment.Left;
                        this.PrimaryLine.OpositePort = value;
                        this.SecondaryLine.ThisPort = value;
                        this.SetPortLabel(this.SecondaryLine);
                    }
                    else {
                        this.SetComboBoxWithPorts(this.TailNode, this.SecondaryLine);
                    }
                }
                else {
                    // With port labels off, the secondary line shows no label at all, so the
                    // connection name appears only once, on the primary line.
                    this.SecondaryLine.Label = null;
                    this.PrimaryLine.OpositePort = value;
                    this.SecondaryLine.ThisPort = value;
                    this.SecondaryLine.LabelTemplate = null;
                }
                this.SecondaryLine.UpdateLayout();
                this.SecondaryLine.UpdateConnectorPathGeometry();
            }
        }
        public string ThisPort { get; protected set; }
        /// <summary>
        /// These private members hide the base ones inside this class and throw on any use, so code
        /// here reads each inner line's ThisNode, OpositeNode or PairLine instead, as Where does.
        /// </summary>
        new private MyLineConnector PairLine {
            get { throw new InvalidOperationException(); }
            set { throw new InvalidOperationException(); }
        }
        new private IShape ThisNode {
            get { throw new InvalidOperationException(); }
            set { throw new InvalidOperationException(); }
        }
        new private IShape OpositeNode {
            get { throw new InvalidOperationException(); }
            set { throw new InvalidOperationException(); }
        }
        new public ConnectorType ConnectorType {
            get { return base.ConnectorType; }
            set {
                // The type is stored on the outer connector and copied to each inner line so all
                // three follow the same route.
                base.ConnectorType = value;
                _primaryLine.ConnectorType = value;
                _secondaryLine.ConnectorType = value;
                _transparentLine.ConnectorType = value;
            }
        }
        new public Brush LabelBackground {
            get { return base.LabelBackground; }
            set {
                // The transparent line is left out; it has no label to paint.
                base.LabelBackground = value;
                _primaryLine.LabelBackground = value;
                _secondaryLine.LabelBackground = value;
            }
        }
        new public IShape HeadNode {
            get { return base.HeadNode; }
            set {
                base.HeadNode = value;
                // The secondary line gets this node as its tail, so it runs from the tail device
                // to the head device, the opposite way to the primary and transparent lines.
                _secondaryLine.TailNode = value; //secondary is the small one 
                _transparentLine.HeadNode = value;
                _primaryLine.HeadNode = value;
                // When both ends are set, the parent and neighbour links that the node assignments
                // created between head and tail are removed again.
                if (TailNode != null) {
                    HeadNode.Parents.Remove(TailNode);
                    HeadNode.InNeighbors.Remove(TailNode);
                    TailNode.OutNeighbors.Remove(HeadNode);
                }

                // The inner lines are removed from the node's Edges, InEdges and OutEdges, so the
                // node does not list them among its edges.
                value.Edges.Remove(_primaryLine);
                value.InEdges.Remove(_primaryLine);
                value.OutEdges.Remove(_primaryLine);
                value.Edges.Remove(_secondaryLine);
                value.InEdges.Remove(_secondaryLine);
                value.OutEdges.Remove(_secondaryLine);
                value.Edges.Remove(_transparentLine);
                value.InEdges.Remove(_transparentLine);
                value.OutEdges.Remove(_transparentLine);


            }
        }

        /// <summary> Tworzy w miejscu linii wybór portów przy połączeniach tylko na urządzeniu końcowym. <br/>
        ///           (Port HeadNode - nagłówkowe, TailNode - końcowe) </summary>
        private DataTemplate SetComboBoxWithPorts(IShape node, MyLineConnector line) {
            // Returns null when node is not a Node or its tag is not a Cfg_BlockDev, and leaves
            // the line's template as it is in those cases.
            try {
                if (!(node is Node)) { return null; }
                if (LabelPortVisibility == Visibility.Visible) {

                    if ((node as Node).Tag == null
                        || !((node as Node).Tag is Cfg_BlockDev)) {
                        return null;
                    }

                    // The list always starts with "?". It is followed by every port name of the
                    // device, or by "..." when the device has none; ports A and B give "?", "A",
                    // "B", and no ports give "?", "...".
                    List<string> items = new List<string>() { "?" };
                    if (((node as Node).Tag as Cfg_BlockDev).Device.PortNames.Count() == 0) {
                        items.Add("...");
                    }
                    else {
                        foreach (string port in ((node as Node).Tag as Cfg_BlockDev).Device.PortNames) {
                            items.Add(port);
                        }
                    }
                    DataTemplate dataTemp = new DataTemplate();
                    FrameworkElementFactory fef_comboBox = new FrameworkElementFactory(typeof(ComboBox));
                    dataTemp.VisualTree = fef_comboBox;

                    fef_comboBox.SetValue(ComboBox.ItemsSourceProperty, items);
                    // With no port set, "?" is preselected; otherwise the line's current ThisPort
                    // is selected.
                    if (line.ThisPort == null || line.ThisPort == "") {
                        fef_comboBox.SetValue(ComboBox.SelectedValueProperty, items[0]);
                    }
                    else {
                        fef_comboBox.SetValue(ComboBox.SelectedValueProperty, line.ThisPort);
                    }
                    // The combo box carries the line's hash code as text in its Tag; the selection
                    // handler finds its line through the visual tree.
                    fef_comboBox.SetValue(ComboBox.TagProperty, line.GetHashCode().ToString());
                    fef_comboBox.AddHandler(ComboBox.SelectionChangedEvent, new SelectionChangedEventHandler(Port_SelectionChanged));

                    line.LabelTemplate = dataTemp;
                    line.LabelTemplateHorizontalAlignment = HorizontalAlignment.Left;
                    line.LabelTemplateOrientation = LabelOrientation.RadialInward;
                    // The template is sealed after it has been assigned to the line; the returned
                    // template is what the TailNode setter collects.
                    dataTemp.Seal();
                    return dataTemp;
                }
                else {
                    // With port labels off, any combo box or text template is removed and the
                    // plain label is centered.
                    line.LabelTemplate = null;
                    line.LabelHorizontalAlignment = HorizontalAlignment.Center;
                    line.LabelVerticalAlignment = VerticalAlignment.Center;
                    return null;
                }
            }
            catch (Exception e) {
                // Logging adds the device's product to the exception data; an error while doing so
                // is ignored, and the method still returns null.
                try {
                    e.Data["product"] = ((node as Node).Tag as Cfg_BlockDev).Device.Product;
                    Serilog.Log.Logger?.Fatal(e, e.Data.DictionaryToString());
                }
                catch { }
                return null;//exception
            }
        }
        /// <summary> Tworzy w miejscu linii etykiety nazw portów </summary>
        private DataTemplate SetPortLabel(MyLineConnector line) {
            try {
                if (LabelPortVisibility == Visibility.Visible) {
                    DataTemplate dataTemp = new DataTemplate();
                    FrameworkElementFactory stackPanelFactory = new FrameworkElementFactory(typeof(TextBlock));
                    dataTemp.VisualTree = stackPanelFactory;

                    // Text is bound to the line's Label, so later label changes show without a
                    // rebuild; foreground and font weight are copied once, so they follow the line
                    // only after the template is built again.
                    stackPanelFactory.SetBinding(TextBlock.TextProperty, new Binding("Label") { Source = line });
                    stackPanelFactory.SetValue(TextBlock.ForegroundProperty, line.LabelForeground);
                    stackPanelFactory.SetValue(TextBlock.BackgroundProperty, new BrushConverter().ConvertFrom("#CCCCCC"));
                    stackPanelFactory.SetValue(TextBlock.FontWeightProperty, line.LabelFontWeight);
                    // A double left click on this text block swaps it for the port combo box
                    // through Label_PortChanged.
                    stackPanelFactory.AddHandler(TextBlock.MouseDownEvent, new MouseButtonEventHandler(Label_PortChanged));
                    line.LabelVisibility = Visibility.Hidden;

                    line.LabelTemplate = dataTemp;
                    line.LabelTemplateHorizontalAlignment = HorizontalAlignment.Left;
                    line.LabelTemplateOrientation = LabelOrientation.RadialInward;
                    dataTemp.Seal();
                    return dataTemp;
                }
                else {
                    line.LabelTemplate = null;
                    line.LabelHorizontalAlignment = HorizontalAlignment.Center;
                    line.LabelVerticalAlignment = VerticalAlignment.Center;
                    return null;
                }
            }
            catch (Exception e) {
                Serilog.Log.Logger?.Fatal(e, "Data: {Data} | Type: 'SetPortLabel'", e.Data.DictionaryToString());
                return null;//exception
            }
        }
        /// <summary> Event selekcji portów </summary>
        private void Port_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            // One added item, with one removed or with the combo already loaded, means the user
            // changed the choice. Any other shape, such as the initial selection with nothing
            // removed, clears the diagram's selection list instead.
            if (e.RemovedItems.Count == 1 || (sender as ComboBox)?.IsLoaded == true) {
                // Only a single new item is handled. "..." opens a text dialog placed 50 units up
                // and left of the mouse and uses the entered text as the port name; "?" sets
                // nothing; any other item is taken as the port name.
                if (e.AddedItems.Count == 1) {
                    if (e.AddedItems[0].Equals("...")) {
                        Form_Text form = new Form_Text("", "Port label");
                        Point p = Mouse.GetPosition(Application.Current.MainWindow);
                        form.Left = p.X - 50;
                        form.Top = p.Y - 50;
                        form.ShowDialog();
                        SetPortName((sender as DependencyObject).FindAncestor<MyLineConnector>(), form.Text);
                    }
                    else if (e.AddedItems[0].Equals("?")) {

                    }
                    else {
                        SetPortName((sender as DependencyObject).FindAncestor<MyLineConnector>(), e.AddedItems[0].ToString());
                    }
                }
            }
            else {
                (sender as DependencyObject).FindAncestor<DiagramView>().SelectionList.Clear();
            }
        }
        /// <summary> Event kliknięcia myszy w etykietę </summary>
        private void Label_PortChanged(object sender, MouseButtonEventArgs e) {
            // For the primary line HeadNode is this connector's head, and for the secondary line
            // HeadNode is this connector's tail, so the combo box lists the ports of the device at
            // the clicked end.
            if (e.LeftButton == MouseButtonState.Pressed && e.ClickCount == 2) {
                MyLineConnector con = (sender as DependencyObject).FindAncestor<MyLineConnector>();
                SetComboBoxWithPorts(con.HeadNode, con);
            }
        }
        private void SetPortName(MyLineConnector lineConnector, string name) {
            // Nothing happens unless the line's tag is a Cfg_ConnBlock; the Tag setter gives all
            // three inner lines the connector's tag.
            if (lineConnector == null || lineConnector.Tag == null || !(lineConnector.Tag is Cfg_ConnBlock)) { return; }
            // The primary line's port goes to HeadPort and the secondary line's to TailPort; the
            // tag's Update runs for any line that passes the check above.
            if (lineConnector.Equals(_primaryLine)) {
                this.HeadPort = name;
            }
            else if (lineConnector.Equals(_secondaryLine)) {
                this.TailPort = name;
            }
            (lineConnector.Tag as Cfg_ConnBlock).Update(this);
        }
        /// <summary> Unifikacja AllowDeleteProperty  </summary>
        private void SetBindingAllowDelete(MyLineConnector line) {
            // The binding source is this connector, so setting AllowDelete here reaches every
            // inner line.
            BindingOperations.SetBinding(line, LineConnector.AllowDeleteProperty, new Binding() {
                Path = new PropertyPath(AllowDeleteProperty),
                Source = this
            });
        }

        new public IShape TailNode {
            get { return base.TailNode; }
            set {
                base.TailNode = value;
                // The tail node becomes the head of the secondary line, keeping its direction
                // reversed against the primary line.
                _secondaryLine.HeadNode = value; //secondaryLine is smallone
                _transparentLine.TailNode = value;
                _primaryLine.TailNode = value; //primaryLine is the big one
                if (HeadNode != null) {
                    HeadNode.Parents.Remove(TailNode);
                    HeadNode.InNeighbors.Remove(TailNode);
                    TailNode.OutNeighbors.Remove(HeadNode);
                }
                value.Edges.Remove(_primaryLine);
                value.InEdges.Remove(_primaryLine);
                value.OutEdges.Remove(_primaryLine);
                value.Edges.Remove(_secondaryLine);
                value.InEdges.Remove(_secondaryLine);
                value.OutEdges.Remove(_secondaryLine);
                value.Edges.Remove(_transparentLine);
                value.InEdges.Remove(_transparentLine);
                value.OutEdges.Remove(_transparentLine);
                // With the line label visible, the tail end gets a port combo box;
                // SetComboBoxWithPorts still checks LabelPortVisibility and clears the template
                // when port labels are off.
                if (LabelVisibility == Visibility.Visible) {
                    DataTemplate dataTem = SetComboBoxWithPorts(value, _secondaryLine);
                    if (dataTem != null) {
                        fef.Add(dataTem.VisualTree);
                    }
                }
            }
        }
        /// <summary>
        /// Index 0 is the transparent line, 1 the primary and 2 the secondary; any other index
        /// reads null, and writing to it does nothing. A write only replaces the field.
        /// </summary>
        public MyLineConnector this[int i] {
            get {
                switch (i) {
                    default: return null;
                    case 0: return _transparentLine;
                    case 1: return _primaryLine;
                    case 2: return _secondaryLine;
                }
            }
            set {
                switch (i) {
                    default: return;
                    case 0: _transparentLine = value; break;
                    case 1: _primaryLine = value; break;
                    case 2: _secondaryLine = value; break;
                }
            }//set
        }
        public bool AllowDelete {
            get { return (bool)this.GetValue(AllowDeleteProperty); }
            set { base.SetValue(AllowDeleteProperty, value); }
        }
        /// <summary>
        /// Line style and the decorator shapes and styles are read from and written to the primary
        /// line only, since it is the only line drawn.
        /// </summary>
        new public LineStyle LineStyle {
            get { return _primaryLine.LineStyle; }
            set { _primaryLine.LineStyle = value; }
        }
        new public DecoratorShape HeadDecoratorShape {
            get { return _primaryLine.HeadDecoratorShape; }
            set { _primaryLine.HeadDecoratorShape = value; }
        }
        new public DecoratorShape TailDecoratorShape {
            get { return _primaryLine.TailDecoratorShape; }
            set { _primaryLine.TailDecoratorShape = value; }
        }
        new public DecoratorStyle HeadDecoratorStyle {
            get { return _primaryLine.HeadDecoratorStyle; }
            set {
                _primaryLine.HeadDecoratorStyle = value;
            }
        }
        new public DecoratorStyle TailDecoratorStyle {
            get { return _primaryLine.TailDecoratorStyle; }
            set {
                _primaryLine.TailDecoratorStyle = value;
            }
        }
        /// <summary>
        /// Read from the primary line and written to the primary and secondary lines; hiding the
        /// labels also drops their templates, removing any port combo box or port text.
        /// </summary>
        new public Visibility LabelVisibility {
            get { return _primaryLine.LabelVisibility; }
            set {
                _primaryLine.LabelVisibility = value;
                _secondaryLine.LabelVisibility = value;
                if (value != Visibility.Visible) {
                    this._primaryLine.LabelTemplate = null;
                    this._secondaryLine.LabelTemplate = null;
                }
            }
        }
        /// <summary> Etykieta/nazwa połączenia </summary>
        public new string Label {
            get { return this._label; }
            set {
                this._label = value;
                this.UpdateLabel();
            }
        }
        /// <summary> Widoczność etykiet nazw portów używanych w połączeniu na urządzeniu </summary>
        public Visibility LabelPortVisibility {
            get { return _labelPortVisibility; }
            set {
                // The value is stored before UpdateLabel runs, since the port setters read it to
                // choose between port labels and the connection name.
                _labelPortVisibility = value;
                UpdateLabel();
                OnPropertyChanged("LabelPortVisibility");
            }
        }
        /// <summary>
        /// Assigning each port to itself runs its setter, which rebuilds the label or template for
        /// the current LabelPortVisibility and Label.
        /// </summary>
        public void UpdateLabel() {
            this.HeadPort = HeadPort;
            this.TailPort = TailPort;
        }
        /// <summary>
        /// Direct access to the inner lines, for code that has to work on one of them, such as
        /// selection or hit testing.
        /// </summary>
        public MyLineConnector PrimaryLine { get { return _primaryLine; } }
        public MyLineConnector SecondaryLine { get { return _secondaryLine; } }
        public MyLineConnector TransparentLine { get { return _transparentLine; } }
        new public object Tag {
            get { return base.Tag; }
            set {
                // The tag is copied to every inner line, so SetPortName can read the Cfg_ConnBlock
                // from whichever line raised the event.
                base.Tag = value;
                _primaryLine.Tag = value;
                _secondaryLine.Tag = value;
                _transparentLine.Tag = value;
            }
        }
    }
}

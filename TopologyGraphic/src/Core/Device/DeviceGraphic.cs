/*
 * Holds a device front-panel model made of the panel, ports, connectors and LEDs, which
 * XmlSerializer can save to a file or load from a file or string. CreateNodesAll then turns each
 * item into a Syncfusion diagram Node, storing the item in the node's Tag. Port and connector
 * nodes are parented to the panel node. The built nodes are kept in private lists that
 * GetNodePorts, GetNodePort and GetNodeFrontpanel read, so those return only defaults or empty
 * results until CreateNodesAll has run. IsEditable should be chosen before building, because it
 * decides label visibility and port context menus. CreateNodesAll also passes Dev to the panel.
 */
using IXNEREN.Translates;
using ShareIxneren.Interfaces;
using Syncfusion.Windows.Diagram;
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Xml.Serialization;
using TopologyGraphic.Core.Device.Items;
using TopologyGraphic.Global;
using TopologyGraphic.Utility;

namespace TopologyGraphic.Core.Device
{
    /// <summary>
    /// Front-panel picture of a device: panel, ports, connectors and LEDs, serializable to XML and
    /// turned into diagram nodes.
    /// </summary>
    public class DeviceGraphic : GraphicGraphic
    {
        #region Variables

        /// <summary>
        /// These public fields are what XmlSerializer writes and reads as the device description;
        /// deserialization fills them on a fresh instance.
        /// </summary>
        public TopologyGraphic.Core.Device.Items.Frontpanel Frontpanel = new Items.Frontpanel();
        public List<PortBase> Ports = new List<PortBase>();
        public List<Connector> Connectors = new List<Connector>();
        public List<LED> LEDS = new List<LED>();

        /// <summary>
        /// Private node caches are never serialized; only CreateNodesAll fills them, and the
        /// getters below read them.
        /// </summary>
        Node _frontpanelNode = new Node();
        List<Node> _portsNode = new List<Node>();
        List<Node> _ledsNode = new List<Node>();
        List<Node> _connectorsNode = new List<Node>();

        IDevice _dev;
        Cfg_Topology _topology;

        /// <summary>
        /// With the default false, built nodes hide their labels and ports get the detail context
        /// menu.
        /// </summary>
        bool _isEditable = false;

        [XmlIgnore]
        public ToolTip SupplyToolTip = new ToolTip();
        [XmlIgnore]
        public ToolTip IOToolTip = ConnectorToolTip.AddToolTip(ConnectorToolTipType.IO);

        #endregion

        #region Properties

        [XmlIgnore]
        public IDevice Dev
        {
            get { return _dev; }
            // Null is ignored, so once set Dev can never be cleared.
            set { if (value != null) _dev = value; }
        }

        [XmlIgnore]
        public TopologyGraphic.Global.TopologyManager TopologyManager
        {
            get;
            set;
        }

        public bool IsEditable
        {
            get { return _isEditable; }
            // Editing is switched in GraphicElement globally, not just for this instance.
            set
            {
                _isEditable = value;
                GraphicElement.AllowEdit(_isEditable);
            }
        }

        #endregion

        #region Constructors

        public DeviceGraphic()
        {
            // Every Supply connector built by this instance shares this one ToolTip object, so
            // changing its Content updates all of them at once.
            SupplyToolTip.Content = Translate.GetConfigString("Supply") + ":\r\nOFFLINE";
        }

        /// <summary>
        /// Takes the panel, ports, connectors and LEDs from the loaded file.
        /// </summary>
        public DeviceGraphic(string xmlFile) : this()
        {
            DeviceGraphic loaded = LoadXmlFile(xmlFile);
            Frontpanel = loaded.Frontpanel;
            Ports = loaded.Ports;
            Connectors = loaded.Connectors;
            LEDS = loaded.LEDS;
            // Assigning the field bypasses the setter, so AllowEdit is not called again here.
            _isEditable = loaded._isEditable;
        }

        #endregion

        #region Methods

        /// <summary>
        /// FileMode.Create overwrites any existing file.
        /// </summary>
        public void SaveXml(string xmlDestination)
        {
            using (System.IO.FileStream stream = new System.IO.FileStream(xmlDestination, System.IO.FileMode.Create))
            {
                // Public read/write members are written, including IsEditable; the XmlIgnore
                // members and private node lists are left out.
                XmlSerializer serializer = new XmlSerializer(typeof(DeviceGraphic));
                serializer.Serialize(stream, this);
            }
        }

        public static DeviceGraphic LoadXmlFile(string xmlFile)
        {
            try
            {
                using (System.IO.FileStream stream = new System.IO.FileStream(xmlFile, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    XmlSerializer s = new XmlSerializer(typeof(DeviceGraphic));
                    // XmlSerializer builds the result through the parameterless constructor, so
                    // the tooltips are set up. When the XML holds an IsEditable element, its
                    // setter runs and calls GraphicElement.AllowEdit during loading.
                    return (DeviceGraphic)s.Deserialize(stream);
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        public static DeviceGraphic LoadXmlString(string xmlString)
        {
            try
            {
                using (System.IO.StringReader stringreader = new System.IO.StringReader(xmlString))
                {
                    XmlSerializer s = new XmlSerializer(typeof(DeviceGraphic));
                    // Same deserialization as LoadXmlFile, reading from an in-memory string
                    // instead of a file.
                    return (DeviceGraphic)s.Deserialize(stringreader);
                }

            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds the panel node first, since ports and connectors take it as ParentNode. The node
        /// lists are appended, not cleared, so a second call doubles the entries in GetNodePorts.
        /// </summary>
        public List<Node> CreateNodesAll()
        {
            List<Node> nodes = new List<Node>();

            try
            {
                // Each call replaces the stored panel node, while the port, connector and LED
                // lists keep growing.
                _frontpanelNode = Frontpanel.CreateNode(Dev);
                nodes.Add(_frontpanelNode);

                foreach (var item in Ports)
                {
                    Node tmpNode = item.CreateNode();
                    // The Tag keeps the PortBase so that GetNodePort can cast it back and compare
                    // names.
                    tmpNode.Tag = item;
                    tmpNode.Level = 0;
                    tmpNode.Label = item.Name;
                    tmpNode.ParentNode = _frontpanelNode;

                    // In view mode ports get the detail context menu and hidden labels; in edit
                    // mode they keep their labels and get no menu.
                    if (!IsEditable)
                    {
                        tmpNode.ContextMenu = DiagramContextMenu.AddContextMenu(DiagramContextMenuType.DevicePortDetail);
                        tmpNode.LabelVisibility = System.Windows.Visibility.Hidden;
                    }

                    nodes.Add(tmpNode);

                    _portsNode.Add(tmpNode);
                }

                foreach (var item in Connectors)
                {
                    Node tmpNode = item.CreateNode();
                    tmpNode.Tag = item;
                    tmpNode.Level = 0;
                    tmpNode.Label = item.Name;
                    tmpNode.IsDragConnectionOver = false;
                    // Connectors get no connection ports, so links cannot be drawn from them.
                    tmpNode.Ports.Clear();
                    tmpNode.AddConnectionPortEnabled = false;

                    // Connector types other than Supply and IO get no tooltip.
                    switch (item.Type)
                    {
                        case PortType.Supply:                            
                            // Int32.MaxValue keeps the tooltip open while the pointer stays, for
                            // live status.
                            ToolTipService.SetShowDuration(tmpNode, Int32.MaxValue);
                            ToolTipService.SetToolTip(tmpNode, SupplyToolTip);
                            break;

                        case PortType.IO:
                            ToolTipService.SetShowDuration(tmpNode, Int32.MaxValue);
                            ToolTipService.SetToolTip(tmpNode, IOToolTip);
                            break;
                    }

                    tmpNode.ParentNode = _frontpanelNode;

                    if (!IsEditable)
                        tmpNode.LabelVisibility = System.Windows.Visibility.Hidden;

                    nodes.Add(tmpNode);

                    _connectorsNode.Add(tmpNode);
                }

                // LED nodes are given no ParentNode and no context menu, and each one shows the
                // ToolTip object held by its own LED item.
                foreach (var item in LEDS)
                {
                    Node tmpNode = item.CreateNode();
                    tmpNode.Tag = item;
                    tmpNode.Level = 0;
                    tmpNode.Label = item.Name;

                    ToolTipService.SetShowDuration(tmpNode, Int32.MaxValue);
                    ToolTipService.SetToolTip(tmpNode, item.ToolTip);

                    if (!IsEditable)
                        tmpNode.LabelVisibility = System.Windows.Visibility.Hidden;

                    nodes.Add(tmpNode);

                    _ledsNode.Add(tmpNode);
                }

                return nodes;
            }
            catch (System.Exception ex)
            {

                throw ex;
            }
        }

        public List<Node> GetNodePorts()
        {
            // Returns the stored list itself, not a copy, so callers see any nodes added by later
            // builds.
            return _portsNode;
        }

        /// <summary>
        /// Exact, case-sensitive match on the port name; returns null if no port matches.
        /// </summary>
        public Node GetNodePort(string interfaceName)
        {
            foreach (var item in _portsNode)
            {
                if (((PortBase)item.Tag).Name.Equals(interfaceName))
                {
                    return item;
                }
            }
            return null;
        }

        public Node GetNodeFrontpanel()
        {
            return _frontpanelNode;
        }

        /// <summary>
        /// Searches the model's Ports rather than the built nodes, so it works before
        /// CreateNodesAll. It returns the first port whose ID matches, or null if none does.
        /// </summary>
        public PortBase GetPort(Guid id)
        {
            foreach (var item in Ports)
            {
                if (item.ID.Equals(id))
                    return item;
            }
            return null;
        }

        #endregion
    }
}

using Serilog;
using ShareIxneren;
using ShareIxneren.Interfaces;
using Syncfusion.Windows.Diagram;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;
using TopologyGraphic.ExtSyncfusion;
using TopologyGraphic.ExtSyncfusion.Connectors;
using TopologyGraphic.Global;
using TopologyGraphic.Core.Topology;

namespace TopologyGraphic.Core
{
    public abstract class GraphicGraphic : INotifyPropertyChanged
    {
        #region --Field------------------------------------------------------------------------------------------

        private Cfg_Topology _topology;
        private InfoMode _infoMode;
        private ObservableCollection<IxnerenLineConnector> _lineList = new ObservableCollection<IxnerenLineConnector>();
        private ObservableCollection<Node> _nodeList = new ObservableCollection<Node>();
        private IxnerenLineComparer comparer = new IxnerenLineComparer();

        #endregion

        #region --Factory-----------------------------------------------------------------------------------------
        public GraphicGraphic() { }
        #endregion

        #region --Events------------------------------------------------------------------------------------------------

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            // The handler is copied before the null check, so a watcher unsubscribing on another
            // thread cannot cause a null call here.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        #endregion

        #region --Method------------------------------------------------------------------------------------------------
        /// <summary>
		/// Add a line to this Graphic.Add
		/// </summary>
		/// <param name="line"></param>
		/// <returns>Retorna true se a conexão for adicionada, caso contrário retorn false. Ou seja: retorna false se ja exixtir a ligação.</returns>
		public bool AddLine(IxnerenLineConnector line)
        {
            // Duplicates are detected with IxnerenLineComparer rather than reference equality, so a
            // separate connector instance describing an existing connection is rejected.
            bool containsLine = ContainLine(line);

            if (!containsLine)
            {
                _lineList.Add(line);
            }
            return !containsLine;
        }
        /// <summary>
		/// Add a ListNode to this Graphic.Add
		/// </summary>
		/// <param name="node"></param>
		/// <returns>Retorna false se o Node já existir na lista</returns>
		public virtual bool AddNode(Node node)
        {
            // Node duplicates use the node's own Equals, unlike lines, which go through the
            // comparer.
            bool isContain = _nodeList.Contains(node);
            if (!isContain)
            {
                _nodeList.Add(node);
            }
            return !isContain;
        }

        /// <summary>
		/// Remove a line to this Graphic.Remove
		/// </summary>
		/// <param name="line">The connection.</param>
		/// <returns>Retorna true se a conexão for removida, caso contrário retorna false. Ou seja: retorna false se não exixtir a ligação.</returns>
		public bool RemoveLine(MyLineConnector line)
        {
            // SingleOrDefault throws if more than one stored line has this primary line; when none
            // matches it yields null, and removing null from the collection returns false.
            return _lineList.Remove(_lineList.SingleOrDefault(x => x.PrimaryLine.Equals(line)));
        }

        /// <summary>
		/// Clear line to this Graphic.Remove
		/// </summary>
		public void ClearLines()
        {
            _lineList.Clear();
        }

        public bool RemoveNode(Node node)
        {
            return _nodeList.Remove(node);
        }

        public void ClearNodes()
        {
            _nodeList.Clear();
        }
        /// <summary>
		/// Determines whether line is in this
		/// </summary>
		/// <param name="line"></param>
		/// <returns>returns true if the connection is already present</returns>
		public bool ContainLine(IxnerenLineConnector line)
        {
            return _lineList.Contains(line, comparer);
        }


        /// <summary>
        /// Determines whether line is in this
        /// </summary>
        public bool ContainLine(Node nodeA, Node nodeB, string portA, string portB)
        {
            // Scans every stored line and stops at the first match; with no lines the answer is
            // false.
            foreach (var item in _lineList.OfType<IxnerenLineConnector>())
            {
                if (IxnerenLineComparer.Equals(nodeA, nodeB, portA, portB, item))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
		/// Return a list contain of all line per this Graphic
		/// </summary>
		/// <value>
		/// The lines per node.
		/// </value>
		public IEnumerable<IxnerenLineConnector> Lines { get => _lineList; }

        /// <summary>
		/// Return a list of all grafic node list.
		/// </summary>
		/// <value>
		/// Node List graphic.
		/// </value>
        [XmlIgnore]
        public ObservableCollection<Node> Nodes { get => _nodeList; }


        /// <summary>
		/// Return a line list founded in the device connections.
		/// </summary>
		/// <param name="device">The device.</param>
		/// <param name="port">The port is required if this device content another device.</param>
		/// <returns>List of lines</returns>
		public IEnumerable<MyLineConnector> FindLine(IDevice device, string port)
        {
            var list = new List<MyLineConnector>();
            foreach (var line in Lines)
            {
                // Each stored line can return several matches for the device and port, so the
                // results are flattened into a single list; an empty list means no line touches
                // the device.
                var findline = line.Where(device, port);
                list.AddRange(findline);
            }
            return list;
        }


        /// <summary>
		/// Gets a list of all Syncfusion Node ligate the current device.
		/// </summary>
		/// <param name="device">The device.</param>
		/// <returns>List of Node</returns>
		public IEnumerable<Node> FindNode(IDevice device)
        {
            // This is an iterator, so Nodes is read lazily while the caller enumerates; changing
            // Nodes during that enumeration makes ObservableCollection throw.
            foreach (Node item in Nodes)
            {
                if (item.Tag != null)
                {
                   
                    // Only nodes whose Tag is a Cfg_BlockDev are matched; nodes with any other
                    // Tag, or no Tag, are skipped.
                    if (item.Tag is Cfg_BlockDev && (item.Tag as Cfg_BlockDev).Device.Equals(device))
                    {
                     
                            yield return item;
              
                    }
                }
            }
        }

        #endregion

        #region --Properties--------------------------------------------------------------------------------------------

        public Cfg_Topology Topology
        {
            get => _topology;
            // Unlike InfoMode, replacing the topology raises no PropertyChanged, so bound views
            // are not told.
            set
            {
                _topology = value;
            }
        }

        public InfoMode InfoMode
        {
            get { return _infoMode; }
            set
            {
                // Notifies only on a real change, so setting the same mode again raises no
                // PropertyChanged.
                if (_infoMode != value)
                {
                    _infoMode = value;
                    OnPropertyChanged(nameof(InfoMode));
                }
            }
        }

        #endregion
    }
}

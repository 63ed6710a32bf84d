/*
 * Defines the abstract diagram node that every block type derives from. It holds position, size,
 * rotation, label and an optional topology link, and its setters raise AnyChangeEvent only when a
 * value actually changes. A second channel, PropertyChanged, reports derived display values such
 * as DisplayName and FormattedString, which have no setters of their own. Assigning a topology
 * copies its label, subscribes to later label edits and registers the topology in
 * Model.Instance.Topologies unless an equal one is already listed. Lookups in collections use
 * EqualsSimple and GetHashCodeSimple, which each subclass supplies.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Collections;
using System.Windows.Controls;
using System.Windows;
using Syncfusion.Windows.Diagram;
using ShareIxneren.Interfaces;
using TopologyGraphic.ExtSyncfusion;
using System.Xml.Serialization;
using IXNEREN.Share;
using IXNEREN.Translates;
using System.Windows.Media;
using TopologyGraphic.Global.Events;

namespace TopologyGraphic.Global
{
    /// <summary>
    /// Reprezentuje blok na Diagramu.
    /// Reprezentuje uzel v grafe.
    /// </summary>
    [XmlInclude(typeof(Cfg_BlockDev))]
    [XmlInclude(typeof(Cfg_BlockRing))]
    [XmlInclude(typeof(Cfg_BlockRstp))]
    [XmlInclude(typeof(Cfg_BlockTopology))]
    public abstract class Cfg_Block : IId, INotifyPropertyChanged, IFormattedLabel
    {
        /// <summary>
        /// Public backing field for Rotation; writing it directly skips the change check and
        /// AnyChangeEvent.
        /// </summary>
        public double _rotation;

        /// <summary>
        /// Subclasses read and write this field directly, which skips the label copy, subscription
        /// and model registration done by the base Topology setter.
        /// </summary>
        protected Cfg_Topology _topology;

        /// <summary>
        /// InsertManually and InsertAutomatically are kept from both being true by their setters;
        /// both may be false.
        /// </summary>
        private bool _insertManually;

        private bool _insertAutomatically;

        public string _label;

        /// <summary>
        /// NaN in OffsetX and OffsetY means the block is not placed yet, which IsInserted checks.
        /// Id and TopologyId start at -1.
        /// </summary>
        public Cfg_Block()
        {
            OffsetX = double.NaN;
            OffsetY = double.NaN;
            Width = double.NaN;
            Height = double.NaN;
            Rotation = double.NaN;
            InsertManually = true;
            Label = "";
            Errors = new List<string>();
            Warnings = new List<string>();
            Id = -1;
        }

        /// <summary>
        /// Copies geometry, label, relative position and ids, but not Errors, Warnings or the
        /// insert flags. Reading src.TopologyId yields its topology's Id if it has one, and
        /// assigning TopologyId detaches any topology object here. The copy therefore ends up
        /// holding only the id.
        /// </summary>
        internal void CopyFrom(Cfg_Block src)
        {
            OffsetX = src.OffsetX;
            OffsetY = src.OffsetY;
            Width = src.Width;
            Height = src.Height;
            Rotation = src.Rotation;
            Label = src.Label;
            RelativePosition = src.RelativePosition;
            Id = src.Id;
            TopologyId = src.TopologyId;
        }

        /// <summary>
        /// X souřadnice uzlu.
        /// </summary>
        public double OffsetX
        {
            get => _offsetX;
            set
            {
                // NaN never equals itself, so assigning NaN over NaN still counts as a change and
                // raises AnyChangeEvent; the same holds for the other double setters.
                if (_offsetX != value)
                {
                    _offsetX = value;
                    OnAnyChangeEvent("OffsetX");
                }
            }
        }
        private double _offsetX;


        /// <summary>
        /// Y souřadnice uzlu.
        /// </summary>
        public double OffsetY
        {
            get => _offsetY;
            set
            {
                if (_offsetY != value)
                {
                    _offsetY = value;
                    OnAnyChangeEvent("OffsetY");
                }
            }
        }
        private double _offsetY;


        /// <summary>
        /// Šířka uzlu.
        /// </summary>
        public double Width
        {
            get => _width;
            set
            {
                if (_width != value)
                {
                    _width = value;
                    OnAnyChangeEvent("Width");
                }
            }
        }
        private double _width;


        /// <summary>
        /// Výška uzlu.
        /// </summary>
        public double Height
        {
            get => _height;
            set
            {
                if (_height != value)
                {
                    _height = value;
                    OnAnyChangeEvent("Height");
                }
            }
        }
        private double _height;


        /// <summary>
        /// Natočení uzlu ve stupních.
        /// Udává natočení uzlu vůči své ose X.
        /// </summary>
        public double Rotation
        {
            get => _rotation;
            set
            {
                if (_rotation != value)
                {
                    _rotation = value;
                    OnAnyChangeEvent("Rotation");
                }
            }
        }

        /// <summary>
        /// Přezdívka topologie.
        /// Pokud uživatel neurčí vlastní, bere se hodnota z topologie.
        /// </summary>
        public string Label
        {
            get => _label;
            set
            {
                // The comparison uses the untruncated value. Re-assigning the same long text
                // therefore differs from the stored 12-character prefix and raises the event
                // again.
                if (_label != value)
                {
                    if (value != null)
                    {
                        // Keeps at most 12 characters, so a 16-character label "ABCDEFGHIJKLMNOP"
                        // is stored as "ABCDEFGHIJKL". Null is stored as an empty string.
                        _label = value.Length <= 12 ? value : value.Substring(0, 12);
                    }
                    else
                    {
                        _label = string.Empty;
                    }
                    OnAnyChangeEvent("Label");
                }
            }
        }

    
        /// <summary>
        /// Hlášky, chyby.
        /// </summary>
        [XmlIgnore]
        public List<string> Errors { get; set; }
       
        /// <summary>
        /// Hlášky, varování.
        /// </summary>
        [XmlIgnore]
        public List<string> Warnings { get; set; }

        /// <summary>
        /// Topologie v rámci bloku. Slouží k logickému seskupení bloků.
        /// </summary>
        [XmlIgnore]
        public virtual Cfg_Topology Topology {
            get => _topology;
            set
            {
                // Null is ignored, so this property cannot detach a topology; the TopologyId
                // setter does that instead.
                if (value != null)
                {
                    _topology = value;                   
                    OnAnyChangeEvent("Topology");
                    Label = _topology.Label;

                    // Makes later label edits on the topology reach this block through
                    // OnTopologyLabelChanged.
                    Topology.PropertyChanged += OnTopologyLabelChanged;

                                       
                    // Uses the topology's simple comparer, so an equal topology already in the
                    // model list is not added a second time.
                    if (!Model.Instance.Topologies.Contains(value, Cfg_Topology.EqualityComparerSimple))
                    {
                        Model.Instance.Topologies.Add(value);
                    }
                }
            }
        }

        protected int _TopologyId = -1;
        public int TopologyId 
        { 
            // While a topology object is attached, its Id overrides and refreshes the stored
            // value, so serialization writes the topology's current id.
            get
            {
                if (_topology != null)
                {
                    _TopologyId = Topology.Id;
                }

                return _TopologyId;
            }
            set
            {
                // Assigning an id drops the attached topology object, so the getter afterwards
                // returns the stored number.
                if (_topology != null)
                {
                    _topology = null;
                }

                if (_TopologyId != value)
                {
                    _TopologyId = value;
                    OnAnyChangeEvent("TopologyId");
                }
            }
        }

        /// <summary>
        /// Hrany uzlu.
        /// </summary>
        [XmlIgnore]
        public IEnumerable<Cfg_ConnBlock> Edges
        {
            get
            {
                // Filters the model's connection list lazily on each enumeration, matching the
                // block at either end with object equality rather than EqualsSimple.
                return Model.Instance.Connections.Where(x => Equals(x.BlockHead, this) || Equals(x.BlockTail, this));
            }
        }

        /// <summary>
        /// Aktualizuje pozice uzlu.
        /// </summary>
        public virtual void Update(Node srcNode)
        {
            OffsetX = srcNode.OffsetX;
            OffsetY = srcNode.OffsetY;
            Width = srcNode.Width;
            Height = srcNode.Height;
        }

        public event PropertyChangedEventHandler AnyChangeEvent;
        protected void OnAnyChangeEvent(string propertyName)
        {
            AnyChangeEvent?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        internal event AfterConnectingLineEventHandler AfterConnectingLineEvent;
         
        /// <summary>
        /// Passes the connector and the action that happened to it to every
        /// AfterConnectingLineEvent subscriber.
        /// </summary>
        internal void OnAfterConnectingLineEvent(IxnerenLineConnector line, ConnectingLineAction action)
        {
            AfterConnectingLineEvent?.Invoke(this, new AfterConnectingLineEventArgs(line) { Action = action });
        }

        public override string ToString()
        {
            // Drops the last two characters of the formatted text, such as a trailing line break.
            // The text must have at least two characters, or Substring throws
            // ArgumentOutOfRangeException.
            var ret = FormattedString.Text;
            return ret.Substring(0, ret.Length - 2);
        }

        /// <summary>
        /// Bude se řešit manuálně zanesením přes GUI.
        /// </summary>
        public bool InsertManually
        {
            get => _insertManually;
            set
            {
                // Clearing the other flag first keeps the two flags from both being true. Setting
                // false does not recurse, so the pair of setters always terminates.
                if (value)
                {
                    InsertAutomatically = false;
                }

                if (_insertManually != value)
                {
                    _insertManually = value;
                    OnAnyChangeEvent("InsertManually");
                }
            }
        }

        /// <summary>
        /// Bude se řešit automaticky dle typu topologie, 
        /// do kterého uzel patří.
        /// </summary>
        public bool InsertAutomatically
        {
            get => _insertAutomatically;
            set
            {
                if (value)
                {
                    InsertManually = false;
                }

                if (_insertAutomatically != value)
                {
                    _insertAutomatically = value;
                    OnAnyChangeEvent("InsertAutomatically");
                }
            }
        }

        [XmlIgnore]
        /// <summary>
        /// Jméno zobrazené v diagramu.
        /// </summary>
        public string DisplayName => ToString();

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Raises PropertyChanged for both derived properties, because neither has a setter that
        /// could signal the change itself.
        /// </summary>
        protected void DisplayNameChanged()
        {
            OnPropertyChanged("DisplayName");
            OnPropertyChanged("FormattedString");
        }

        protected virtual FormattedText GetFormattedString()
        {
            return GetFormattedString(Label);
        }

        protected FormattedText GetFormattedString(string text)
        {
            // Renders the text in Verdana 11 black with the current culture; subclasses pass their
            // composed multi-line text here.
            return new FormattedText(text, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface("Verdana"), 11, Brushes.Black);
        }

        [XmlIgnore]
        public bool IsInserted => !double.IsNaN(OffsetX) && !double.IsNaN(OffsetY);

        [XmlIgnore]
        public FormattedText FormattedString
        {
            get
            {
                // A new FormattedText is built on each read through the overridable
                // GetFormattedString.
                return GetFormattedString();
            }
        }

        public int Id { get; set; }

        public Vector RelativePosition
        {
            get
            {
                return relativePosition;
            }
            set
            {
                if (relativePosition != value)
                {
                    relativePosition = value;
                    OnAnyChangeEvent("RelativePosition");
                }
            }
        }

        /// <summary>
        /// Blocks start with a relative position of (0, 5). Vector compares by value, so assigning
        /// an equal vector raises no event.
        /// </summary>
        Vector relativePosition = new Vector(0, 5);

        /// <summary>
        /// Adapts the virtual EqualsSimple and GetHashCodeSimple to IEqualityComparer for LINQ and
        /// collection lookups.
        /// </summary>
        protected class EqualityComparer : IEqualityComparer<Cfg_Block>
        {
            bool IEqualityComparer<Cfg_Block>.Equals(Cfg_Block x, Cfg_Block y)
            {
                return x.EqualsSimple(y);
            }

            int IEqualityComparer<Cfg_Block>.GetHashCode(Cfg_Block obj)
            {
                return obj.GetHashCodeSimple();
            }
        }

        [XmlIgnore]
        public static IEqualityComparer<Cfg_Block> EqualityComparerSimple
        {
            get
            {
                // A new comparer instance is returned on each read.
                return new EqualityComparer();
            }
        }

        /// <summary>
        /// The interface members throw NotSupportedException; callers that need text must use the
        /// class's own FormattedString property.
        /// </summary>
        FormattedText IFormattedLabel.FormattedString => throw new NotSupportedException();

        string IFormattedLabel.UnformattedString => throw new NotSupportedException();

        /// <summary>
        /// Reacts only to the topology's Label property: it copies the label, with the same
        /// 12-character cut, and refreshes both display properties.
        /// </summary>
        protected virtual void OnTopologyLabelChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(Cfg_Topology.Label)))
            {
                var topology = sender as Cfg_Topology;
                if (topology != null)
                {
                    Label = topology?.Label;
                    OnPropertyChanged(nameof(FormattedString));
                    OnPropertyChanged(nameof(DisplayName));
                }
            }
        }

        /// <summary>
        /// Subclasses define which fields make two blocks the same node.
        /// </summary>
        public abstract bool EqualsSimple(object obj);

        public abstract int GetHashCodeSimple();
    }
}

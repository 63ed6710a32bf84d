/*
 * Models a diagram line between a head and a tail block, each with an optional port, and reports
 * edits through AnyChangeEvent and PortHeadChanged/PortTailChanged. Port events are expressed in
 * the line's unswapped orientation: OnPortChanged maps the changed end through IsSwapped, and the
 * item_* handlers map incoming events back. Because of this, lines added to SameLines pass their
 * port edits to this line. CompareTo and IsEquals decide whether two lines join the same ends in
 * either direction. A ring block matches any of its member devices, and any ring turns off port
 * checks. Blocks are serialized only through their ids, and SameLines only through SameLinesXml.
 */
using ShareIxneren.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Xml.Serialization;
using TopologyGraphic.ExtSyncfusion;
using TopologyGraphic.Global.Events;

namespace TopologyGraphic.Global
{
    public class Cfg_ConnBlock : DependencyObject, IId, IComparable<Cfg_ConnBlock>
    {
        /// <summary>
        /// Adapts EqualsSimple and GetHashCodeSimple to IEqualityComparer so LINQ and hashed
        /// collections group lines that join the same ends in either direction.
        /// </summary>
        protected class EqualityComparer : System.Collections.Generic.IEqualityComparer<Cfg_ConnBlock>
        {
            bool System.Collections.Generic.IEqualityComparer<Cfg_ConnBlock>.Equals(Cfg_ConnBlock x, Cfg_ConnBlock y)
            {
                return x.EqualsSimple(y);
            }

            int System.Collections.Generic.IEqualityComparer<Cfg_ConnBlock>.GetHashCode(Cfg_ConnBlock obj)
            {
                return obj.GetHashCodeSimple();
            }
        }


        /// <summary>
        /// A new line has no id (-1), is unswapped and is not manual. Only this constructor
        /// subscribes to SameLines, so only lines built here take over the port edits of lines
        /// added to it.
        /// </summary>
        public Cfg_ConnBlock()
        {
            InsertedManually = false;
            IsSwapped = false;
            this.Id = -1;

            #region SameLines

            SameLines.CollectionChanged += SameLines_CollectionChanged;

            #endregion
        }
        /// <summary>
        /// Copies ends, ports, label and swap flag, but not Id or SameLines. It does not run the
        /// parameterless constructor, so Id stays 0 and SameLines gets no CollectionChanged
        /// handler. Label is read through its getter, so a collapsed ring line stores the generated
        /// ring text as its own label.
        /// </summary>
        public Cfg_ConnBlock(Cfg_ConnBlock src)
        {
            InsertedManually = src.InsertedManually;
            BlockHead = src.BlockHead;
            BlockTail = src.BlockTail;
            PortHead = src.PortHead;
            PortTail = src.PortTail;
            this.Label = src.Label;
            this.IsSwapped = src.IsSwapped;
        }

        /// <summary>
        /// Raises PortHeadChanged or PortTailChanged in unswapped terms. Example: with IsSwapped
        /// true, a PortHead edit raises PortTailChanged, while the node passed is still the current
        /// BlockHead. Nothing is raised during SwapLine or when the new port is null.
        /// </summary>
        private void OnPortChanged(Port portType, string oldPort, string newPort)
        {
            if (this._swapInProgress)
                return;

            var portTypeUR = portType;
            if (IsSwapped)
                portTypeUR = portType == Port.Head ? Port.Tail : Port.Head;


            var node = portType == Port.Head ? BlockHead : BlockTail;
            switch (portTypeUR)
            {
                #region PortHead
                case Port.Head:
                    if (oldPort == null && newPort != null)
                        OnPortHeadChanged(this, new PortChangedEventArgs(node, newPort));
                    else if (oldPort != null && newPort != null)
                        OnPortHeadChanged(this, new PortChangedEventArgs(node, oldPort, newPort));
                    break;
                #endregion
                #region PortTail
                case Port.Tail:
                    if (oldPort == null && newPort != null)
                        OnPortTailChanged(this, new PortChangedEventArgs(node, newPort));
                    else if (oldPort != null && newPort != null)
                        OnPortTailChanged(this, new PortChangedEventArgs(node, oldPort, newPort));
                    break;
                    #endregion
            }
        }

        /// <summary>
        /// Listened to by lines that hold this one in their SameLines.
        /// </summary>
        public event PortChangedEventHandler PortHeadChanged;
        public event PortChangedEventHandler PortTailChanged;
        /// <summary>
        /// Raised by the setters below, only when the value actually changes, with the property's
        /// name.
        /// </summary>
        public event PropertyChangedEventHandler AnyChangeEvent;
        protected void OnAnyChangeEvent(string propertyName)
        {
            AnyChangeEvent?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Handles PortTailChanged from a line in SameLines. The event names the unswapped end, so
        /// a swapped line stores the value in PortHead. The setters skip equal values, so lines
        /// that list each other stop echoing once their ports match.
        /// </summary>
        private void item_PortTailChanged(object sender, PortChangedEventArgs e)
        {
            if (IsSwapped)
            {
                PortHead = e.NewPort;
            }
            else
            {
                PortTail = e.NewPort;
            }
        }
        /// <summary>
        /// Mirror of item_PortTailChanged for the head: a swapped line stores the value in
        /// PortTail.
        /// </summary>
        private void item_PortHeadChanged(object sender, PortChangedEventArgs e)
        {
            if (IsSwapped)
            {
                PortTail = e.NewPort;
            }
            else
            {
                PortHead = e.NewPort;
            }
        }

        /// <summary>
        /// True only for an object of exactly this type that CompareTo matches. CompareTo returns
        /// only 0 or -1.
        /// </summary>
        protected bool EqualsSimple(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
                return false;
            if (CompareTo((Cfg_ConnBlock)obj) != -1)
                return true;
            else
                return false;
        }
        /// <summary>
        /// CompareTo lets a device end match a ring holding that device and ignores ports whenever
        /// a ring is involved, so neither blocks nor ports can feed the hash; all lines share one
        /// hash and EqualsSimple decides.
        /// </summary>
        protected int GetHashCodeSimple()
        {
            return 0;
        }
        /// <summary>
        /// Each read returns a fresh comparer with no state.
        /// </summary>
        public static IEqualityComparer<Cfg_ConnBlock> EqualityComparerSimple
        {
            get { return new EqualityComparer(); }
        }

        protected virtual void OnPortHeadChanged(object sender, PortChangedEventArgs e)
        {
            PortHeadChanged?.Invoke(this, e);
        }
        protected virtual void OnPortTailChanged(object sender, PortChangedEventArgs e)
        {
            PortTailChanged?.Invoke(this, e);
        }

        private int _id;
        /// <summary>
        /// Id and the other plain setters below raise AnyChangeEvent only when the value differs.
        /// </summary>
        public int Id {
            get { return _id; }
            set
            {
                if(_id != value)
                {
                    _id = value;
                    OnAnyChangeEvent(nameof(Id));
                }
            }
        }
        private bool _insertedManually;
        public bool InsertedManually {
            get { return _insertedManually; }
            set
            {
                if (_insertedManually != value)
                {
                    _insertedManually = value;
                    OnAnyChangeEvent(nameof(InsertedManually));
                }
            }
        }

        /// <summary>
        /// BlockHead and BlockTail are not serialized, so after loading only these cached ids
        /// identify the ends; -1 means unset.
        /// </summary>
        private int _BlockHeadId = -1;
        private int _BlockTailId = -1;
        [XmlIgnore] public Cfg_Block BlockHead { get; set; }
        [XmlIgnore] public Cfg_Block BlockTail { get; set; }
        private string _portHead;
        public string PortHead {
            get { return _portHead; }
            set
            {
                // A null stored port compares as "". So assigning "" to a null port does nothing
                // and leaves it null. Assigning null over "1" clears it and raises AnyChangeEvent,
                // but no port event, because the new port is null.
                string oldValue = this._portHead == null ? "" : this._portHead;
                if(!String.Equals(oldValue, value))
                {
                    this._portHead = value;
                    // Port events run before AnyChangeEvent, so SameLines listeners are updated
                    // first.
                    OnPortChanged(Port.Head, oldValue, value);
                    OnAnyChangeEvent(nameof(PortHead));
                }
            }
        }
        /// <summary>
        /// WPF dependency property with a default of ""; its callback repeats PortHead's
        /// null-as-empty check before raising the port and change events.
        /// </summary>
        public static readonly DependencyProperty PortTailProperty = DependencyProperty.Register("PortTail", typeof(string), typeof(Cfg_ConnBlock), new FrameworkPropertyMetadata("", new PropertyChangedCallback(OnPortTailChanged)));
        public string PortTail
        {
            get { return (string)GetValue(PortTailProperty); }
            set { SetValue(PortTailProperty, value); }
        }
        private static void OnPortTailChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            string oldValue = e.OldValue == null ? "" : (string)e.OldValue;
            if (!String.Equals(oldValue, (string)e.NewValue))
            {
                (d as Cfg_ConnBlock).OnPortChanged(Port.Tail, oldValue, (string)e.NewValue);
                (d as Cfg_ConnBlock).OnAnyChangeEvent(nameof(PortTail));
            }
        }
        /// <summary>
        /// Reading refreshes the cached id from BlockHead when one is attached. A value that is set
        /// therefore only holds while BlockHead is null, as after deserialization.
        /// </summary>
        public int BlockHeadId {
            get {
                if (BlockHead != null)
                    this._BlockHeadId = BlockHead.Id;
                return _BlockHeadId;
            }
            set {
                if(_BlockHeadId != value)
                {
                    this._BlockHeadId = value;                    
                    OnAnyChangeEvent(nameof(BlockHeadId));
                }
            }
        }
        /// <summary>
        /// Same caching as BlockHeadId, for the tail.
        /// </summary>
        public int BlockTailId {
            get {
                if (this.BlockTail != null)
                    this._BlockTailId = this.BlockTail.Id;
                return _BlockTailId;
            }
            set {
                if (_BlockTailId != value)
                {
                    this._BlockTailId = value;
                    OnAnyChangeEvent(nameof(BlockTailId));
                }
            }
        }


        /// <summary>
        /// Collapsed when a ring end faces an empty port: a head ring with an empty PortTail, or a
        /// tail ring with an empty PortHead.
        /// </summary>
        public Visibility LabelPortVisibility
        {
            get
            {
                if (BlockHead is Cfg_BlockRing ring && string.IsNullOrEmpty(this.PortTail) ||
                    BlockTail is Cfg_BlockRing ring2 && string.IsNullOrEmpty(this.PortHead))
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }
        private string _label;
        public string Label {
            get {
                // A collapsed line hides the stored label and shows the translated ring caption
                // plus the RingID. The head is used when it is a ring; otherwise the tail is used,
                // which LabelPortVisibility guarantees is a ring.
                if (LabelPortVisibility == Visibility.Visible)
                {
                    return _label;
                }
                else
                {
                    var ringBlock = (Cfg_BlockRing)(BlockHead is Cfg_BlockRing ? BlockHead : BlockTail);
                    return string.Format("{0} {1}", IXNEREN.Translates.Translate.GetConfigString("RingBaseConfig"), ringBlock.RingID);
                }
            }
            // The value is stored even while the getter hides it.
            set
            {
                if (_label != value)
                {
                    _label = value;
                    OnAnyChangeEvent(nameof(Label));
                }
            }
        }


        [XmlIgnore] private ObservableCollection<Cfg_ConnBlock> sameLines = new ObservableCollection<Cfg_ConnBlock>();
        [XmlIgnore]
        public ObservableCollection<Cfg_ConnBlock> SameLines { get { return sameLines; } }
        private int[] _sameLinesXml;
        /// <summary>
        /// Serializes SameLines as their ids. While SameLines is empty, it returns the array last
        /// assigned, so ids read from XML survive until the lines are resolved again. Assigning
        /// clears SameLines and keeps the array as given.
        /// </summary>
        public int[] SameLinesXml{
            get
            {
                if (SameLines.Count > 0)
                {
                    var query = from l in SameLines
                                select l.Id;
                    return query.ToArray();
                }
                else
                {
                    return _sameLinesXml;
                }
            }
            set
            {
                SameLines.Clear();
                this._sameLinesXml = value;
            }
        }

        /// <summary>
        /// Fails when exactly one node is null or when the ports differ; ports must match exactly,
        /// so null and "" differ. Two device blocks need equal devices; any other pair goes to
        /// Cfg_Block.EqualityComparerSimple.
        /// </summary>
        [Obsolete]
        protected static bool EqualsNode(Cfg_Block nodeA, string portA, Cfg_Block nodeB, string portB)
        {
            if ((nodeA == null && nodeB != null) || (nodeA != null && nodeB == null))
                return false;
            if (!string.Equals(portA, portB))
                return false;

            if (nodeA is Cfg_BlockDev && nodeB is Cfg_BlockDev)
            {
                IDevice devA = (nodeA as Cfg_BlockDev).Device;
                IDevice devB = (nodeB as Cfg_BlockDev).Device;

                if (!object.Equals(devA, devB))
                {
                    return false;
                }
            }
            else
            {
                if (!Cfg_Block.EqualityComparerSimple.Equals(nodeA, nodeB))
                {
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// Copies both ports from the connector first, so that each end block, taken from the
        /// Syncfusion node's Tag, reads the new values when it is told the line was edited.
        /// </summary>
        public void Update(IxnerenLineConnector ixnerenLineConnector)
        {
            this.PortHead = ixnerenLineConnector.HeadPort;
            this.PortTail = ixnerenLineConnector.TailPort;

            if (ixnerenLineConnector.HeadNode != null)
            {
                ((ixnerenLineConnector.HeadNode as Syncfusion.Windows.Diagram.Node).Tag as Cfg_Block).OnAfterConnectingLineEvent(ixnerenLineConnector, ConnectingLineAction.Edit);
            }
            if (ixnerenLineConnector.TailNode != null)
            {
                ((ixnerenLineConnector.TailNode as Syncfusion.Windows.Diagram.Node).Tag as Cfg_Block).OnAfterConnectingLineEvent(ixnerenLineConnector, ConnectingLineAction.Edit);
            }
        }

        /// <summary>
        /// Returns 0 when comparedElement joins the same ends in either direction, and -1
        /// otherwise. A null end, or a block that is neither device nor ring, gives -1 at once. If
        /// any of the four blocks is a ring, ports are compared as "". ignoreBlockType lets device
        /// blocks of different concrete types match.
        /// </summary>
        public int CompareTo(Cfg_ConnBlock comparedElement, bool ignoreBlockType)
        {
            bool usePorts = true;
            #region Valid
            Cfg_Block[] blockArr = { this.BlockHead, this.BlockTail, comparedElement.BlockHead, comparedElement.BlockTail };
            foreach (var block in blockArr)
            {
                if (block is Cfg_BlockRing)
                    usePorts = false;
                if (!(block is Cfg_BlockDev || block is Cfg_BlockRing))
                    return -1;//not implemented nodes
            }
            #endregion

            string portHead = usePorts ? this.PortHead : "";//if ring then ports are invalid
            string portTail = usePorts ? this.PortTail : "";//if ring then ports are invalid
            bool isSwaped = false;

            #region Lock comparison reason
            //It could be possible, that compared blocks are unswaped, but source block has same blocks, but exchanged ports
            bool swapingLocked = ResolveSwapLock(this, comparedElement, ref isSwaped);
            #endregion
            #region SearchingLineProp
            // Matches this head against the other line's head, or against its tail when swapped.
            // On failure, the swapped direction is tried once, unless the search is already
            // swapped or locked. Example: A:1→B:2 against B:2→A:1, both device-to-device, starts
            // unswapped and unlocked. A fails against B, so the second pass matches A:1 against
            // the tail.
            Cfg_Block testedBlock = null;
            string testedPort = "";
            for (int i = 0; i < 2; i++)
            {
                if (isSwaped)
                {
                    testedBlock = comparedElement.BlockTail;
                    testedPort = usePorts ? comparedElement.PortTail : "";
                }
                else
                {
                    testedBlock = comparedElement.BlockHead;
                    testedPort = usePorts ? comparedElement.PortHead : "";
                }
                if (IsEquals(this.BlockHead, testedBlock, ignoreBlockType, portHead, testedPort))
                {
                    break;//end searching
                }
                else
                {
                    if (isSwaped == true || swapingLocked == true)//Another condition cannot happened, and last condition retry - don't find
                    {
                        return -1;
                    }
                    else
                    {
                        isSwaped = true;
                    }
                }
            }
            // The other end of comparedElement must match this tail, and a mismatch is not retried
            // in the other direction. In the example, B:2 matches the head B:2, giving 0.
            if (isSwaped)
            {
                testedBlock = comparedElement.BlockHead;
                testedPort = usePorts ? comparedElement.PortHead : "";
            }
            else
            {
                testedBlock = comparedElement.BlockTail;
                testedPort = usePorts ? comparedElement.PortTail : "";
            }
            if (!IsEquals(this.BlockTail, testedBlock, ignoreBlockType, portTail, testedPort))
            {
                return -1;//Not find Line with its ID
            }
            #endregion

            return 0;//Line Find
        }
        /// <summary>
        /// Two device blocks need equal devices, the same concrete type unless ignoreBlockType is
        /// set, and exactly equal ports. A device and a ring match when any ring member holds that
        /// device; ports and type are not checked. Two rings use Cfg_Block.EqualityComparerSimple,
        /// and any other pair is false.
        /// </summary>
        private bool IsEquals(Cfg_Block A_Block, Cfg_Block B_Block, bool ignoreBlockType=false, string A_Port=null, string B_Port=null)
        {
            try
            {
                bool equals = false;
                #region Equals Blocks
                if (A_Block is Cfg_BlockDev)//BlockHead is Device
                {
                    if (B_Block is Cfg_BlockDev)//BlockTail is Device
                    {
                        equals = (A_Block as Cfg_BlockDev).Device.Equals((B_Block as Cfg_BlockDev).Device);
                        if (!ignoreBlockType)
                        {
                            equals = equals && (A_Block.GetType() == B_Block.GetType());
                        }
                        equals = equals && string.Equals(A_Port, B_Port);
                        
                    }
                    else if (B_Block is Cfg_BlockRing)//BlockTail is Ring
                    {
                        equals = (B_Block as Cfg_BlockRing).Members.Any(x =>
                        {
                            return x.Device.Equals((A_Block as Cfg_BlockDev).Device);
                        });

                    }

                }
                else if (A_Block is Cfg_BlockRing)
                {
                    if (B_Block is Cfg_BlockDev)//BlockTail is Device
                    {
                        equals = (A_Block as Cfg_BlockRing).Members.Any(x =>
                        {
                            return x.Device.Equals((B_Block as Cfg_BlockDev).Device);
                        });
                    }
                    else if (B_Block is Cfg_BlockRing)//BlockTail is Ring
                    {
                        equals = Cfg_Block.EqualityComparerSimple.Equals(A_Block, B_Block);
                    }
                }
                #endregion
                return equals;
            }
            catch (Exception)
            {
                // Any exception, for example from a block without a device, calls Debugger.Break
                // and then counts as no match.
                Debugger.Break();
            }
            return false;
        }

        /// <summary>
        /// Chooses the starting direction from block types and returns true when the other
        /// direction must not be tried. With the same types in place, the search starts unswapped
        /// and is locked only if head and tail differ, e.g. device→ring against device→ring. With
        /// crossed types, e.g. device→ring against ring→device, it starts swapped and is locked. If
        /// neither fits, isSwaped is left as passed and nothing is locked.
        /// </summary>
        private bool ResolveSwapLock(Cfg_ConnBlock connA, Cfg_ConnBlock connB, ref bool isSwaped)
        {
            if (connA.BlockHead.GetType() == connB.BlockHead.GetType() &&
                connA.BlockTail.GetType() == connB.BlockTail.GetType())
            {
                isSwaped = false;
                if (connA.BlockHead.GetType() == connA.BlockTail.GetType())//Ports must be swaped
                {
                    return false;   //there's no reason to lock the other side(head-tail)
                }
                else
                {
                    return true;
                }
            }
            else if (connA.BlockHead.GetType() == connB.BlockTail.GetType() &&
                connA.BlockTail.GetType() == connB.BlockHead.GetType())
            {
                isSwaped = true;
                return true;    //if is true then return true (swap is locked by check block type)
            }

            return false;   //it shouldn't be access in this condition - both sides are diferrent
        }


        /// <summary>
        /// IComparable form with strict block types; EqualsSimple uses it.
        /// </summary>
        public int CompareTo(Cfg_ConnBlock comparedElement)
        {
            return CompareTo(comparedElement, false);
        }

        /// <summary>
        /// Exchanges the ports, then the blocks, then toggles IsSwapped. _swapInProgress suppresses
        /// port events, and the unswapped ports really stay the same: head 1 and tail 2 become head
        /// 2 and tail 1 with IsSwapped set. AnyChangeEvent still fires.
        /// </summary>
        public void SwapLine()
        {
            _swapInProgress = true;
            var portHead = PortHead;
            PortHead = PortTail;
            PortTail = portHead;
            var blockHead = BlockHead;
            BlockHead = BlockTail;
            BlockTail = blockHead;
            IsSwapped = !IsSwapped;
            _swapInProgress = false;
        }

        private bool _isSwapped;
        /// <summary>
        /// Tells OnPortChanged and the item_* handlers whether head and tail are reversed relative
        /// to the orientation used in port events.
        /// </summary>
        public bool IsSwapped
        {
            get { return _isSwapped; }
            set
            {
                if (_isSwapped != value)
                {
                    _isSwapped = value;
                    OnAnyChangeEvent(nameof(IsSwapped));
                }
            }
        }


        /// <summary>
        /// On Add, an item equal to this line is removed again, so a line never listens to itself.
        /// Every other added line gets this line's port handlers. Other actions are not handled.
        /// </summary>
        protected void SameLines_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    var query = from n in e.NewItems.OfType<Cfg_ConnBlock>() select n;
                    foreach (var item in query)
                    {
                        if (item.Equals(this))
                        {
                            SameLines.Remove(item);
                            continue;
                        }
                        item.PortHeadChanged += item_PortHeadChanged;

                        item.PortTailChanged += item_PortTailChanged;

                    }
                    break;
            }
        }

        /// <summary>
        /// Takes over only the id and both end blocks; ports, label, swap flag and SameLines stay
        /// as they are.
        /// </summary>
        internal void CopyFrom(Cfg_ConnBlock src)
        {
            Id = src.Id;
            BlockHead = src.BlockHead;
            BlockTail = src.BlockTail;
        }

        /// <summary>
        /// True only while SwapLine runs; it makes OnPortChanged return early.
        /// </summary>
        bool _swapInProgress;
        /// <summary>
        /// Names a physical end in OnPortChanged, before the swap mapping.
        /// </summary>
        enum Port
        {
            Head,
            Tail
        };
    }
}

/*
 * Keeps the graph-edge ends and ports and mirrors each one onto a line connector built from the
 * constructor's tag. The constructors chain: the tag creates the connector, then the ends are set
 * and Orientation defaults to false, then the ports are set. Head and Tail accept only
 * DeviceNodeExt and throw for anything else. GetNeighbor compares ends by reference.
 */
using IXNEREN.Share;
using System;

namespace TopologyGraphic.Core.Topology {
	/// <summary>
	/// Graph edge wrapping one IxnerenLineConnector; setting ends and ports also updates the
	/// connector.
	/// </summary>
	public class WireConnection : IEdge, ICloneable {
		public ExtSyncfusion.IxnerenLineConnector LineConnector;
		public INode _head;
		public INode _tail;
		/// <summary>
		/// Ports start empty and reach the connector only when set through the properties.
		/// </summary>
		private string _headPort = "";
		private string _tailPort = "";


		#region @Constructors@
		public WireConnection(object tag) {
			this.LineConnector = new ExtSyncfusion.IxnerenLineConnector(tag);
		}

		public WireConnection(INode head, INode tail, object tag) : this(tag) {
			this.Head = head;
			this.Tail = tail;
			this.Orientation = false;
		}

		public WireConnection(INode head, INode tail, bool orientation, object tag) : this(head, tail, tag) {
			this.Orientation = orientation;
		}

		public WireConnection(INode head, string headPort, INode tail, string tailPort, object tag) : this(head, tail, tag) {
			this.HeadPort = headPort;
			this.TailPort = tailPort;
		}

		#endregion @Constructors@

		#region @Properties@
		public INode Head {
			get {
				return _head;
			}
			set {
				_head = value;
				if (value is DeviceNodeExt) {
					this.LineConnector.HeadNode = (value as DeviceNodeExt).DeviceNode;
				} else {
					throw new NotImplementedException();
				}
			}
		}

		public string HeadPort {
			get {
				return _headPort;
			}
			set {
				this._headPort = value;
				this.LineConnector.HeadPort = value;
			}
		}

		public string TailPort {
			get {
				return _tailPort;
			}
			set {
				this._tailPort = value;
				this.LineConnector.TailPort = value;
			}
		}

		public INode Tail {
			get {
				return _tail;
			}
			set {
				_tail = value;
				if (value is DeviceNodeExt) {
					this.LineConnector.TailNode = (value as DeviceNodeExt).DeviceNode;
				} else {
					throw new NotImplementedException();
				}
			}
		}

		public bool Orientation {
			get;
			set;
		}

		public State State {
			get;
			set;
		}

		#endregion @Properties@
		#region @Methods@
		public INode GetNeighbor(INode node) {
			if (Head == node)
				return Tail;
			else if (Tail == node)
				return Head;
			else
				return null;
		}

		public object Clone() {
			// The copy is shallow, so it shares the same LineConnector and end nodes as the
			// original.
			return this.MemberwiseClone();
		}
		#endregion @Methods@
	}
}

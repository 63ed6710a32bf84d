/*
 * Talks SNMP to one device over UDP, picking SNMPv3 or SNMPv2c at connect time and building get,
 * get-next, set, Get-Bulk table reads and batched read/write jobs on top of that choice.
 * ConnectToSnmp sends a v2c Get probe and a v3 discovery at the same time. Their callbacks set
 * flags and signal a shared event. After the wait it keeps v3 if discovery answered, else v2c, and
 * stores the matching UdpTarget in target for later requests. Most public calls go through the
 * private SnmpGet(Pdu) and SnmpGetNext(Pdu), which connect first and turn transport failures into
 * BadConSnmp*Exception and agent error statuses into SnmpErrorStatusException. ReadAsync and
 * WriteAsync split RWItem collections into PDUs of at most maxVb varbinds and write values or
 * exceptions back onto each item. SnmpConnected and the probe targets are shared between callers
 * and the async callbacks, and some of their updates are made under SnmpConnectedLock.
 */
using System;
using IXNEREN.Simuland4.SnmpSharpNet;
using System.Net;
using System.Collections.Generic;
using IXNEREN.Devices.Convertors;
using System.Linq;
using IXNEREN.Devices;
using ShareIxneren.Interfaces;
using IXNEREN.Share;
using System.Threading;
using System.Threading.Tasks;
using System.Diagnostics;
using System.Globalization;

namespace IXNEREN.Simuland4.Devices
{
	public class NewEthIxnerenConnection : Connection
	{
		/// <summary>
		/// Credentials source: v2c read and write communities, and the v3 user with its auth and
		/// priv settings.
		/// </summary>
		private IAuthenticationPasswords autentication;
		/// <summary>
		/// Target used by every request once connected. ConnectToSnmp replaces it with udpTargetV2
		/// or udpTargetV3, so it aliases one of them after a successful connect.
		/// </summary>
		private UdpTarget target;              // SNMP target
		/// <summary>
		/// Guards SnmpConnected and the disposal of the probe targets between ConnectToSnmp, the
		/// request error paths and the async callbacks.
		/// </summary>
		private object SnmpConnectedLock = new object();
		private SnmpVersion _snmpVer;          // SNMP version to use
		private IPAddress _dstAddress;         // QryServer IP
		/// <summary>
		/// Starts as noAuthNoPriv for v3 discovery, then is switched to authPriv with the write
		/// user's keys once v3 is chosen. Every v3 request sends it.
		/// </summary>
		private SecureAgentParameters snmp_secur = new SecureAgentParameters();
		/// <summary>
		/// Set by either probe callback. ConnectToSnmp waits on it, so the first answer from either
		/// version ends the wait.
		/// </summary>
		private ManualResetEvent recieve_done = new ManualResetEvent(false);

		private bool _V2FrameReceived;
		private bool _discoveryV3FrameReceived;
		private bool SnmpConnected;
		/// <summary>
		/// Probe targets, one per SNMP version. They are kept between calls so a busy v2 target is
		/// not re-probed and an existing v3 target is not rediscovered.
		/// </summary>
		UdpTarget udpTargetV2;
		UdpTarget udpTargetV3;

		/// <summary>
		/// Reply bytes of the last SnmpSet(List&lt;byte&gt;) call, read back by SnmpGet(out
		/// List&lt;byte&gt;). It is emptied before each set, so a failed set leaves it empty.
		/// </summary>
		byte[] LastAnswer;

		/// <summary>
		/// Largest number of varbinds ReadAsync and WriteAsync put into one PDU.
		/// </summary>
		protected static readonly int maxVb = 10;

		/// <summary>
		/// Items queued here are merged into every ReadAsync call. ReadAsync reads the queue
		/// through Union without dequeuing, so they stay queued.
		/// </summary>
		Queue<RWItem> _readQueue = new Queue<RWItem>();

		public NewEthIxnerenConnection(IPAddress devIp, IAuthenticationPasswords autentication, E_Protocol proto)
		{
			this.DstAddress = devIp;
			this.autentication = autentication;

			// A null ForcedProtocol means ConnectToSnmp probes both v2c and v3. E_Protocol.NULL
			// and any unlisted value end up here.
			switch (proto)
			{
				case E_Protocol.Pgm:
					// With Pgm forced, neither probe branch in ConnectToSnmp runs. A connect that
					// is not already established then waits the full 7 seconds and throws
					// BadConSnmpException.
					this.ForcedProtocol = DevProtocol.Pgm;
					break;
				case E_Protocol.Snmp2:
					this.ForcedProtocol = DevProtocol.Snmpv2c;
					break;
				case E_Protocol.Snmp3:
					this.ForcedProtocol = DevProtocol.Snmpv3;
					break;
				default:
					this.ForcedProtocol = null;
					break;
			}

			this.Init();
		}

		public NewEthIxnerenConnection(String ip, IAuthenticationPasswords autentication)
			: this(IPAddress.Parse(ip), autentication, E_Protocol.NULL)
		{
		}

		/// <summary>
		/// The device must also implement IDeviceIP, or the cast throws InvalidCastException before
		/// any other work.
		/// </summary>
		public NewEthIxnerenConnection(IDeviceIxneren deviceIxneren) :
			this(((IDeviceIP)deviceIxneren).IpConn, deviceIxneren.Authentification, deviceIxneren.ProtocolConn)
		{
		}

		public override string ConString
		{
			get
			{
				return this.DstAddress.ToString();
			}
		}

		private void Init()
		{
			// Initial target on the SNMP port 161. A successful ConnectToSnmp replaces it, and
			// after Disconnect it stays null until the next successful connect.
			target = new UdpTarget(DstAddress, 161, 2000, 2);
		}

		/// <summary>
		/// A null protocol keeps the ForcedProtocol set by the constructor, so passing nothing does
		/// not clear a forced choice.
		/// </summary>
		public override void Connect(DevProtocol? protocol = default(DevProtocol?))
		{
			if (protocol != null)
			{
				this.ForcedProtocol = protocol;
			}

			this.ConnectToSnmp();

			base.Connect(protocol);
		}

		/// <summary>
		/// Disposes all three targets and clears SnmpConnected, so the next request runs a full
		/// rediscovery with new probe targets.
		/// </summary>
		public override void Disconnect()
		{
			if (target != null)
			{
				target.Dispose();
				target = null;
			}
			if (udpTargetV2 != null)
			{
				udpTargetV2.Dispose();
				udpTargetV2 = null;
			}
			if (udpTargetV3 != null)
			{
				udpTargetV3.Dispose();
				udpTargetV3 = null;
			}
			SnmpConnected = false;
		}

		public SnmpVersion SnmpVer
		{
			get { return _snmpVer; }
			// Also sets ProtocolDetected. Any version other than Ver3, including Ver2, maps to
			// DevProtocol.Pgm.
			set
			{
				_snmpVer = value;
				if (_snmpVer == SnmpVersion.Ver3)
				{
					ProtocolDetected = DevProtocol.Snmpv3;
				}
				else
				{
					ProtocolDetected = DevProtocol.Pgm;
				}
			}
		}

		public IPAddress DstAddress
		{
			get
			{
				return _dstAddress;
			}
			set
			{
				_dstAddress = value;
			}
		}

		/// <summary>
		/// Runs on the v2 target's async completion. A NoError v2 reply marks v2 as usable.
		/// Terminated disposes the v2 probe target and clears the connection. The event is set in
		/// every case to release ConnectToSnmp.
		/// </summary>
		private void SnmpResponseCallback(AsyncRequestResult result, SnmpPacket packet)
		{
			// packet is only read when the result is NoError.
			if (result == AsyncRequestResult.NoError && packet.Version == SnmpVersion.Ver2)
				_V2FrameReceived = true;
			else if (result == AsyncRequestResult.Terminated && udpTargetV2 != null)
			{
				lock (SnmpConnectedLock)
				{
					// This is due to multiple callbacks thrown with Terminated result
					if (udpTargetV2 != null)
						udpTargetV2.Dispose();
					udpTargetV2 = null;
					SnmpConnected = false;
				}
			}

			recieve_done.Set();
		}

		/// <summary>
		/// Same pattern as SnmpResponseCallback for the v3 discovery: NoError with a v3 packet
		/// marks v3 as usable, and Terminated disposes the v3 probe target.
		/// </summary>
		private void SnmpDiscoveryCallback(AsyncRequestResult result, SnmpPacket packet)
		{
			if (result == AsyncRequestResult.NoError && packet.Version == SnmpVersion.Ver3)
				_discoveryV3FrameReceived = true;
			else if (result == AsyncRequestResult.Terminated && udpTargetV3 != null)
			{
				lock (SnmpConnectedLock)
				{
					// This is due to multiple callbacks thrown with Terminated result
					if (udpTargetV3 != null)
						udpTargetV3.Dispose();
					udpTargetV3 = null;
					SnmpConnected = false;
				}
			}

			recieve_done.Set();
		}

		/// <summary>
		/// Returns at once when already connected. Otherwise it probes, waits at most 7 seconds,
		/// selects a version and target, and throws BadConSnmpException if neither version
		/// answered.
		/// </summary>
		public void ConnectToSnmp()
		{
			if (SnmpConnected)
				return;

			// Switch the flags off
			_V2FrameReceived = false;
			_discoveryV3FrameReceived = false;
			recieve_done.Reset();

			if (ForcedProtocol == null || ForcedProtocol == DevProtocol.Snmpv2c)
			{
				// After one successful connect SnmpVer is fixed to Ver2 or Ver3, so a later
				// reconnect only probes that same version.
				if (SnmpVer == SnmpVersion.Any || SnmpVer == SnmpVersion.Ver2)
				{
					// If the target is not busy (processing request/discovery)
					if (udpTargetV2 == null || !udpTargetV2.IsBusy)
					{
						if (udpTargetV2 == null)
						{
							udpTargetV2 = new UdpTarget(DstAddress, 161, 3000, 1);
						}

						// SNMPv2c discovery
						try
						{
							Pdu pdu = new Pdu(PduType.Get);
							// The v2c probe is a plain Get of this OID with the read community.
							// Any NoError v2 reply counts as success, whatever the varbind holds.
							pdu.VbList.Add("1.3.6.1.4.1.38616.1.1.1.0");

							var agentparamv2 = new AgentParameters(SnmpVersion.Ver2, new OctetString(autentication.SNMPv2ReadCommunity));
							udpTargetV2.RequestAsync(pdu, agentparamv2, SnmpResponseCallback);
						}
						catch
						{
							udpTargetV2.Dispose();
							udpTargetV2 = null;
						}
					}
				}
			}

			if (ForcedProtocol == null || ForcedProtocol == DevProtocol.Snmpv3)
			{
				if (SnmpVer == SnmpVersion.Any || SnmpVer == SnmpVersion.Ver3)
				{
					// A new discovery is only started when no v3 probe target exists. An existing
					// one from an earlier connect is reused without sending anything.
					if (udpTargetV3 == null)
					{
						udpTargetV3 = new UdpTarget(DstAddress, 161, 3000, 1);

						// SNMPv3 discovery
						try
						{
							snmp_secur = new SecureAgentParameters();
							snmp_secur.noAuthNoPriv(autentication.SNMPv3WriteUser);
							udpTargetV3.DiscoveryAsync(snmp_secur, SnmpDiscoveryCallback);
						}
						catch
						{
							udpTargetV3.Dispose();
							udpTargetV3 = null;
						}
					}
				}
			}

			// Because the event is set by whichever callback comes first, a fast v2 answer can end
			// the wait before v3 discovery completes.
			recieve_done.WaitOne(TimeSpan.FromSeconds(7));

			lock (SnmpConnectedLock)
			{
				if (!SnmpConnected)
				{
					// v3 is preferred. If both flags are set by the time of this check, v3 wins.
					if (_discoveryV3FrameReceived && udpTargetV3 != null)
					{
						SnmpVer = SnmpVersion.Ver3;
						SnmpConnected = true;
					}
					else if (_V2FrameReceived && udpTargetV2 != null)
					{
						SnmpVer = SnmpVersion.Ver2;
						SnmpConnected = true;
					}
				}

				if (SnmpConnected)
				{
					// Save the correct target for the selected version
					switch (SnmpVer)
					{
						case SnmpVersion.Ver1:
							break;
						case SnmpVersion.Ver2:
							target = udpTargetV2;
							break;
						case SnmpVersion.Ver3:
							target = udpTargetV3;
							// The noAuthNoPriv discovery parameters are upgraded to authPriv with
							// the write user's settings. Cached keys are built once here so each
							// later request reuses them.
							snmp_secur.authPriv(autentication.SNMPv3WriteUser, E_Protocol_Converter.To(autentication.SNMPv3WriteAuthProto), autentication.SNMPv3WriteAuthPass, E_Protocol_Converter.To(autentication.SNMPv3WritePrivProto), autentication.SNMPv3WritePrivPass);
							snmp_secur.BuildCachedSecurityKeys();
							break;
					}
				}
				else
				{
					throw new BadConSnmpException();
				}
			}
		}

		/// <summary>
		/// Wraps the given varbinds in a Get PDU and sends it through the shared request path.
		/// </summary>
		public override VbCollection SnmpGet(VbCollection vb_list)
		{
			Pdu pdu = new Pdu(PduType.Get);
			pdu.SetVbList(vb_list);
			return SnmpGet(pdu);
		}
		/// <summary>
		/// Sends any PDU type, including Set, with the version chosen at connect. For v2c a Set
		/// uses the write community and anything else the read community. This lets SnmpSet and
		/// WriteAsync reuse this method.
		/// </summary>
		private VbCollection SnmpGet(Pdu pdu)
		{
			try
			{
				ConnectToSnmp();
			}
			catch (Exception e)
			{
				throw e;
			}

			// Ver1, and any version not listed, sends nothing and returns null.
			switch (SnmpVer)
			{
				case SnmpVersion.Ver1:
					break;
				case SnmpVersion.Ver2:
					{
						SnmpV2Packet result;
						bool isError;
						try
						{
							string community_read = autentication.SNMPv2ReadCommunity;
							string community_write = autentication.SNMPv2WriteCommunity;

							if (pdu.Type == PduType.Set)
								community_read = community_write;

							result = (SnmpV2Packet)target.Request(pdu, new AgentParameters(SnmpVersion.Ver2, new OctetString(community_read)));
						}
						catch
						{
							throw new BadConSnmp2Exception();
						}

						isError = true;
						if (result != null)
						{
							if (result.Pdu.ErrorStatus == 0)
							{
								isError = false;
								return result.Pdu.VbList;
							}
						}

						if (isError)
							throw new SnmpErrorStatusException("Agent responded with an error", result.Pdu.ErrorStatus, result.Pdu.ErrorIndex);

					}
					break;
				case SnmpVersion.Ver3:
					{
						SnmpV3Packet result;
						bool isError;
						try
						{
							result = (SnmpV3Packet)target.Request(pdu, snmp_secur);
						}
						catch
						{
							// A v3 transport failure disconnects everything, so the next call
							// rediscovers both versions.
							Disconnect();
							throw new BadConSnmp3Exception();
						}

						isError = true;
						if (result != null)
						{
							if (result.Pdu.ErrorStatus == 0)
							{
								isError = false;
								return result.Pdu.VbList;
							}
						}

						if (isError)
							throw new SnmpErrorStatusException("Agent responded with an error", result.Pdu.ErrorStatus, result.Pdu.ErrorIndex);

					}
					break;
			}

			return null;
		}

		public AsnType SnmpGetNext(string moid)
		{
			return SnmpGetNext(SnmpConv2Oid(moid));
		}
		public VbCollection SnmpGetNext(Oid moid)
		{
			Pdu pdu = new Pdu(PduType.GetNext);
			pdu.VbList.Add(moid);
			return SnmpGetNext(pdu);
		}
		public override VbCollection SnmpGetNext(VbCollection vb_list)
		{
			Pdu pdu = new Pdu(PduType.GetNext);
			pdu.SetVbList(vb_list);
			return SnmpGetNext(pdu);
		}
		/// <summary>
		/// Overwrites the PDU type with GetNext whatever the caller built, then sends it like
		/// SnmpGet(Pdu), always using the v2c read community.
		/// </summary>
		private VbCollection SnmpGetNext(Pdu pdu)
		{
			try
			{
				ConnectToSnmp();
			}
			catch (Exception e)
			{
				throw e;
			}

			pdu.Type = PduType.GetNext;

			switch (SnmpVer)
			{
				case SnmpVersion.Ver2:
					{
						SnmpV2Packet result;
						try
						{
							result = (SnmpV2Packet)target.Request(pdu, new AgentParameters(SnmpVersion.Ver2, new OctetString(autentication.SNMPv2ReadCommunity)));
						}
						catch
						{
							// v2 failure only clears SnmpConnected and keeps udpTargetV2, so the
							// next ConnectToSnmp re-probes with the same target if it is not busy.
							lock (SnmpConnectedLock)
							{
								SnmpConnected = false;
							}
							throw new BadConSnmp2Exception();
						}

						bool isError = true;
						if (result != null)
						{
							if (result.Pdu.ErrorStatus == 0)
							{
								isError = false;
								return result.Pdu.VbList;
							}
						}

						if (isError)
							throw new SnmpErrorStatusException("Agent responded with an error", result.Pdu.ErrorStatus, result.Pdu.ErrorIndex);

					}
					break;
				case SnmpVersion.Ver3:
					{
						SnmpV3Packet result;
						try
						{
							result = (SnmpV3Packet)target.Request(pdu, snmp_secur);
						}
						catch
						{
							// v3 failure drops the v3 probe target so that ConnectToSnmp starts a
							// fresh discovery.
							lock (SnmpConnectedLock)
							{
								SnmpConnected = false;
								if (udpTargetV3 != null)
									udpTargetV3.Dispose();
								udpTargetV3 = null;
							}
							throw new BadConSnmp3Exception();
						}

						bool isError = true;
						if (result != null)
						{
							if (result.Pdu.ErrorStatus == 0)
							{
								isError = false;
								return result.Pdu.VbList;
							}
						}

						if (isError)
							throw new SnmpErrorStatusException("Agent responded with an error", result.Pdu.ErrorStatus, result.Pdu.ErrorIndex);

					}
					break;
			}

			return null;
		}

		/// <summary>
		/// Returns a copy of the bytes stored by the last SnmpSet(List&lt;byte&gt;), so changing
		/// the list does not change LastAnswer.
		/// </summary>
		private void SnmpGet(out List<Byte> list)
		{
			list = new List<byte>();
			list.AddRange(this.LastAnswer);
		}

		/// <summary>
		/// Sends the bytes as one OctetString Set on a fixed OID, using the write community for
		/// v2c, and stores the agent's octet-string reply in LastAnswer. Any error status or
		/// transport failure throws the version's BadConSnmp exception.
		/// </summary>
		private void SnmpSet(List<Byte> list)
		{
			this.ConnectToSnmp();

			Pdu pdu = new Pdu(PduType.Set);
			pdu.VbList.Add(new Oid("1.3.6.1.4.1.38616.1.777.11.0"), new OctetString(list.ToArray()));

			this.LastAnswer = new byte[] { };
			// Only Ver2 and Ver3 send. For any other SnmpVer nothing is sent and LastAnswer stays
			// empty.
			switch (this.SnmpVer)
			{
				case SnmpVersion.Ver2:
					SnmpV2Packet result;
					try
					{
						result = (SnmpV2Packet)this.target.Request(pdu, new AgentParameters(SnmpVersion.Ver2, new OctetString(this.autentication.SNMPv2WriteCommunity)));
					}
					catch
					{
						throw new BadConSnmp2Exception();
					}

					bool isError2 = true;
					if (result != null)
					{
						if (result.Pdu.ErrorStatus == 0)
						{
							isError2 = false;
							OctetString oe = (OctetString)result.Pdu.VbList[0].Value;
							this.LastAnswer = oe.ToArray();
						}
					}

					if (isError2)
						throw new BadConSnmp2Exception();
					break;

				case SnmpVersion.Ver3:
					{
						SnmpV3Packet result3;
						try
						{
							result3 = (SnmpV3Packet)target.Request(pdu, snmp_secur);
						}
						catch
						{
							throw new BadConSnmp3Exception();
						}

						bool isError = true;
						if (result3 != null)
						{
							if (result3.Pdu.ErrorStatus == 0)
							{
								isError = false;
								OctetString oe = (OctetString)result3.Pdu.VbList[0].Value;
								this.LastAnswer = oe.ToArray();
							}
						}

						if (isError)
							throw new BadConSnmp3Exception();
					}
					break;
			}
		}

		/// <summary>
		/// Convert data from DataType to SNMP data
		/// </summary>
		protected AsnType SnmpConv2Pdu(object obj)
		{
			// Matches the exact runtime type, so subclasses and other types return null. obj must
			// not be null because GetType is called on it.
			if (obj.GetType().Equals(typeof(int)))
				return new Integer32((int)obj);

			if (obj.GetType().Equals(typeof(IpAddr)))
				return new IpAddress(((IpAddr)obj).ToString());

			if (obj.GetType().Equals(typeof(string)))
				return new OctetString((string)obj);

			if (obj.GetType().Equals(typeof(byte[])))
				return new OctetString((byte[])obj);

			return null;
		}
		/// <summary>
		/// Convert data from SNMP data to DataType
		/// </summary>
		protected object SnmpConvFromPdu(AsnType t, object obj)
		{
			// obj is used only for its runtime type, which selects the target .NET type. Its value
			// is never read.
			if (obj.GetType().Equals(typeof(int)))
			{
				if (t.Type == (int)AsnType.OCTETSTRING)
					return int.Parse(((OctetString)t).ToHexString().Replace(" ", ""), NumberStyles.HexNumber);
				else if (t.Type == 65)//Counter32
					return Convert.ToInt32(((Counter32)t).Value);
				else if (t.Type == 67)//TimeTicks
					return Convert.ToInt32(((TimeTicks)t).Milliseconds);

				// Any other SNMP type is cast to Integer32 and throws InvalidCastException if it
				// is not one.
				return ((Integer32)t).Value;
			}

			// If a UInt32 is requested with neither of these types, control falls through to the
			// checks below and ends at the final null.
			if (obj.GetType().Equals(typeof(UInt32)))
			{
				if (t.Type == 65)//Counter32
					return Convert.ToUInt32(((Counter32)t).Value);
				else if (t.Type == 66)//Unsigned32
					return Convert.ToUInt32(((UInteger32)t).Value);
			}

			if (obj.GetType().Equals(typeof(IpAddr)))
			{
				// A non-IP-address value returns a default IpAddr, not null.
				IpAddr ip = new IpAddr();

				if (t.Type == (int)SnmpConstants.SMI_IPADDRESS)
					ip = IpAddr.Parse(((IpAddress)t).ToString());

				return ip;
			}

			if (obj.GetType().Equals(typeof(String)))
			{
				// The string and byte[] cases return "" and null when the value is not an octet
				// string.
				string s = "";

				if (t.Type == (int)SnmpConstants.SMI_STRING)
					s = ((OctetString)t).ToString(OctetString.OctetStringFormat.ExtendedAscii);

				return s;
			}

			if (obj.GetType().Equals(typeof(byte[])))
			{
				byte[] s = null;

				if (t.Type == (int)SnmpConstants.SMI_STRING)
					s = ((OctetString)t).ToArray();

				return s;
			}

			return null;
		}

		protected Oid SnmpConv2Oid(string s)
		{
			return new Oid(string.Format("{0}", s));
		}
		protected Oid SnmpIxnerenConv2Oid(string s)
		{
			return new Oid(string.Format("1.3.6.1.4.1.38616.{0}", s));
		}

		public override object SnmpGetIxneren(string moid, object obj)
		{
			return this.SnmpIxneren(moid, obj, true);
		}
		public override object SnmpSetIxneren(string moid, object obj)
		{
			return this.SnmpIxneren(moid, obj, false);
		}

		/// <summary>
		/// Reads one OID and converts the first returned varbind to obj's runtime type.
		/// </summary>
		public override object SnmpGet(string moid, object obj)
		{
			VbCollection result = SnmpGet(SnmpConv2Oid(moid));
			return SnmpConvFromPdu(result[0].Value, obj);
		}
		public override object SnmpSet(string moid, object obj)
		{
			VbCollection result = this.SnmpSet(SnmpConv2Oid(moid), obj);
			return SnmpConvFromPdu(result[0].Value, obj);
		}

		public VbCollection SnmpGet(Oid moid)
		{
			Pdu pdu = new Pdu(PduType.Get);
			pdu.VbList.Add(moid);
			return SnmpGet(pdu);
		}

		/// <summary>
		/// Builds a Set PDU but sends it through SnmpGet(Pdu), which keeps the Set type and picks
		/// the write community for v2c.
		/// </summary>
		public VbCollection SnmpSet(Oid moid, Object obj)
		{
			Pdu pdu = new Pdu(PduType.Set);
			pdu.VbList.Add(moid, SnmpConv2Pdu(obj));
			return SnmpGet(pdu);
		}

		/// <summary>
		/// Get or Set on an OID under the enterprise subtree, converted back to obj's type. Unlike
		/// SnmpGet, it does not call ConnectToSnmp, so SnmpVer and target must come from an earlier
		/// connect. With any other version it returns null.
		/// </summary>
		protected object SnmpIxneren(string moid, object obj, bool getonly)
		{
			Pdu pdu = new Pdu();
			if (getonly)
			{
				pdu.Type = PduType.Get;
				pdu.VbList.Add(SnmpIxnerenConv2Oid(moid));
			}
			else
			{
				pdu.Type = PduType.Set;
				pdu.VbList.Add(SnmpIxnerenConv2Oid(moid), SnmpConv2Pdu(obj));
			}

			switch (SnmpVer)
			{
				case SnmpVersion.Ver2:
					SnmpV2Packet result;
					try
					{
						if (getonly)
							result = (SnmpV2Packet)target.Request(pdu, new AgentParameters(SnmpVersion.Ver2, new OctetString(autentication.SNMPv2ReadCommunity)));
						else
							result = (SnmpV2Packet)target.Request(pdu, new AgentParameters(SnmpVersion.Ver2, new OctetString(autentication.SNMPv2WriteCommunity)));
					}
					catch
					{
						throw new BadConSnmp2Exception();
					}

					bool isError = true;
					if (result != null)
					{
						if (result.Pdu.ErrorStatus == 0)
						{
							isError = false;
							return SnmpConvFromPdu(result.Pdu.VbList[0].Value, obj);
						}
						else if (result.Pdu.ErrorStatus == 3)
						{
							return null;
						}
					}

					if (isError)
						throw new BadConSnmp2Exception();

					break;
				case SnmpVersion.Ver3:
					SnmpV3Packet result3;
					try
					{
						result3 = (SnmpV3Packet)target.Request(pdu, snmp_secur);
					}
					catch
					{
						throw new BadConSnmp3Exception();
					}

					bool isError3 = true;
					if (result3 != null)
					{
						if (result3.Pdu.ErrorStatus == 0)
						{
							isError3 = false;
							return SnmpConvFromPdu(result3.Pdu.VbList[0].Value, obj);
						}
						else if (result3.Pdu.ErrorStatus == 3)
						{
							return null;
						}
					}

					if (isError3)
						throw new BadConSnmp3Exception();

					break;
			}

			return null;
		}

		/// <summary>
		/// Returns true if SNMP connection is sucessfully enstablished.
		/// Otherwise false.
		/// </summary>
		public bool IsSnmpSupported()
		{
			try
			{
				Oid moidversion = new Oid("1.3.6.1.4.1.38616.1.1.1.0");
				VbCollection col = SnmpGet(moidversion);

				if (col.ContainsOid(moidversion))
					return true;
				else
					return false;
			}
			catch (Exception ex)
			{
				if (ex is BadConSnmpException || ex is SnmpErrorStatusException)
					return false;

				throw;
			}
		}

		#region Taskified
		/// <summary>
		/// Protected setter lets derived classes swap in another queue, which then feeds every
		/// later ReadAsync.
		/// </summary>
		protected Queue<RWItem> ReadQueue
		{
			get
			{
				return _readQueue;
			}
			set
			{
				_readQueue = value;
			}
		}
		public void ReadEnqueue(RWItem config)
		{
			ReadQueue.Enqueue(config);
		}
		public void ReadEnqueue(IEnumerable<RWItem> configs)
		{
			foreach (var cfg in configs)
			{
				ReadEnqueue(cfg);
			}
		}
		/// <summary>
		/// All can be only VALID!!!
		/// </summary>
		public Task<IEnumerable<RWItem>> ReadAsync(IEnumerable<RWItem> configs)
		{
			if (configs == null)
			{
				throw new ArgumentNullException();
			}

			var returnVal = new TaskCompletionSource<IEnumerable<RWItem>>();

			IList<RWItem> illegalOids = null;
			try
			{
				illegalOids = new List<RWItem>();

				// Items queued with ReadEnqueue are added to the batch. Distinct uses RWItem
				// equality, so an item passed in and also queued is read once.
				var lookupTable = configs.Union(ReadQueue).Distinct();
				var lookupCount = lookupTable.Count();

				if (lookupCount > 0)
				{
					// q runs from 0 to count/maxVb. With 25 items this gives batches of 10, 10 and
					// 5. With 20 items the third batch is empty, and because no PDU has varbinds
					// no request is sent.
					for (int q = 0; q <= lookupCount / maxVb; q++)
					{
						var lookupDictionary = new Dictionary<RWItem, Vb>();
						for (int i = 0; (i < maxVb) && ((q * maxVb + i) < lookupCount); ++i)
						{
							RWItem rItem = lookupTable.ElementAt(q * maxVb + i);

							if (rItem.Oid != null)
								lookupDictionary.Add(rItem, new Vb(rItem.Oid));
							else
								illegalOids.Add(rItem);
						}

						try
						{
							Pdu pduGet = new Pdu(PduType.Get);
							// Items with ReadPduType Unknown are read with a plain Get, together
							// with the Get items.
							foreach (var vb in lookupDictionary.Where(x => x.Key.ReadPduType == PduType.Get || x.Key.ReadPduType == PduType.Unknown).Select(x => x.Value))
							{
								pduGet.VbList.Add(vb);
							}

							Pdu pduGetNext = new Pdu(PduType.GetNext);
							foreach (var vb in lookupDictionary.Where(x => x.Key.ReadPduType == PduType.GetNext).Select(x => x.Value))
							{
								// GetNext varbinds get an OID passed through
								// Oid.GetOidReducedByOne, and their replies are matched below
								// against each item's own Oid, not against this altered one.
								vb.Oid = Oid.GetOidReducedByOne(vb.Oid);
								pduGetNext.VbList.Add(vb);
							}


							VbCollection resultVbs = null;
							VbCollection resultVbsNext = null;
							try
							{
								if (pduGet.VbCount > 0)
								{
									resultVbs = this.SnmpGet(pduGet);
								}
								if (pduGetNext.VbCount > 0)
								{
									resultVbsNext = this.SnmpGetNext(pduGetNext);
								}
							}
							catch (Exception ex)
							{
								if (ex is SnmpErrorStatusException || ex is BadConSnmpException)
								{
									IEnumerable<RWItem> itemsLookupTable;
									// A connection or agent error in the first batch marks every
									// item of the whole lookup and stops. In a later batch only
									// that batch's items are marked and the next batch still runs.
									if (q != 0)
									{
										itemsLookupTable = lookupDictionary.Select(x => x.Key);
									}
									else
									{
										itemsLookupTable = lookupTable;
									}

									foreach (var item in itemsLookupTable)
									{
										try
										{
											item.Value = null;
											item.Exception = ex;
										}
										catch (Exception)
										{
										}
									}

									if (q != 0)
									{
										continue;
									}
									else
									{
										break;
									}
								}
								else throw ex;
							}

							if (resultVbs != null)
							{
								foreach (var vb in resultVbs)
								{
									// Get replies are matched by the OID sent in each varbind.
									// Replies with no matching item are ignored.
									var item = lookupDictionary.FirstOrDefault(x => x.Value.Oid.Equals(vb.Oid)).Key;
									if (item != null)
									{
										try
										{
											item.Value = vb.Value;
											item.Exception = null;
										}
										catch (Exception ex)
										{
											item.Value = null;
											item.Exception = ex;
										}
									}
								}
							}

							if (resultVbsNext != null)
							{
								var setDeleteList = new List<RWItem>();
								foreach (var vb in resultVbsNext)
								{
									var item = lookupDictionary.FirstOrDefault(x => x.Key.Oid.Equals(vb.Oid)).Key;
									if (item != null)
									{
										try
										{
											item.Value = vb.Value;
											item.Exception = null;
										}
										catch (Exception ex)
										{
											item.Value = null;
											item.Exception = ex;
										}
										finally
										{
											setDeleteList.Add(item);
										}
									}
								}

								// GetNext items that got no matching reply are reset to a null
								// Value with no Exception, so stale values do not remain.
								foreach (var item in lookupDictionary.Where(x => x.Key.ReadPduType == PduType.GetNext).Select(x => x.Key).Except(setDeleteList))
								{
									item.Value = null;
									item.Exception = null;
								}
							}
						}
						catch (Exception)
						{
						}
					}
				}

				returnVal.TrySetResult(illegalOids);
			}
			catch (Exception ex)
			{
				returnVal.SetException(ex);
			}
			return returnVal.Task;
		}

		/// <summary>
		/// All OIDs can be just ReadWrite, so checking won't be done!!!
		/// </summary>
		public Task<IEnumerable<RWItem>> WriteAsync(IEnumerable<RWItem> configs)
		{
			var returnVal = new TaskCompletionSource<IEnumerable<RWItem>>();
			try
			{
				var failedOids = new List<RWItem>();

				var iterateItems = configs.Distinct().ToList();

				//Check for read-only access-typed RWConfigs and remove them from the iteration
				//Check for items without NewValue specified
				foreach (RWItem item in iterateItems.ToArray())
				{
					if (item.Access != Access.ReadWrite)
						iterateItems.Remove(item);//Remove read-only items

					if (item.NewValue == null)
						iterateItems.Remove(item);
				}

				if (iterateItems.Count() > 0)
				{
					for (int q = 0; q <= iterateItems.Count() / maxVb; q++)
					{
						var lookupDictionary = new Dictionary<RWItem, Vb>();
						for (int i = 0; (i < maxVb) && ((q * maxVb + i) < iterateItems.Count()); ++i)
						{
							RWItem rItem = iterateItems.ElementAt(q * maxVb + i);
							if (rItem.Oid != null)
							{
								try
								{
									Vb newVb = new Vb(rItem.Oid);
									// The converter turns NewValue into an AsnType, otherwise
									// NewValue must already be one. Items whose conversion or cast
									// throws are left out of the batch without any Exception being
									// set.
									if (rItem.Converter != null)
									{
										newVb.Value = (AsnType)rItem.Converter.ConvertBack(rItem.NewValue, typeof(AsnType), null, null);
									}
									else
									{
										newVb.Value = (AsnType)rItem.NewValue;
									}

									lookupDictionary.Add(rItem, newVb);
								}
								catch (Exception)
								{
								}
							}
						}

						try
						{
							Pdu pdu = new Pdu(PduType.Set);
							foreach (var vb in lookupDictionary.Select(x => x.Value))
							{
								pdu.VbList.Add(vb);
							}

							VbCollection resultVbs = null;
							try
							{
								if (pdu.VbCount > 0)
								{
									// Sent through SnmpGet(Pdu), which keeps the Set type and, for
									// v2c, uses the write community.
									resultVbs = this.SnmpGet(pdu);
								}
							}
							catch (Exception ex)
							{
								if (ex is SnmpErrorStatusException)
								{
									//Do the error checking
									var snmpExc = ex as SnmpErrorStatusException;
									// ErrorIndex is 1-based, so ErrorIndex 2 marks the item whose
									// varbind was second in the PDU. The other items in that batch
									// keep their old Value, NewValue and Exception.
									lookupDictionary.Single(x => x.Value.Equals(pdu.VbList[snmpExc.ErrorIndex - 1])).Key.Exception = snmpExc;
								}
								else if (ex is BadConSnmpException)
								{
									foreach (var item in (q != 0 ? lookupDictionary.Select(x => x.Key) : iterateItems))
									{
										item.Exception = ex;
									}

									if (q != 0)
									{
										continue;
									}
									else
									{
										break;
									}
								}
								else
									throw ex;
							}

							if (resultVbs != null)
							{
								foreach (var vb in resultVbs)
								{
									var item = lookupDictionary.FirstOrDefault(x => x.Value.Oid.Equals(vb.Oid)).Key;
									if (item != null)
									{
										try
										{
											item.Value = vb.Value;
											// Clearing NewValue marks the write as done, so a
											// later WriteAsync skips the item until a new value is
											// set.
											item.NewValue = null;
											item.Exception = null;
										}
										catch (Exception ex)
										{
											item.Value = null;
											item.Exception = ex;
										}
									}
								}
							}
						}
						catch (Exception)
						{
						}
					}
				}

				returnVal.TrySetResult(failedOids);
			}
			catch (Exception ex)
			{
				// Breaks into an attached debugger before reporting the failure through the task.
				if (Debugger.IsAttached)
				{
					Debugger.Break();
				}
				returnVal.SetException(ex);
			}
			return returnVal.Task;
		}
		#endregion

		#region SNMP Get-Bulk Related Methods

		/// <summary>
		/// Connects, then walks each table's subtree and passes the collected OID-value pairs to
		/// UpdateData. A null from GetTable is passed on unchanged.
		/// </summary>
		public void SnmpGetTable(IEnumerable<RWTableItem> rw_table_items)
		{
			try
			{
				ConnectToSnmp();
			}
			catch (Exception e)
			{
				throw e;
			}

			foreach (RWTableItem table in rw_table_items)
			{
				// GetTable reads only the Version of these parameters. The request itself uses the
				// credentials that GetBulk picks from SnmpVer.
				var res = GetTable(table.Oid, new AgentParameters(SnmpVersion.Ver2, new OctetString(autentication.SNMPv2WriteCommunity)));
				table.UpdateData(res);
			}

		}

		/// <summary>
		/// Uses SNMP Get-Bulk commands to gather data from device.
		/// </summary>
		private Dictionary<Oid, AsnType> GetBulk(Pdu pdu)
		{
			//set default values before query
			pdu.NonRepeaters = 0;
			pdu.MaxRepetitions = 10; // max repetitions could be harmful if agent's mib does not contains requested values! Beware! 

			//try to get data
			try
			{
				SnmpPacket result;
				// do the request

				try
				{
					switch (this.SnmpVer)
					{
						case SnmpVersion.Ver2:
							result = target.Request(pdu, new AgentParameters(SnmpVersion.Ver2, new OctetString(autentication.SNMPv2ReadCommunity)));
							break;
						case SnmpVersion.Ver3:
							result = target.Request(pdu, snmp_secur);
							break;
						default:
							throw new NotSupportedException("Command Get-Bulk is supported only in SNMPv2c & SNMPv3.");
					}
				}
				catch (Exception)
				{
					// Any failure in the send, including the NotSupportedException for versions
					// other than Ver2 and Ver3, reaches the caller as BadConSnmpException.
					throw new BadConSnmpException();
				}

				// if result is null then agent didn't reply or we couldn't parse the reply.
				if (result != null)
				{
					// ErrorStatus other then 0 is an error returned by the agent
					if (result.Pdu.ErrorStatus == 0)
					{
						var res = new Dictionary<Oid, AsnType>();

						// agent responded an agent can return less data than requested but we still need to determine end of mib marker in the reply
						foreach (Vb v in result.Pdu.VbList)
						{
							// snmp v1 & v2 doesn't define end-of-mib marker standar so agents may differ
							// if that's the case we should break when agent respond with invalid oid/no-such-instance/end-of-mib-view

							if (v.Value.Type == SnmpConstants.SMI_ENDOFMIBVIEW ||
								v.Value.Type == SnmpConstants.SMI_NOSUCHINSTANCE ||
								v.Value.Type == SnmpConstants.SMI_NOSUCHOBJECT)
							{
								// The first end-of-MIB, no-such-instance or no-such-object value
								// ends the reply, and later varbinds are dropped.
								break;
							}

							if (res.ContainsKey(v.Oid))
							{
								// A repeated OID may only replace a value of the same SNMP type. A
								// type change throws.
								if (res[v.Oid].Type != v.Value.Type)
									throw new SnmpException(SnmpException.OidValueTypeChanged, "OID value type changed for OID: " + v.Oid.ToString());
								res[v.Oid] =
									v.Value;
							}
							else
							{
								res.Add(v.Oid, v.Value);
							}
						}
						return res;
					}
					else
					{
						throw new SnmpErrorStatusException("Agent responded with an error", result.Pdu.ErrorStatus, result.Pdu.ErrorIndex);
					}
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}

			// Reached only when the agent gave no parsable reply, and GetTable then gives up on
			// the whole table.
			return null;
		}

		/// <summary>
		/// Uses SNMP Get-Bulk commands to gather data from device.
		/// </summary>
		private Dictionary<Oid, AsnType> GetTable(Oid rootOid, IAgentParameters agentParameters)
		{
			Dictionary<Oid, AsnType> result = new Dictionary<Oid, AsnType>();
			if (agentParameters.Version == SnmpVersion.Ver2 || agentParameters.Version == SnmpVersion.Ver3)
			{
				Oid newRoot = new Oid(rootOid);
				// PDU class used for retrieving data
				Pdu bulkPdu = new Pdu(PduType.GetBulk);
				// These values are overwritten by GetBulk, which always sends NonRepeaters 0 and
				// MaxRepetitions 10.
				bulkPdu.MaxRepetitions = 0;
				bulkPdu.NonRepeaters = 10;

				// Add the table root OID to VbList, this will set the starting point for resulting data retriaval
				bulkPdu.VbList.Add(newRoot);

				// Continues while the seed OID is still inside the table. An empty reply also ends
				// the walk, so an agent with no data under the root returns an empty dictionary.
				while (newRoot != null && rootOid.IsRootOf(newRoot))
				{
					// Result returned by GetBulk is a hash of OIDs
					Dictionary<Oid, AsnType> data = GetBulk(bulkPdu);
					if (data == null)
					{
						// data retriaval failed, we are aborting here
						return null;
					}
					if (data.Count == 0)
					{
						break;
					}

					// The last OID still inside the table is used as a seed for the next GetBulk pdu,
					// otherwise infinite loop
					foreach (var j in data)
					{
						if (rootOid.IsRootOf(j.Key))
						{
							if (result.ContainsKey(j.Key))
							{
								if (result[j.Key].Type != j.Value.Type)
									throw new SnmpException(SnmpException.OidValueTypeChanged, "OID value type changed for OID: " + j.Key.ToString());
								result[j.Key] = j.Value;
							}
							else
							{
								result.Add(j.Key, j.Value);
							}
							// Each entry still inside the root becomes the next seed, so the next
							// request continues after the last OID collected in this reply.
							newRoot = (Oid)j.Key.Clone();

							bulkPdu.VbList.Clear();
							bulkPdu.VbList.Add(newRoot);
						}
						else
						{
							// The first entry outside the root ends the walk, and the loop
							// condition then fails on the null seed.
							newRoot = null;
							bulkPdu.VbList.Clear();
							break;
						}
					}
				}
			}

			return result;
		}

		#endregion

	}
}

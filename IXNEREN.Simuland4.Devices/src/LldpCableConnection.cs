/*
 * Reads a device's LLDP data over SNMP into an object model. LldpCableConnection fetches the local
 * chassis scalars and walks the local port table into one LldpLocalDevice, then walks the remote
 * table into a list of LldpRemoteDevice rows. Each response is parsed value by value, and the OID
 * selects which chassis or port field is filled. When the offlinelldp argument is set, each
 * request is first looked up in a file under ProjectDir named from the connection string, and a
 * live answer is saved there on a miss so later runs can replay it.
 */
using System.Collections.Generic;
using System;
using System.Linq;


namespace IXNEREN.Simuland4.Devices
{
    using IXNEREN.Share;
    using IXNEREN.Simuland4.SnmpSharpNet;

    public class LldpCableConnection
    {
        /// <summary>
        /// Local chassis and port data. The Get methods fill it in place, while ClearLocalDevice or
        /// the Local setter replace it wholesale.
        /// </summary>
        private LldpLocalDevice _local;
        /// <summary>
        /// Remote rows accumulate across calls; only ClearRemoteDevices or the Remote setter empty
        /// the list.
        /// </summary>
        private List<LldpRemoteDevice> _remote;

        /// <summary>
        /// Needed by the Get methods that take no device; the VbCollection constructor leaves it
        /// null.
        /// </summary>
        private DeviceIxneren _device = null;
        /// <summary>
        /// Folder for offline replay files, used only when offlinelldp is set, and joined to each
        /// file name with a backslash.
        /// </summary>
        public string ProjectDir = null;
        public LldpCableConnection(DeviceIxneren device)
        {
            _device = device;
            _local = new LldpLocalDevice();
            _remote = new List<LldpRemoteDevice>();
        }


        /// <summary>
        /// Builds the local device directly from an existing response with no device attached, so
        /// the device-less Get methods cannot be used on this instance.
        /// </summary>
        public LldpCableConnection(VbCollection localSysData)
        {
            _local = new LldpLocalDevice(localSysData);
            _remote = new List<LldpRemoteDevice>();
        }

        /// <summary>
        /// Each call parses one table row into a new remote entry; rows are never merged with
        /// earlier ones.
        /// </summary>
        private void AddRemoteDevice(VbCollection remoteSysData)
        {
            LldpRemoteDevice new_item = new LldpRemoteDevice(remoteSysData);
            _remote.Add(new_item);
        }


        /// <summary>
        /// Checks whether a GetNext walk is still inside its table columns. Each answer OID is
        /// compared with the OID requested at the same position over table_entry_oid.Length + 1
        /// components, which covers the entry OID plus the column number. For entry
        /// 1.3.111.2.802.1.1.13.1.3.7.1 that is 13 components, so an answer that moved from column
        /// 1 into column 2, or out of the table, gives false. An empty answer gives true, and the
        /// request must hold at least as many items as the answer.
        /// </summary>
        private Boolean SnmpIsInTable(VbCollection request, VbCollection answer, Oid table_entry_oid)
        {
            for (int idx = 0; idx < answer.Count; idx++)
            {
                Oid msg = new Oid(answer[idx].Oid);
                if (msg.Compare(request[idx].Oid, table_entry_oid.Length + 1) != 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true only when at least one local port was parsed. A NoSuchName error on the
        /// scalar get means the device lacks these objects and yields false, while any other
        /// failure propagates. The port walk then runs until the answer leaves the table or a
        /// NoSuchName error ends it.
        /// </summary>
        public Boolean Get_LLDPLocTable()
        {
            // The two .0 instances are the chassis ID subtype and chassis ID scalars, read in one
            // request.
            VbCollection request_local = new VbCollection(new String[] {"1.3.111.2.802.1.1.13.1.3.1.0",
                                                                       "1.3.111.2.802.1.1.13.1.3.2.0"});
            VbCollection answer_local;

            try
            {

                // Offline mode replays a saved answer stored under L_ plus the connection string.
                // On a miss it queries the device and saves the answer for the next run.
                if (ApplicationArgs.Instance.IsArgSet("offlinelldp"))
                {
                    var k = SerializableStream.Load(ProjectDir + "\\" + "L_" + _device.Con.ConString);
                    if (k != null)
                    {
                        answer_local = (VbCollection)k;
                    }
                    else
                    {
                        answer_local = _device.Con.SnmpGet(request_local);
                        SerializableStream.Save(ProjectDir + "\\" + "L_" + _device.Con.ConString, answer_local);
                    }

                }
                else
                {
                    answer_local = _device.Con.SnmpGet(request_local);
                }
                SetLocalDevice(answer_local);

            }
            catch (Exception ex)
            {
                if (ex is SnmpErrorStatusException)
                {
                    if (((SnmpErrorStatusException)ex).ErrorStatus == (int)ErrorStatus.NoSuchName)
                    {
                        return false;
                    }
                }
                throw ex;
            }

            try
            {
                // The request starts empty and the answer holds the three column OIDs, so the
                // first GetNext returns the first row of each column.
                request_local = new VbCollection();
                answer_local = new VbCollection(new String[] {"1.3.111.2.802.1.1.13.1.3.7.1.1",  //lldpLocPortNum
                                                       "1.3.111.2.802.1.1.13.1.3.7.1.2",  //lldpLocPortIdSubtype
                                                       "1.3.111.2.802.1.1.13.1.3.7.1.3"   //lldpLocPortId
                                                       });
                // The i == 0 test skips the table check before the first pass, while request_local
                // is still empty. After that, request_local holds the OIDs just sent and
                // answer_local the OIDs returned, and the walk ends once any column has moved past
                // its own column.
                for (int i = 0; (i == 0) || SnmpIsInTable(request_local, answer_local, new Oid("1.3.111.2.802.1.1.13.1.3.7.1")); i++)
                {
                    // Keeps the OIDs being sent so the loop condition can compare them with what
                    // comes back.
                    request_local = (VbCollection)answer_local.Clone();

                    if (ApplicationArgs.Instance.IsArgSet("offlinelldp"))
                    {
                        // Each step of the walk has its own replay file with the step number as
                        // suffix; the first GetNext uses L_ plus the connection string plus _0.
                        var k = SerializableStream.Load(ProjectDir + "\\" + "L_" + _device.Con.ConString + "_" + i.ToString());
                        if (k != null)
                        {
                            answer_local = (VbCollection)k;
                        }
                        else
                        {
                            answer_local = _device.Con.SnmpGetNext(answer_local);
                            SerializableStream.Save(ProjectDir + "\\" + "L_" + _device.Con.ConString + "_" + i.ToString(), answer_local);
                        }
                    }
                    else
                    {
                        answer_local = _device.Con.SnmpGetNext(answer_local);
                    }
                    // This runs before the loop condition is checked, so the answer that ends the
                    // walk is also passed to the local device.
                    SetLocalDevice(answer_local);

                }

            }
            catch (Exception ex)
            {
                if (ex is SnmpErrorStatusException)
                {
                    // During the walk, NoSuchName is taken as the end of the table, and the ports
                    // gathered so far are kept.
                    if (((SnmpErrorStatusException)ex).ErrorStatus == (int)ErrorStatus.NoSuchName)
                    {
                        ;
                    }
                    else
                    {
                        throw ex;
                    }
                }
                else
                {
                    throw ex;
                }
            }

            // Success needs at least one port row; the chassis scalars alone are not enough.
            if (_local.PortId.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Uses the device given to the constructor, which the VbCollection constructor does not
        /// set.
        /// </summary>
        public Boolean Get_LLDPRemTable()
        {
            return Get_LLDPRemTable(_device);
        }

        /// <summary>
        /// Walks the remote table of the given device and adds one LldpRemoteDevice per row to
        /// Remote, without clearing earlier entries. Returns true once the walk leaves the table.
        /// On any exception it returns false, and rows added before the failure stay in the list.
        /// </summary>
        public Boolean Get_LLDPRemTable(DeviceIxneren device)
        
        {
            try
            {
                VbCollection request_remote = new VbCollection();
                // Starts from the five column OIDs with an empty request. Each GetNext response
                // holds the next value of every column, and the whole response becomes one remote
                // device.
                VbCollection answer_remote = new VbCollection(new String[] {"1.3.111.2.802.1.1.13.1.4.1.1.2",    //lldpRemPortId
                                                               "1.3.111.2.802.1.1.13.1.4.1.1.5",	  //lldpRemChassisIdSubtype
                                                               "1.3.111.2.802.1.1.13.1.4.1.1.6",	  //lldpRemChassisId
                                                               "1.3.111.2.802.1.1.13.1.4.1.1.7",	  //lldpRemPortIdSubtype
                                                               "1.3.111.2.802.1.1.13.1.4.1.1.8"	  //lldpRemPortId
                                                               });
                for (int i = 0; ; i++)
                {
                    // Unlike the local walk, this request is never empty at the check, because it
                    // is cloned from the answer before every call.
                    request_remote = (VbCollection)answer_remote.Clone();

                    if (ApplicationArgs.Instance.IsArgSet("offlinelldp"))
                    {
                        // Offline reads and saves go through the device parameter, like the
                        // live branch.
                        var k = SerializableStream.Load(ProjectDir + "\\" + "R_" + device.Con.ConString + "_" + i.ToString());
                        if (k != null)
                        {
                            answer_remote = (VbCollection)k;
                        }
                        else
                        {
                            answer_remote = device.Con.SnmpGetNext(answer_remote);
                            SerializableStream.Save(ProjectDir + "\\" + "R_" + device.Con.ConString + "_" + i.ToString(), answer_remote);
                        }
                    }
                    else
                    {
                        answer_remote = device.Con.SnmpGetNext(answer_remote);
                    }

                    // The table check runs after the call and before AddRemoteDevice, so the
                    // answer that leaves the table is not added.
                    if (SnmpIsInTable(request_remote, answer_remote, new Oid("1.3.111.2.802.1.1.13.1.4.1.1")) == false)
                    {
                        break;
                    }

                    AddRemoteDevice(answer_remote);
                }
                return true;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// Returns whether the response held values and parsed without an exception; the callers
        /// here ignore the result.
        /// </summary>
        private Boolean SetLocalDevice(VbCollection localSysData)
        {
            return _local.Set(localSysData);
        }

        /// <summary>
        /// Replaces the local device with an empty one, which drops all chassis and port data.
        /// </summary>
        public void ClearLocalDevice()
        {
            _local = new LldpLocalDevice();
        }

        public void ClearRemoteDevices()
        {
            _remote.Clear();
        }

        public LldpLocalDevice Local
        {
            set
            {
                _local = value;
            }

            get
            {
                return _local;
            }
        }

        public List<LldpRemoteDevice> Remote
        {
            set
            {
                _remote = value;
            }

            get
            {
                return _remote;
            }
        }
    }

    /// <summary>
    /// Holds one chassis TLV and a list of port TLVs keyed by table index. SnmpParseFromVb routes
    /// each value by its OID, so values from different columns for the same port index end up in
    /// one PortTlv.
    /// </summary>
    public class LldpLocalDevice
    {
        protected LldpTlv chassisId;
        private List<PortTlv> portId;

        public LldpLocalDevice()
        {
            chassisId = new LldpTlv();
            portId = new List<PortTlv>();
        }

        /// <summary>
        /// Values the parser does not recognise are skipped without error.
        /// </summary>
        public LldpLocalDevice(SnmpSharpNet.VbCollection response)
        {
            chassisId = new LldpTlv();
            portId = new List<PortTlv>();

            if (response.Count > 0)
            {
                foreach (Vb msg in response)
                {
                    SnmpParseFromVb(msg);
                }
            }
        }

        /// <summary>
        /// Merges the response into the current data rather than replacing it. Returns false for an
        /// empty response, or when parsing throws, possibly after some values were already applied.
        /// </summary>
        public Boolean Set(VbCollection response)
        {
            try
            {
                if (response.Count > 0)
                {
                    foreach (Vb msg in response)
                    {
                        SnmpParseFromVb(msg);
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        public virtual void AddPort(PortTlv new_item)
        {
            portId.Add(new_item);
        }


        /// <summary>
        /// Chooses the conversion by the runtime type of obj, which is only a sample of the wanted
        /// result type, and obj must not be null. The Int32 case casts t to Integer32 and throws
        /// for any other SNMP type. IpAddr and String convert only when the SNMP type matches and
        /// otherwise return a default value. Byte[] returns the octet string's bytes, or a
        /// zero-filled array of the same length. Any other sample type gives null.
        /// </summary>
        protected object SnmpConvFromPdu(AsnType t, object obj)
        {
            if (obj.GetType().Equals(typeof(Int32)))
            {
                return ((SnmpSharpNet.Integer32)t).Value;
            }

            if (obj.GetType().Equals(typeof(IpAddr)))
            {
                IpAddr val = new IpAddr();
                if (t.Type == SnmpSharpNet.SnmpConstants.SMI_IPADDRESS)
                {
                    val = IpAddr.Parse(((SnmpSharpNet.IpAddress)t).ToString());
                }

                return val;
            }

            if (obj.GetType().Equals(typeof(String)))
            {
                string val = "";
                if (t.Type == SnmpSharpNet.SnmpConstants.SMI_STRING)
                {
                    val = ((SnmpSharpNet.OctetString)t).ToString();
                }
                return val;
            }

            if (obj.GetType().Equals(typeof(Byte[])))
            {
                Byte[] val = new Byte[((SnmpSharpNet.OctetString)t).Length];
                if (t.Type == SnmpSharpNet.SnmpConstants.SMI_STRING)
                {
                    val = ((SnmpSharpNet.OctetString)t).ToArray();
                }
                return val;
            }
            return null;
        }

        /// <summary>
        /// Matches the value's OID against the two chassis scalars and the three port columns and
        /// stores the value in the matching field. Returns false for null, for an unknown OID, or
        /// for a port ID that is not an octet string.
        /// </summary>
        protected virtual Boolean SnmpParseFromVb(Vb vb)
        {
            if (vb == null)
            {
                return false;
            }

            //lldpLocChassisIdSubtype
            if (vb.Oid.Compare(new Oid("1.3.111.2.802.1.1.13.1.3.1")) == 0)
            {
                ChassisId.Subtype = (int)SnmpConvFromPdu(vb.Value, ChassisId.Subtype);
                return true;
            }

            //lldpLocChassisId
            else if (vb.Oid.Compare(new Oid("1.3.111.2.802.1.1.13.1.3.2")) == 0)
            {
                ChassisId.Data = (Byte[])SnmpConvFromPdu(vb.Value, ChassisId.Data);
                return true;
            }

            // lldpLocPortNum
            else if (vb.Oid.Compare(new Oid("1.3.111.2.802.1.1.13.1.3.7.1.1")) == 0)
            {
                Int32 portnum = 0;
                portnum = (Int32)SnmpConvFromPdu(vb.Value, portnum);

                // The last OID component is the row index. A port with that index is updated if it
                // exists, otherwise a new one is added. Example: a column 1 value with index 5 and
                // value 7 creates PortTlv Idx 5 with bIfIdx 7, and a later column 2 value with
                // index 5 sets Subtype on that same entry.
                if (PortId.Exists(x => x.Idx == vb.Oid[vb.Oid.Length - 1]))
                {
                    PortId.Find(x => x.Idx == vb.Oid[vb.Oid.Length - 1]).bIfIdx = portnum;
                }
                else
                {
                    PortTlv pt = new PortTlv(vb.Oid[vb.Oid.Length - 1]);
                    pt.bIfIdx = portnum;
                    PortId.Add(pt);
                }

                return true;
            }

            // LocPortIdSubtype
            else if (vb.Oid.Compare(new Oid("1.3.111.2.802.1.1.13.1.3.7.1.2")) == 0)
            {
                int type = 0;
                type = (int)SnmpConvFromPdu(vb.Value, type);

                if (PortId.Exists(x => x.Idx == vb.Oid[vb.Oid.Length - 1]))
                {
                    PortId.Find(x => x.Idx == vb.Oid[vb.Oid.Length - 1]).Subtype = type;
                }
                else
                {
                    PortTlv pt = new PortTlv(vb.Oid[vb.Oid.Length - 1]);
                    pt.Subtype = type;
                    PortId.Add(pt);
                }

                return true;
            }

            // LocPortId
            else if (vb.Oid.Compare(new Oid("1.3.111.2.802.1.1.13.1.3.7.1.3")) == 0)
            {
                // Only octet string values are taken as port IDs; other types leave the port
                // unchanged and return false.
                if (vb.Value.Type == AsnType.OCTETSTRING)
                {
                    byte[] id = new byte[((SnmpSharpNet.OctetString)vb.Value).Length];
                    id = (Byte[])SnmpConvFromPdu(vb.Value, id);

                    if (PortId.Exists(x => x.Idx == vb.Oid[vb.Oid.Length - 1]))
                    {
                        PortId.Find(x => x.Idx == vb.Oid[vb.Oid.Length - 1]).Data = id;
                    }
                    else
                    {
                        PortTlv pt = new PortTlv(vb.Oid[vb.Oid.Length - 1]);
                        pt.Data = id;
                        PortId.Add(pt);
                    }

                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Two devices are equal when their chassis TLVs have the same subtype and bytes; ports are
        /// not compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is LldpLocalDevice)
                return ChassisId.Equals((obj as LldpLocalDevice).ChassisId);
            else
                return base.Equals(obj);
        }

        public LldpTlv ChassisId
        {
            set
            {
                if (chassisId == null)
                {
                    chassisId = new LldpTlv();
                }

                chassisId = value;
            }

            get
            {
                return chassisId;
            }
        }

        public List<PortTlv> PortId
        {
            get
            {
                return portId;
            }
        }
    }

    /// <summary>
    /// One row of the remote table. It keeps the inherited chassis TLV but declares its own single
    /// PortTlv PortId, which hides the base list, so inside this class PortId is one port. Code
    /// holding it as LldpLocalDevice sees the base list instead, which this class never fills.
    /// </summary>
    public class LldpRemoteDevice : LldpLocalDevice
    {
        public LldpRemoteDevice()
        {
            chassisId = new LldpTlv();
            PortId = new PortTlv();
        }

        /// <summary>
        /// The parameterless base constructor runs first, and then the chassis and port are
        /// replaced with fresh TLVs before parsing.
        /// </summary>
        public LldpRemoteDevice(SnmpSharpNet.VbCollection response)
        {
            chassisId = new LldpTlv();
            PortId = new PortTlv();

            if (response.Count > 0)
            {
                foreach (Vb msg in response)
                {
                    SnmpParseFromVb(msg);
                }
            }

        }

        /// <summary>
        /// Reads the five remote columns into the chassis and the single port; the row index in the
        /// OID is not stored. Column 2 is read as an integer into PortId.bIfIdx, and column 8
        /// supplies PortId.Data.
        /// </summary>
        protected override Boolean SnmpParseFromVb(Vb vb)
        {
            if (vb == null)
            {
                return false;
            }

            // lldpRemPortId
            if (vb.Oid.Compare(new Oid("1.3.111.2.802.1.1.13.1.4.1.1.2")) == 0)
            {
                PortId.bIfIdx = (Int32)SnmpConvFromPdu(vb.Value, PortId.bIfIdx);
                return true;
            }

            // lldpRemChassisIdSubtype
            else if (vb.Oid.Compare(new Oid("1.3.111.2.802.1.1.13.1.4.1.1.5")) == 0)
            {
                ChassisId.Subtype = (int)SnmpConvFromPdu(vb.Value, ChassisId.Subtype);
                return true;
            }
            // lldpRemChassisId
            else if (vb.Oid.Compare(new Oid("1.3.111.2.802.1.1.13.1.4.1.1.6")) == 0)
            {
                ChassisId.Data = (Byte[])SnmpConvFromPdu(vb.Value, ChassisId.Data);
                return true;
            }
            // lldpRemPortIdSubtype
            else if (vb.Oid.Compare(new Oid("1.3.111.2.802.1.1.13.1.4.1.1.7")) == 0)
            {
                PortId.Subtype = (int)SnmpConvFromPdu(vb.Value, PortId.Subtype);
                return true;
            }
            // lldpRemPortId
            else if (vb.Oid.Compare(new Oid("1.3.111.2.802.1.1.13.1.4.1.1.8")) == 0)
            {
                PortId.Data = (Byte[])SnmpConvFromPdu(vb.Value, PortId.Data);
                return true;
            }
            else
            {
                return false;
            }
        }

        public PortTlv PortId { get; set; }
    }

    /// <summary>
    /// Holds an integer subtype and a byte array, where Data starts as 128 zero bytes.
    /// </summary>
    public class LldpTlv
    {
        public LldpTlv()
        {
            Data = new Byte[128];
        }

        /// <summary>
        /// The 128-byte array is replaced at once by a copy of data.
        /// </summary>
        public LldpTlv(int subtype, Byte[] data)
        {
            Data = new Byte[128];

            Subtype = subtype;
            Data = data;
        }

        private Byte[] data;

        /// <summary>
        /// The setter stores a copy, so later changes to the caller's array do not reach the TLV; a
        /// null value throws.
        /// </summary>
        public Byte[] Data
        {
            set
            {
                data = (Byte[])value.Clone();
            }

            get
            {
                return data;
            }

        }

        public int Subtype { get; set; }

        /// <summary>
        /// Equal only for the exact same runtime type, identical byte contents and the same
        /// subtype, so a PortTlv never equals an LldpTlv with the same values.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || !this.GetType().Equals(obj.GetType()))
                return false;
            LldpTlv other = (LldpTlv)obj;
            if (!this.Data.SequenceEqual(other.Data))
                return false;
            if (this.Subtype != other.Subtype)
                return false;
            return true;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Adds a table row index and an interface index to the TLV.
    /// </summary>
    public class PortTlv : LldpTlv
    {
        public PortTlv()
        {
        }

        /// <summary>
        /// The unsigned OID component is cast to int in an unchecked context, so values above
        /// int.MaxValue become negative.
        /// </summary>
        public PortTlv(UInt32 idx)
        {
            Idx = (int)idx;
        }

        public int Idx { get; set; }

        public int bIfIdx { get; set; }
    }
}

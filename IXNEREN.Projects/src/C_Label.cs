/*
 * Holds label texts keyed by device ports, inputs, outputs and other configs, and finds or creates
 * the label for a given config in a project's label collection. A lookup goes through GetKey to
 * derive the key and then searches the collection. On a miss, NewLabel builds a label whose
 * default text depends on which interfaces the config implements, and adds it to the collection,
 * so a lookup also changes that collection. IsUsed marks a label whose text has been set since it
 * was created; it is not serialized.
 */
using IXNEREN.Share;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Translates;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Serialization;

namespace IXNEREN.Projects
{
    public partial class C_Label : C_NotifyPropertyChanged
    {
        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to read labels back.
        /// </summary>
        public C_Label(){}

        string _Key;
        [XmlAttribute("Key")]
        public string Key
        {
            get 
            {
                return _Key;
            }
            set 
            {
                _Key = value;
                base.DoPropertyChanged("Key");
            }
        }

        string _Text;
        [XmlAttribute("Text")]
        public string Text
        {
            get
            {
                return _Text;
            }
            set
            {
                _Text = value;
                base.DoPropertyChanged("Text");
                // Any assignment of Text marks the label used, including the one XmlSerializer
                // makes when reading a label back. NewLabel clears the flag again after filling in
                // a default text.
                IsUsed = true;
            }
        }

        bool _IsUsed;
        [XmlIgnore]
        public bool IsUsed
        {
            get {
                return _IsUsed;
            }
            set
            {
                _IsUsed = value;
                DoPropertyChanged("IsUsed");
            }
        }

        static Type[] _KeyInterfaces;
        /// <summary>
        /// Built once on first read and then cached. Order matters: GetKey takes the first
        /// interface the config implements, so a config matching several gets the prefix of the
        /// earliest one listed.
        /// </summary>
        public static Type[] KeyInterfaces
        {
            get
            {
                if(_KeyInterfaces == null)
                {
                    var r = new List<Type>()
                    {
                        typeof(ILabel_CamBasic),
                        typeof(ILabel_CamUrl),
                        typeof(ILabel_CamText),

                        typeof(ILabel_MiosIn),
                        typeof(ILabel_MiosOut),

                        typeof(ILabel_IpWatchdog),

                        typeof(ILabel_Event),
                        typeof(ILabel_TrapDstIp),

                        typeof(ILabel_BusPort),
                        typeof(ILabel_BusEth),

                        typeof(ILabel_Vlan),
                        typeof(ILabel_StaticMac),
                        typeof(ILabel_Ring),

                        typeof(ILabel_PortAtu),
                        typeof(ILabel_PortVlan),

                        typeof(ILabel_RemoteIp),

                        typeof(ILabel_TcpPattern),
                        typeof(ILabel_SmtpAddr),
                        typeof(ILabel_SmtpTemplate),

                        typeof(ILabel_ModbusBusTable),
                        typeof(ILabel_ModbusSlaveTable),
                        typeof(ILabel_ModbusRtuSlaveTable),
                        typeof(ILabel_ModbusSlotTable),
                        typeof(ILabel_ModbusRegisterTable),

                        typeof(ILabel_Segment),
                        typeof(ILabel_Remap),

                        typeof(ILabel_AppGeutebruckEvent),
                        typeof(ILabel_AppGeutebruckUserCmd),

                        typeof(ILabel_AppPeridectBus),
                        typeof(ILabel_AppPeridectGroup),
                        typeof(ILabel_AppPeridectOutput),

                        typeof(ILabel_AppMambaUnit),
                        typeof(ILabel_AppMambaSector),
                        
                        typeof(ILabel_AppSickUnit),

                        typeof(ILabel_AaaUserTable)
                    };
                    _KeyInterfaces = r.ToArray();
                }
                return _KeyInterfaces;
            }
        }

        static Type[] _TextAsKeyInterfaces;
        /// <summary>
        /// Configs implementing any of these, and so ports, digital and alarm inputs and relays,
        /// get their key as their default text in NewLabel; cached like KeyInterfaces.
        /// </summary>
        public static Type[] TextAsKeyInterfaces
        {
            get
            {
                if(_TextAsKeyInterfaces == null)
                {
                    var r = new List<Type>()
                    {
                         typeof(IPortConfig),
                         typeof(ILabel_Digital),
                         typeof(ILabel_Alarm),
                         typeof(ILabel_Relay)
                    };
                    _TextAsKeyInterfaces = r.ToArray();
                }
                return _TextAsKeyInterfaces;
            }
        }



        public static C_Label GetLabel(ObservableCollection<C_Label> ll, IKey c)
        {
            var mykey = GetKey(c);
            return GetLabel(ll, mykey, c);
        }
    
        /// <summary>
        /// Returns a new empty label, not added to any collection, when there is no collection or
        /// port name. Otherwise the port name is the key. With no config passed, NewLabel falls
        /// back to the key as text, so a new label for port P1 reads P1.
        /// </summary>
        public static C_Label GetLabelPort(ObservableCollection<C_Label> ll, string pname)
        {
            if(ll==null || pname==null || pname.Equals(""))
            {
                return new C_Label()
                {
                    Key="",
                    Text = ""
                };
            }
            return GetLabel(ll, pname, null);
        }
        
        /// <summary>
        /// Returns the first label whose Key equals mykey. On a miss the new label is added to ll,
        /// so later lookups with the same key return that same object.
        /// </summary>
        static C_Label GetLabel(ObservableCollection<C_Label> ll, string mykey, IKey c)
        {
            var l = ll.Where(w => w.Key.Equals(mykey)).FirstOrDefault();

            if (l == null)
            {
                l = NewLabel(mykey, c);
                ll.Add(l);
            }

            return l;
        }
        
        public static string GetKey(IKey c)
        {
            return GetKey(c, false);
        }

        public static string GetPrefix(IKey c)
        {
            return GetKey(c, true);
        }

        /// <summary>
        /// Ports are keyed by their name and inputs and outputs by IN/OUT with their one-based
        /// number, as the device model names them; these keys are also the prefix. Any other
        /// config is keyed by its own Key; its prefix is the translated name of the first
        /// KeyInterfaces interface it implements with its one-based index, or empty, so that
        /// NewLabel falls back to the translated config name.
        /// </summary>
        private static string GetKey(IKey c, bool prefix)
        {
            if (c is IPortConfig)
                return ((IPortConfig)c).PortName;
            var ic = c as IIndexConfig;
            if (ic != null && (c is ILabel_Digital || c is ILabel_Alarm))
                return GetKeyInput(ic.Index);
            if (ic != null && c is ILabel_Relay)
                return GetKeyOutput(ic.Index);
            if (!prefix)
                return c.Key;
            var t = KeyInterfaces.Where(w => w.IsAssignableFrom(c.GetType())).FirstOrDefault();
            if (t == null)
                return "";
            var name = Translate.GetConfigString(t.Name);
            return ic == null ? name : string.Format("{0} {1}", name, ic.Index + 1);
        }

        private static string GetKeyInput(int idx)
        {
            // Index is zero-based, so index 0 gives IN1 and index 2 gives IN3.
            return string.Format("IN{0}", idx+1);
        }

        private static string GetKeyOutput(int idx)
        {
            return string.Format("OUT{0}", idx + 1);
        }

        private static C_Label NewLabel(string mykey, IKey c)
        {
            var ll = new C_Label();
            ll.Key = mykey;
            // A config matching TextAsKeyInterfaces takes its key as text; for example, a relay
            // with index 2 is keyed and labelled OUT3.
            var t = c == null ? null : TextAsKeyInterfaces.Where(w => w.IsAssignableFrom(c.GetType())).FirstOrDefault();
            if (t != null)
            {
                ll.Text = ll.Key;
            }
            else if(c is IpWatchBaseConfig)
            {
                var pw = (IpWatchBaseConfig)c;
                // An IP watch config shows its translated config name and one-based index, adding
                // the port name in parentheses when there is one: index 0 on port P1 gives the
                // name followed by 1 (P1).
                if(pw.PortName!=null && pw.PortName.Length > 0)
                {
                    ll.Text = string.Format("{0} {1} ({2})", CfgTranslate.Config(c), pw.Index+1, pw.PortName);
                }
                else
                {
                    ll.Text = string.Format("{0} {1}", CfgTranslate.Config(c), pw.Index+1);
                }
            }
            else if(c!=null)
            {
                // Other configs start from the prefix, which is empty when none of KeyInterfaces
                // matches.
                ll.Text = GetKey(c, true);
            }

            // Fallback for an empty text: the key itself when there is no config, otherwise the
            // translated type name, followed by the one-based index for an IndexConfig.
            if(ll.Text == null || ll.Text.Length < 1)
            {
                if (c == null)
                {
                    ll.Text = ll.Key;
                }
                else if (c is IndexConfig)
                {
                    ll.Text = string.Format("{0} {1}", Translate.GetConfigString(c.GetType().Name), (c as IndexConfig).Index+1);
                }
                else
                {
                    ll.Text = Translate.GetConfigString(c.GetType().Name);
                }
            }
            // Reset after the text assignments above, so a freshly created label counts as unused
            // until its text is set again.
            ll.IsUsed = false;
            return ll;

        }
    }
}

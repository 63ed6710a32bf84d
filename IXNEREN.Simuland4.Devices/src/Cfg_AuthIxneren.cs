/*
 * Holds a device's credential settings in six child objects: two program passwords, two SNMPv2
 * communities, and two SNMPv3 user records with their authentication and privacy strings and
 * protocols. Default builds a complete set, while the parameterless constructor leaves every child
 * null. CopyFrom copies values into the existing children rather than replacing them, so anything
 * holding a reference to a child keeps seeing the same object. Read-only XmlIgnore properties
 * expose the values in flat form for IAuthenticationPasswords. Every setter in the four classes
 * passes its property name to DoPropertyChanged on each assignment, without comparing old and new
 * values.
 */
using IXNEREN.Simuland4.Devices;
using ShareIxneren.Interfaces;
using IXNEREN.Share;
using System.Xml.Serialization;
using ShareIxneren;

namespace IXNEREN.Simuland4.Devices
{
    public class Cfg_AuthIxneren : C_NotifyPropertyChanged, IAuthenticationPasswords
    {
        /// <summary>
        /// All six backing fields start null and are filled only through the property setters, for
        /// example by Default. The flat getters below dereference them.
        /// </summary>
        Cfg_AuthPgm _PgmUser;
        Cfg_AuthPgm _PgmMaster;
        Cfg_AuthSnmp2 _Snmp2Read;
        Cfg_AuthSnmp2 _Snmp2Write;
        Cfg_AuthSnmp3 _Snmp3User;
        Cfg_AuthSnmp3 _Snmp3Master;

        /// <summary>
        /// Because this constructor is protected, code outside the class hierarchy gets instances
        /// through Default rather than by calling it.
        /// </summary>
        protected Cfg_AuthIxneren() { } //for XmlSerializer only

        /// <summary>
        /// Copies child by child into this instance's existing children, so both this instance and
        /// src need all six children set; a null child on either side throws
        /// NullReferenceException. Only the fields each child's own CopyFrom copies are
        /// transferred.
        /// </summary>
        public void CopyFrom(Cfg_AuthIxneren src)
        {
            PgmUser.CopyFrom(src.PgmUser);
            PgmMaster.CopyFrom(src.PgmMaster);

            Snmp2Read.CopyFrom(src.Snmp2Read);
            Snmp2Write.CopyFrom(src.Snmp2Write);

            Snmp3User.CopyFrom(src.Snmp3User);
            Snmp3Master.CopyFrom(src.Snmp3Master);
        }

        /// <summary>
        /// Builds a new, fully populated instance on every access, so changes to one result never
        /// reach later calls. The SNMPv3 entries override the Cfg_AuthSnmp3 constructor defaults
        /// for user, auth and priv, and their protocols keep that class's initial values.
        /// </summary>
        static public Cfg_AuthIxneren Default
        {
            get
            {
                return new Cfg_AuthIxneren()
                {
                    PgmUser = new Cfg_AuthPgm() { Pwd = "user" },
                    PgmMaster = new Cfg_AuthPgm() { Pwd = "ixneren" },

                    Snmp2Read = new Cfg_AuthSnmp2() { Community = "read" },
                    Snmp2Write = new Cfg_AuthSnmp2() { Community = "write" },

                    Snmp3User = new Cfg_AuthSnmp3()
                    {
                        User = "user",
                        Auth = "useruser",
                        Priv = "useruser"
                    },

                    Snmp3Master = new Cfg_AuthSnmp3()
                    {
                        User = "master",
                        Auth = "mastermaster",
                        Priv = "mastermaster"
                    }
                };
            }
        }
        /// <summary>
        /// Replacing a child reports only the name PgmUser; edits made inside the child go through
        /// the child's own setters instead.
        /// </summary>
        public Cfg_AuthPgm PgmUser
        {
            get
            {
                return _PgmUser;
            }
            set
            {
                _PgmUser = value;
                DoPropertyChanged("PgmUser");
            }
        }
        public Cfg_AuthPgm PgmMaster
        {
            get
            {
                return _PgmMaster;
            }
            set
            {
                _PgmMaster = value;
                DoPropertyChanged("PgmMaster");
            }
        }
        public Cfg_AuthSnmp2 Snmp2Read
        {
            get
            {
                return _Snmp2Read;
            }
            set
            {
                _Snmp2Read = value;
                DoPropertyChanged("Snmp2Read");
            }
        }
        public Cfg_AuthSnmp2 Snmp2Write
        {
            get
            {
                return _Snmp2Write;
            }
            set
            {
                _Snmp2Write = value;
                DoPropertyChanged("Snmp2Write");
            }
        }
        public Cfg_AuthSnmp3 Snmp3User
        {
            get
            {
                return _Snmp3User;
            }
            set
            {
                _Snmp3User = value;
                DoPropertyChanged("Snmp3User");
            }
        }
        public Cfg_AuthSnmp3 Snmp3Master
        {
            get
            {
                return _Snmp3Master;
            }
            set
            {
                _Snmp3Master = value;
                DoPropertyChanged("Snmp3Master");
            }
        }


       

        /// <summary>
        /// The flat getters read the child objects on every call, so a changed password or a
        /// replaced child shows up on the next read. XmlIgnore keeps them out of the serialized
        /// form, where the child objects already carry the same data.
        /// </summary>
        [XmlIgnore] // ShareIxneren.Interfaces.IAuthenticationPasswords
        public string PgmUserPass
        {
            get { return PgmUser.Pwd; }
        }
        [XmlIgnore]
        public string PgmMsterPass
        {
            get { return PgmMaster.Pwd; }
        }

        /// <summary>
        /// The v2 read community comes from Snmp2Read, and the write community comes from
        /// Snmp2Write.
        /// </summary>
        [XmlIgnore] // ShareIxneren.Interfaces.IAuthenticationPasswords
        public string SNMPv2ReadCommunity
        {
            get { return Snmp2Read.Community; }
        }
        [XmlIgnore]
        public string SNMPv2WriteCommunity
        {
            get { return Snmp2Write.Community; }
        }

        /// <summary>
        /// All SNMPv3 read-side values come from Snmp3User, and all write-side values come from
        /// Snmp3Master.
        /// </summary>
        [XmlIgnore] // ShareIxneren.Interfaces.IAuthenticationPasswords
        public string SNMPv3ReadUser
        {
            get { return Snmp3User.User; }
        }
        [XmlIgnore] // ShareIxneren.Interfaces.IAuthenticationPasswords
        public string SNMPv3ReadAuthPass
        {
            get { return Snmp3User.Auth; }
        }
        [XmlIgnore] // ShareIxneren.Interfaces.IAuthenticationPasswords
        public Snmp3AuthProtocols SNMPv3ReadAuthProto
        {
            get { return Snmp3User.AuthProtocol; }
        }
        [XmlIgnore] // ShareIxneren.Interfaces.IAuthenticationPasswords
        public string SNMPv3ReadPrivPass
        {
            get { return Snmp3User.Priv; }
        }
        [XmlIgnore] // ShareIxneren.Interfaces.IAuthenticationPasswords
        public Snmp3PrivProtocols SNMPv3ReadPrivProto
        {
            get { return Snmp3User.PrivProtocol; }
        }

        [XmlIgnore] // ShareIxneren.Interfaces.IAuthenticationPasswords
        public string SNMPv3WriteUser
        {
            get { return Snmp3Master.User; }
        }
        [XmlIgnore] // ShareIxneren.Interfaces.IAuthenticationPasswords
        public string SNMPv3WriteAuthPass
        {
            get { return Snmp3Master.Auth; }
        }
        [XmlIgnore] // ShareIxneren.Interfaces.IAuthenticationPasswords
        public Snmp3AuthProtocols SNMPv3WriteAuthProto
        {
            get { return Snmp3Master.AuthProtocol; }
        }
        [XmlIgnore] // ShareIxneren.Interfaces.IAuthenticationPasswords
        public string SNMPv3WritePrivPass
        {
            get { return Snmp3Master.Priv; }
        }
        [XmlIgnore] // ShareIxneren.Interfaces.IAuthenticationPasswords
        public Snmp3PrivProtocols SNMPv3WritePrivProto
        {
            get { return Snmp3Master.PrivProtocol; }
        }

    }

    /// <summary>
    /// Holds one password string. The constructor assigns a built-in default through the property
    /// setter, so constructing an instance already calls DoPropertyChanged.
    /// </summary>
    public class Cfg_AuthPgm : C_NotifyPropertyChanged
    {
        string _Pwd;

        public Cfg_AuthPgm()
        {
            Pwd = "ixneren";
        }

        /// <summary>
        /// Copies only the password, and src must not be null.
        /// </summary>
        public void CopyFrom(Cfg_AuthPgm src)
        {
            Pwd = src.Pwd;
        }
        public string Pwd
        {
            get
            {
                return _Pwd;
            }
            set
            {
                _Pwd = value;
                DoPropertyChanged("Pwd");
            }
        }    
    }

    /// <summary>
    /// Holds a community string plus a length limit that starts at int.MaxValue. This class stores
    /// the limit but does not check Community against it.
    /// </summary>
    public class Cfg_AuthSnmp2 : C_NotifyPropertyChanged
    {
        string _Community;
        int _CommunityMaxLength = int.MaxValue;

        public Cfg_AuthSnmp2()
        {
            // Starts with an empty community rather than null, so Community returns a string from
            // the moment the instance is built.
            Community = "";
        }

        /// <summary>
        /// Copies only Community; CommunityMaxLength keeps this instance's own value.
        /// </summary>
        public void CopyFrom(Cfg_AuthSnmp2 src)
        {
            Community = src.Community;
        }

        public string Community
        {
            get
            {
                return _Community;
            }
            set
            {
                _Community = value;
                DoPropertyChanged("Community");
            }
        }

        public int CommunityMaxLength
        {
            get
            {
                return _CommunityMaxLength;
            }
            set
            {
                _CommunityMaxLength = value;
                DoPropertyChanged("CommunityMaxLength");
            }
        }

    }

    /// <summary>
    /// Holds an SNMPv3 user name, authentication and privacy strings, their protocol choices
    /// (initially MD5 and DES), a user-name-change flag, and three length limits that start at
    /// int.MaxValue.
    /// </summary>
    public class Cfg_AuthSnmp3 : C_NotifyPropertyChanged
    {
        string _User;
        string _Auth;
        string _Priv;
        /// <summary>
        /// Being protected, these can be read or set directly by subclasses, and direct assignment
        /// does not call DoPropertyChanged.
        /// </summary>
        protected Snmp3AuthProtocols _authProtocol = Snmp3AuthProtocols.MD5;
        protected Snmp3PrivProtocols _privProtocol = Snmp3PrivProtocols.DES;
        bool _userNameChangeAllowed = true;

        int _UserMaxLength = int.MaxValue;
        int _AuthMaxLength = int.MaxValue;
        int _PrivMaxLength = int.MaxValue;

        public Cfg_AuthSnmp3()
        {
            User = "master";
            Auth = "mastermaster";
            Priv = "mastermaster";
        }

        /// <summary>
        /// Copies the three strings and both protocols. UserNameChangeAllowed and the three maximum
        /// lengths keep this instance's own values.
        /// </summary>
        public void CopyFrom(Cfg_AuthSnmp3 src)
        {
            User = src.User;
            Auth = src.Auth;
            Priv = src.Priv;
            AuthProtocol = src.AuthProtocol;
            PrivProtocol = src.PrivProtocol;
        }

        public string User
        {
            get
            {
                return _User;
            }
            set
            {
                _User = value;
                DoPropertyChanged("User");
            }
        }

        /// <summary>
        /// Only stored and reported by name; nothing in this class checks it before User is
        /// assigned.
        /// </summary>
        public bool UserNameChangeAllowed
        {
            get
            {
                return _userNameChangeAllowed;
            }
            set
            {
                _userNameChangeAllowed = value;
                DoPropertyChanged("UserNameChangeAllowed");
            }
        }
        public string Auth
        {
            get
            {
                return _Auth;
            }
            set
            {
                _Auth = value;
                DoPropertyChanged("Auth");
            }
        }
        public string Priv
        {
            get
            {
                return _Priv;
            }
            set
            {
                _Priv = value;
                DoPropertyChanged("Priv");
            }
        }

        public Snmp3AuthProtocols AuthProtocol
        {
            get
            {
                return _authProtocol;

            }
            set
            {
                _authProtocol = value;
                DoPropertyChanged("AuthProtocol");
            }
        }

        public Snmp3PrivProtocols PrivProtocol
        {
            get
            {
                return _privProtocol;

            }
            set
            {
                _privProtocol = value;
                DoPropertyChanged("PrivProtocol");
            }
        }

        public int UserMaxLength
        {
            get
            {
                return _UserMaxLength;
            }
            set
            {
                _UserMaxLength = value;
                DoPropertyChanged("UserMaxLength");
            }
        }

        public int AuthMaxLength
        {
            get
            {
                return _AuthMaxLength;
            }
            set
            {
                _AuthMaxLength = value;
                DoPropertyChanged("AuthMaxLength");
            }
        }

        public int PrivMaxLength
        {
            get
            {
                return _PrivMaxLength;
            }
            set
            {
                _PrivMaxLength = value;
                DoPropertyChanged("PrivMaxLength");
            }
        }
    }
}

/*
 * Generic SNMP device built from two Uni_Dev descriptors, one for configuration and one for
 * status. Constructors assign the descriptors and connection first, then call InitConfig.
 * InitConfig turns the OID list of each non-null descriptor into a CfgCreatorSnmpUni, which
 * AddFromCreator wires to SetCfgRW before adding its blocks to Configs. ConnectSnmpV2 and
 * ConnectSnmpV3 reset the SNMP credentials on the connection and reconnect.
 */
using System;
using System.Linq;
using DeviceGenerator;
using IXNEREN.Simuland4.Devices.Properties;
using IXNEREN.Share;
using IXNEREN.Simuland4.SnmpSharpNet;

namespace IXNEREN.Simuland4.Devices
{
  public class DeviceSnmpUni : Device
  {
    private Uni_Dev _UniConfig;
    private Uni_Dev _UniStatus;
    private int _version;
    public DeviceSnmpUni()
      : base()
    {
      InitConfig();
      AfterConfig();
    }
    public DeviceSnmpUni(Uni_Dev uc, Uni_Dev us)
      : base()
    {
      UniConfig = uc;
      UniStatus = us;
      InitConfig();
      AfterConfig();
    }
    public DeviceSnmpUni(Uni_Dev uc, Uni_Dev us, string con)
      : base()
    {
      UniConfig = uc;
      UniStatus = us;
      Con = new SnmpIxnerenConnection(con);
      InitConfig();
      AfterConfig();
    }
    public DeviceSnmpUni(Uni_Dev uc, Uni_Dev us, Connection con)
      : base()
    {
      UniConfig = uc;
      UniStatus = us;
      Con = con;
      InitConfig();
      AfterConfig();
    }
    /// <summary>
    /// Sets the SNMP flag and version and drops the link before changing credentials, then Connect
    /// reopens it. Con must be an SnmpIxnerenConnection, because the as cast otherwise yields null.
    /// </summary>
    public void ConnectSnmpV3(string usr, string auth, IXNEREN.Share.Snmp3AuthProtocols authProtocol, string priv, IXNEREN.Share.Snmp3PrivProtocols privProtocol)
    {
      Con.SnmpMios = true;
      (Con as SnmpIxnerenConnection).SnmpVer = SnmpVersion.Ver3;
      Con.Disconnect();
      // An empty user becomes "?", and an auth or privacy key shorter than eight characters
      // becomes "????????", so "abc" is replaced.
      Con.snmp3user = usr.Length > 0 ? usr : "?";
      Con.snmp3auth = auth.Length >= 8 ? auth : "????????";
      Con.snmp3authProto = authProtocol;
      Con.snmp3priv = priv.Length >= 8 ? priv : "????????";
      Con.snmp3privProto = privProtocol;
      Con.Connect();
    }
    /// <summary>
    /// Same sequence for SNMPv2; the community string is passed through unchanged.
    /// </summary>
    public void ConnectSnmpV2(string comm)
    {
      Con.SnmpMios = true;
      (Con as SnmpIxnerenConnection).SnmpVer = SnmpVersion.Ver2;
      Con.Disconnect();
      Con.snmp2comunity = comm;
      Con.Connect();
    }
    public Uni_Dev UniConfig
    {
      get
      {
        return _UniConfig;
      }
      // Each assigned descriptor gets its Language from the application settings, so the value
      // must not be null.
      protected set
      {
        _UniConfig = value;
        _UniConfig.Language = Settings.Default.Language;
      }
    }
    public Uni_Dev UniStatus
    {
      get
      {
        return _UniStatus;
      }
      protected set
      {
        _UniStatus = value;
        _UniStatus.Language = Settings.Default.Language;
      }
    }
    /// <summary>
    /// InitConfig reads this value, so it must be set before InitConfig runs for the blocks to
    /// carry it.
    /// </summary>
    public int Version
    {
      get
      {
        return _version;
      }
      set
      {
        _version = value;
      }
    }
    public override Device GetDevice()
    {
      var con = this.Con;
      return base.GetDevice();
    }
    protected override void InitConfig()
    {
      base.InitConfig();
      if (UniConfig != null)
      {
        // The serial argument is empty here; config blocks pass true and status blocks false.
        CfgCreatorSnmpUni uniCfgCc = new CfgCreatorSnmpUni(UniConfig.Oid.ToArray(), true, "", Version);
        AddFromCreator(uniCfgCc);
      }
      if (UniStatus != null)
      {
        CfgCreatorSnmpUni uniStatCc = new CfgCreatorSnmpUni(UniStatus.Oid.ToArray(), false, "", Version);
        AddFromCreator(uniStatCc);
      }
    }
    protected void AddFromCreator(CfgCreator cc)
    {
      // The creator gets a CfgRW delegate bound to this device's SetCfgRW before it adds its
      // blocks to Configs.
      cc.SetCfgRW = new CfgRW(SetCfgRW);
      cc.AddToCfgs(Configs);
    }
  }
}

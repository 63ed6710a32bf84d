/*
 * SNMP device for one ProductMios model. Each full constructor stores product, serial and Version,
 * loads the model's config and status descriptors through UniInit, and then calls InitConfig.
 * InitConfig turns each descriptor present into an SNMP configuration block tagged with the serial
 * and Version. GetDevice builds a new device from the same values.
 */
using System;
using System.Linq;
using DeviceGenerator;
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
  public class DeviceSnmpMios : DeviceSnmpUni
  {
    private DeviceGenerator.ProductMios _product;
    /// <summary>
    /// Serial stays "0" when a constructor does not set it.
    /// </summary>
    private string _serial = "0";
    public DeviceSnmpMios()
      : base()
    {
      InitConfig();
      AfterConfig();
    }
    public DeviceSnmpMios(DeviceGenerator.ProductMios p, int v)
      : base()
    {
      Product = p;
      Version = v;
      // UniInit must come before InitConfig, which reads UniConfig and UniStatus; the base
      // constructor has already run this InitConfig override while both were null, so it added
      // nothing then.
      UniInit(p);
      InitConfig();
      AfterConfig();
    }
    public DeviceSnmpMios(DeviceGenerator.ProductMios p, string con, string s, int v)
      : base()
    {
      Product = p;
      Serial = s;
      Version = v;
      UniInit(p);
      // A connection string is wrapped in a new SnmpIxnerenConnection.
      Con = new SnmpIxnerenConnection(con);
      InitConfig();
      AfterConfig();
    }
    public DeviceSnmpMios(DeviceGenerator.ProductMios p, Connection con, string s, int v)
      : base()
    {
      Product = p;
      Serial = s;
      Version = v;
      UniInit(p);
      Con = con;
      InitConfig();
      AfterConfig();
    }
    private void UniInit(DeviceGenerator.ProductMios p)
    {
      UniConfig = DeviceUniSetup.GetConfig(p);
      UniStatus = DeviceUniSetup.GetStatus(p);
    }
    public string Serial
    {
      get
      {
        return _serial;
      }
      protected set
      {
        _serial = value;
      }
    }
    public DeviceGenerator.ProductMios Product
    {
      get
      {
        return _product;
      }
      protected set
      {
        _product = value;
      }
    }
    public override Device GetDevice()
    {
      var con = this.Con;
      // The new device receives the same Connection reference, not a new connection.
      return new DeviceSnmpMios(Product, con, Serial, Version);
    }
    protected override void InitConfig()
    {
      if (UniConfig != null)
      {
        // true marks the config descriptor and false the status descriptor; unlike the base
        // InitConfig, this one passes the device serial.
        CfgCreatorSnmpUni uniCfgCc = new CfgCreatorSnmpUni(UniConfig.Oid.ToArray(), true, Serial, Version);
        AddFromCreator(uniCfgCc);
      }
      if (UniStatus != null)
      {
        CfgCreatorSnmpUni uniStatCc = new CfgCreatorSnmpUni(UniStatus.Oid.ToArray(), false, Serial, Version);
        AddFromCreator(uniStatCc);
      }
    }
  }
}

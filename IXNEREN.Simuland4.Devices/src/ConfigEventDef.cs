/*
 * Declares configuration models for sensor inputs, remote IP entries and remap table rows, built
 * on the same ReadProperty and WriteProperty storage and attribute metadata. The Test property of
 * RemapTable2Config has a getter that returns false without reading stored state, so writing true
 * passes through WriteProperty but never reads back as true.
 */
using System;
using IXNEREN.Simuland4.Devices;


namespace IXNEREN.Simuland4.Devices
{
  //==============================
  // simple DI Event
  //==============================

  public class SensBasicConfig : SensIndexBaseConfig
  {
    /// <summary>
    /// Id, Product and Version are marked read-only, so Description is the only editable field in
    /// SensBasicConfig.
    /// </summary>
    [ValueReadOnly()]
    public string Id { get { return (string)ReadProperty(() => Id); } set { WriteProperty(() => Id, value); } }

    [ValueReadOnly()]
    public DeviceGenerator.ProductMios Product { get { return (DeviceGenerator.ProductMios)ReadProperty(() => Product); } set { WriteProperty(() => Product, value); } }

    [ValueReadOnly()]
    public int Version { get { return (int)ReadProperty(() => Version); } set { WriteProperty(() => Version, value); } }

    public string Description { get { return (string)ReadProperty(() => Description); } set { WriteProperty(() => Description, value); } }
  }

  //====================================================

  public class SensInDigitalCommonV01Config : SensBaseConfig
  {
    /// <summary>
    /// Derives from SensBaseConfig rather than SensIndexBaseConfig, unlike the other sensor configs
    /// here.
    /// </summary>
    public int Duration { get { return (int)ReadProperty(() => Duration); } set { WriteProperty(() => Duration, value); } }
  }

  //====================================================

  public class SensInDigitalV01Config : SensIndexBaseConfig
  {
    public bool TrapEnable { get { return (bool)ReadProperty(() => TrapEnable); } set { WriteProperty(() => TrapEnable, value); } }
  }

  //====================================================

  public class SensBusV01Config : SensIndexBaseConfig
  {
    public int TimeoutIdle { get { return (int)ReadProperty(() => TimeoutIdle); } set { WriteProperty(() => TimeoutIdle, value); } }
  }

  //==============================
  // RA
  //==============================

  //====================================================

  public class RAIpBaseConfig : IndexConfig, ILabel_RemoteIp, ILabel
  {
    /// <summary>
    /// An empty explicit constructor, equivalent to the default one.
    /// </summary>
    public RAIpBaseConfig() { }
  }

  //====================================================

  public class RAIpV01Config : RAIpBaseConfig
  {
    /// <summary>
    /// Casting a stored value of any type other than IpAddr throws InvalidCastException.
    /// </summary>
    public IpAddr Ip { get { return (IpAddr)ReadProperty(() => Ip); } set { WriteProperty(() => Ip, value); } }
    // zda zap/vyp konkretni adresu denezlenku
    public bool Enabled { get { return (bool)ReadProperty(() => Enabled); } set { WriteProperty(() => Enabled, value); } }
  }

  //====================================================
  // simple ev, not sens
  public class RemapTable2Config : IndexConfig, ILabel_Event, ILabel
  {
    /// <summary>
    /// LineName is a plain hidden auto-property, kept outside the ReadProperty storage.
    /// </summary>
    [ValueDoNotDisplay()]
    public string LineName { get; set; }

    /// <summary>
    /// The RemapRow comes back as stored. The Test property after it is hidden and works only as a
    /// button.
    /// </summary>
    public RemapRow Remap { get { return (RemapRow)ReadProperty(() => Remap); } set { WriteProperty(() => Remap, value); } }
    // zkousaci, nestejny label - specialni property Test

    [ValueDoNotDisplay()]
    [ValueButton(ValueButtonEnum.EventTest)]
    public bool Test { get { return false; } set { WriteProperty(() => Test, value); } }
  }

  //====================================================
  // not sens
  public class RemapTable2MaxiConfig : IndexConfig, ILabel_Event, ILabel
  {
    /// <summary>
    /// LineName again bypasses the property storage. This class has no Test button.
    /// </summary>
    [ValueDoNotDisplay()]
    public string LineName { get; set; }
    public RemapRow Remap { get { return (RemapRow)ReadProperty(() => Remap); } set { WriteProperty(() => Remap, value); } }
  }
}

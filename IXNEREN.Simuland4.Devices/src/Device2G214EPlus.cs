/*
 * Defines the port layout of the 2G214E Plus. All constructors forward to Device2G214E, and only
 * NewPortCfgCreator is overridden, so this device differs from its base only in which port creator
 * each index receives. The choice depends on idx and on the Version inherited from the base, and
 * every creator is given the base's PortRemap.
 */
namespace IXNEREN.Simuland4.Devices
{
  /// <summary>
  /// Same as 2G214E except for the PoE port sections on P1..P4.
  /// </summary>
  public class Device2G214EPlus : Device2G214E, IIpWatchList
  {
    public Device2G214EPlus()
    {
    }


    public Device2G214EPlus(int v)
        : base(v)
    {
    }


    public Device2G214EPlus(int v, string con)
        : base(v, con)
    {
    }


    public Device2G214EPlus(int v, Connection con)
        : base(v, con)
    {
    }


    /// <summary>
    /// Only indexes 0..3 differ from the base, using PoE-plus sections from Version 24; indexes
    /// 4..6 follow the same Version steps as 2G214E.
    /// </summary>
    protected override CfgCreatorPort NewPortCfgCreator(int idx)
    {
      CfgCreatorPort retVal = null;

      // Indexes outside 0 to 6 match no case and leave retVal null.
      switch (idx)
      {
        // Thresholds are tested from the highest down, so the first match wins. For example,
        // Version 52 gives v050, Version 21 gives the plain v020 PoE creator, and Version 19 gives
        // the unversioned one.
        case 0:
            case 1:
            case 2:
            case 3:
              // Between Version 20 and 23 the plain PoE section is used because the PoE-plus one
              // starts at 24.
              if (Version >= 57)
                retVal = new CfgCreatorPort100TxPoePlus6097v057(idx, PortRemap);
              else if (Version >= 50)
                retVal = new CfgCreatorPort100TxPoePlus6097v050(idx, PortRemap);
              else if (Version >= 24)
                retVal = new CfgCreatorPort100TxPoePlus6097v024(idx, PortRemap);
              else if (Version >= 20)
                retVal = new CfgCreatorPort100TxPoe6097v020(idx, PortRemap);
              else
                retVal = new CfgCreatorPort100TxPoe6097(idx, PortRemap);
              break;
            case 4:
              // The v057 creators take an extra false argument that the older ones do not.
              if (Version >= 57)
                retVal = new CfgCreatorPort1000T6097v057(idx, PortRemap, false);
              else if (Version >= 55)
                retVal = new CfgCreatorPort1000T6097v055(idx, PortRemap);
              else if (Version >= 54)
                retVal = new CfgCreatorPort1000T6097v054(idx, PortRemap);
              else if (Version >= 50)
                retVal = new CfgCreatorPort1000T6097v050(idx, PortRemap);
              else
                retVal = new CfgCreatorPort1000T6097(idx, PortRemap);
              break;
            case 5:
            case 6:
              // Indexes 5 and 6 use the 1000X creators with the same Version steps as index 4: 57,
              // 55, 54 and 50.
              if (Version >= 57)
                retVal = new CfgCreatorPort1000X6097v057(idx, PortRemap, false);
              else if (Version >= 55)
                retVal = new CfgCreatorPort1000X6097v055(idx, PortRemap);
              else if (Version >= 54)
                retVal = new CfgCreatorPort1000X6097v054(idx, PortRemap);
              else if (Version >= 50)
                retVal = new CfgCreatorPort1000X6097v050(idx, PortRemap);
              else
                retVal = new CfgCreatorPort1000X6097(idx, PortRemap);
              break;
      }

      return retVal;
    }
  }
}

/*
 * Extends the seven-port model to eleven ports: seven 100Tx PoE ports, P8 built with
 * CfgCreatorPortPoe6097v020 and marked 99 in PortRemap, one 1000T port, and two 1000X ports. It
 * also adds IGMP, syslog, MIOS and RSTP topology configs. Its AddExtension override runs inside
 * the base InitConfig, before this class's own InitConfig body replaces the IGMP config. The RSTP
 * port list is built only after the topology creators have been added. GetRemapName names remap
 * rows, cycling in groups of eight past TotalRemapDev.
 */
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
  public class Device2G217E : Device2G214E, IRstpPortList
  {
    /// <summary>
    /// Stays null unless AddExtension runs at Version 54 or higher.
    /// </summary>
    private TopologyRstpPortListConfig _rstpPorts = null;

    public Device2G217E()
    {
    }


    public Device2G217E(int v)
        : base(v)
    {
    }


    public Device2G217E(int v, string con)
        : base(v, con)
    {
    }


    public Device2G217E(int v, Connection con)
        : base(v, con)
    {
    }


    public override int TotalPorts
    {
      get
      {
        return 11;
      }
    }

    public override int TotalPoEPorts
    {
      get
      {
        return 7;
      }
    }

    protected override int TotalTampers
    {
      get
      {
        return 0;
      }
    }


    protected override bool HasExtendedRAM
    {
      get
      {
        return true;
      }
    }

    protected override void InitConfig()
    {
      // This call also runs this class's AddExtension override, so the syslog, MIOS and topology
      // configs exist before the IGMP replacement below.
      base.InitConfig();

      if (Version >= 24)
      {
        // The old config is removed only if present, and Single() throws if more than one exists.
        if (Configs.OfType<IgmpV24Config>().Count() > 0)
        {
          Configs.Remove(Configs.OfType<IgmpV24Config>().Single()); // new in 24
        }

        if (Version >= 57)
        {
          CfgCreatorIgmpV57 cckigmp = new CfgCreatorIgmpV57();
          AddFromCreator(cckigmp);
        }
        else
        {
          CfgCreatorIgmp cckigmp = new CfgCreatorIgmp();
          AddFromCreator(cckigmp);
        }
      }
    }


    protected override void AddExtension()
    {
      base.AddExtension();

      // Syslog is added only now, after the base InitConfig has already built the MIOS config. The
      // base set that creator's third flag only when a SyslogBaseConfig already existed, so the
      // MIOS config is rebuilt here with the flag true.
      if (Version >= 50)
      {
        CfgCreatorSyslogV01 cckSyslog = new CfgCreatorSyslogV01();
        AddFromCreator(cckSyslog);

        if (Configs.OfType<MiosGeneralBaseConfig>().Count() > 0)
        {
          Configs.Remove(Configs.OfType<MiosGeneralBaseConfig>().SingleOrDefault());

          CfgCreatorMiosV50 cckc = new CfgCreatorMiosV50(true, false, true);
          AddFromCreator(cckc);
        }
      }

      if (Version >= 54)
      {
        CfgCreatorTopologyMode cckTopoMode = new CfgCreatorTopologyMode(true);
        AddFromCreator(cckTopoMode);

        AddRstpPorts();

        // Built after AddRstpPorts so that Configs already holds the topology configs just added.
        _rstpPorts = new TopologyRstpPortListConfig(Configs);
      }
    }


    private void AddRstpPorts()
    {
      // ports is a deferred query over Configs, so Count() and ElementAt(j) re-run it on each
      // pass. Each PortAtuBaseConfig gets a topology config carrying its position and PortName.
      var ports = Configs.OfType<PortAtuBaseConfig>();

      for (int j = 0; j < ports.Count(); j++)
      {
        CfgCreatorTopology cck2_1 = new CfgCreatorTopology(j, ports.ElementAt(j).PortName);
        AddFromCreator(cck2_1);
      }
    }

    public TopologyRstpPortListConfig RstpPorts
    {
      get
      {
        return _rstpPorts;
      }
    }


    protected override CfgCreatorPort NewPortCfgCreator (int idx)
    {
      CfgCreatorPort retVal = null;

      switch (idx)
      {
        case 0:
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
            case 6:
              // Covers ports P1 to P7. From Version 57 the last argument is true, whereas the base
              // class passes false.
              if (Version >= 64)
                retVal = new CfgCreatorPort100TxPoe6097v064(idx, PortRemap, true);
              else if (Version >= 57)
                retVal = new CfgCreatorPort100TxPoe6097v057(idx, PortRemap, true);
              else if (Version >= 50)
                retVal = new CfgCreatorPort100TxPoe6097v050(idx, PortRemap);
              else
                retVal = new CfgCreatorPort100TxPoe6097v020(idx, PortRemap);
              break;
            // P8 uses the same creator for every Version.
            case 7:
                retVal = new CfgCreatorPortPoe6097v020(idx, PortRemap);
              break;
            case 8:
              if (Version >= 64)
                retVal = new CfgCreatorPort1000T6097v064(idx, PortRemap, false);
              else if (Version >= 57)
                retVal = new CfgCreatorPort1000T6097v057(idx, PortRemap, false);
              else if (Version >= 50)
                retVal = new CfgCreatorPort1000T6097v050(idx, PortRemap);
              else
                retVal = new CfgCreatorPort1000T6097(idx, PortRemap);
              break;
            case 9:
            case 10:
              if (Version >= 57)
                retVal = new CfgCreatorPort1000X6097v057(idx, PortRemap, false);
              else if (Version >= 50)
                retVal = new CfgCreatorPort1000X6097v050(idx, PortRemap);
              else
                retVal = new CfgCreatorPort1000X6097(idx, PortRemap);
              break;
      }

      return retVal;
    }


    protected override string[] PortNames
    {
      get
      {
        return new string[] { "P1", "P2", "P3", "P4", "P5", "P6", "P7", "P8", "P9", "P10", "P11" };
      }
    }


    protected override int[] PortRemap
    {
      get
      {
        // The 99 at index 7 marks P8, which AddExtension leaves out of port traps and which
        // FakePortNames also lists.
        return new int[] { 1, 2, 3, 4, 5, 6, 7, 99, 10, 9, 8 };
      }
    }


    public override Share.IxnerenRing[] PortsForRing
    {
      get
      {
        // The ring moves to the two 1000X ports, P10 and P11.
        return PopulateRings(new string[] { "P10", "P11" });
      }
    }


    protected override int CpuPortIdx
    {
      get
      {
        return 0;
      }
    }

    public string[] FakePortNames
    {
      get
      {
        return new string[] { "P8" };
      }
    }

    protected override string GetRemapName(int idx)
    {

      // Below TotalRemapDev, indices 0 to 7 have fixed names and higher ones become "IN" followed
      // by idx + 1. At or above it, the offset is taken modulo 8 so the names repeat in groups.
      // For example, TotalRemapDev + 10 gives 2 and returns "IN3", while TotalRemapDev + 14 gives
      // 6 and returns "TAMPER".
      if (idx < TotalRemapDev)
      {
        switch (idx)
        {
          case 0:
            return string.Format("IN1");
          case 1:
            return string.Format("IN2");
          case 2:
            return string.Format("PORT10");
          case 3:
            return string.Format("PORT11");
          case 4:
            return string.Format("RINGOK");
          case 5:
            return string.Format("TAMPBACK");
          case 6:
            return string.Format("TAMPER");
          case 7:
            return string.Format("ACTIVE");
          default:
            return string.Format("IN{0}", (idx + 1));
        }
      }
      else
      {
        int newIdx = idx - TotalRemapDev;
        newIdx = newIdx % 8;

        switch (newIdx)
        {
          case 6:
            return string.Format("TAMPER");
          case 7:
            return string.Format("ACTIVE");
          default:
            return string.Format("IN{0}", (newIdx + 1));
        }
      }
    }
  }
}

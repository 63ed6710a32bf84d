/*
 * Describes a seven-port device whose configuration set depends on Version. InitConfig first lets
 * the base class build its configs. It then removes or replaces some of them and appends more
 * through AddFromCreator, choosing each creator variant by Version thresholds. At Version 40 and
 * above it ends by calling the virtual AddExtension, which adds trap, digital I/O, remap, camera
 * and event configs. The port layout comes from the PortNames, PortRemap, TotalPorts and
 * TotalPoEPorts overrides, which subclasses replace to change both the per-port creators and the
 * port trap loops. The IP watchdog list is built over Configs once its creators have run, and
 * IpWatch exposes it.
 */
using System;
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
  public class Device2G214E : DeviceIxnerenSwitchERing, IIpWatchList
  {
    /// <summary>
    /// Stays null unless InitConfig runs with Version 20 or higher. AddExtension reads it through
    /// IpWatch only at Version 48 and above, which always falls inside that range.
    /// </summary>
    private IpWatchList _ipWatch = null;

    protected override bool EnabledMirror
    {
      get
      {
        if (Version >= 50)
          return true;
        return false;
      }
    }

    protected override bool EnabledInitialPriority
    {
      get
      {
        if (Version >= 64)
          return true;
        return false;
      }
    }

    protected override bool NewRemap
    {
      get
      {
        if (Version >= 40)
          return true;
        return false;
      }
    }


    /// <summary>
    /// Sets how many camera configs AddExtension creates. It starts at 16, and AddExtension lowers
    /// it to 8 at Version 48 and above before its camera loop reads it.
    /// </summary>
    protected byte CamCount = 16;

    public Device2G214E()
    {
    }


    public Device2G214E(int v)
        : base(v)
    {
    }


    public Device2G214E(int v, string con)
        : base(v, con)
    {
    }


    public Device2G214E(int v, Connection con)
        : base(v, con)
    {
    }


    protected override void InitConfig()
    {
      // Runs first so the base configs exist. The later steps remove some of them
      // (IpIxnerenConfig, EthernetLan485V21Config, every EthernetBaseConfig) and add
      // version-specific replacements.
      base.InitConfig();

      if (Version >= 50 && Version <= 68)
      {
        // The third argument is true only when the configs built so far already include a
        // SyslogBaseConfig.
        CfgCreatorMiosV50 cck = new CfgCreatorMiosV50(true, false, (Configs.OfType<SyslogBaseConfig>().Count() > 0));
        AddFromCreator(cck);

        CfgCreatorMiosDevices mioCreator1 = new CfgCreatorMiosDevices();
        AddFromCreator(mioCreator1);

        // Adds 32 event slots, named from "Slot 1" to "Slot 32".
        for (int j = 0; j < 32; j++)
        {
          CfgCreatorMiosEvent mioCreator2 = new CfgCreatorMiosEvent(j, String.Format("Slot {0}", (j + 1)));
          AddFromCreator(mioCreator2);
        }

        // Versions 50 to 58 get 32 action slots, and Versions 59 to 68 get 64.
        int total_mios_actions = 32;
        if (Version >= 59)
          total_mios_actions = 64;
        for (int j = 0; j < total_mios_actions; j++)
        {
          CfgCreatorMiosAction mioCreator3 = new CfgCreatorMiosAction(j, String.Format("Slot {0}", (j + 1)));
          AddFromCreator(mioCreator3);
        }
      }

      if (Version >= 50)
      {
        // The IpIxnerenConfig is swapped for a V50 or V55 variant only if the base created one. If
        // it did not, no IP config is added here.
        if (Configs.OfType<IpIxnerenConfig>().Count() > 0)
        {
          Configs.Remove(Configs.OfType<IpIxnerenConfig>().SingleOrDefault());

          if (Version < 55)
          {
            CfgCreatorIpIxnerenV50 cckmetel = new CfgCreatorIpIxnerenV50();
            AddFromCreator(cckmetel);
          }
          else
          {
            CfgCreatorIpIxnerenV55 cckmetel = new CfgCreatorIpIxnerenV55();
            AddFromCreator(cckmetel);
          }
        }

        // Adds five RA IP slots, named "Slot 1" to "Slot 5", for every Version from 50 up.
        for (int j = 0; j < 5; j++)
        {
          CfgCreatorRAIpV01 ra_ip = new CfgCreatorRAIpV01(j, String.Format("Slot {0}", j + 1));
          AddFromCreator(ra_ip);
        }
      }

      if (Version >= 44)
      {
        CfgCreatorIgmp cckigmp = new CfgCreatorIgmp();
        AddFromCreator(cckigmp);
      }

      if (Version >= 44)
      {
        CfgCreatorDnsIxneren cckdns = new CfgCreatorDnsIxneren();
        AddFromCreator(cckdns);
      }

      if (Version >= 40)
      {
        CfgCreatorSnmp cckSnmp = new CfgCreatorSnmp();
        AddFromCreator(cckSnmp);
      }

      // The SNTP chain and the SMTP chain below each add only the newest variant the Version
      // allows. Below Version 28, neither is added.
      if (Version >= 51)
      {
        CfgCreatorSntpV51 cckSntp = new CfgCreatorSntpV51();
        AddFromCreator(cckSntp);
      }
      else if (Version >= 50)
      {
        CfgCreatorSntpV49 cckSntp = new CfgCreatorSntpV49();
        AddFromCreator(cckSntp);
      }
      else if (Version >= 28)
      {
        CfgCreatorSntpV28 cckSntp = new CfgCreatorSntpV28();
        AddFromCreator(cckSntp);
      }

      if (Version >= 50)
      {
        CfgCreatorSmtpV12 cckSMTP = new CfgCreatorSmtpV12(5);
        AddFromCreator(cckSMTP);
      }
      else if (Version >= 28)
      {
        CfgCreatorSmtpV28 cckSMTP = new CfgCreatorSmtpV28();
        AddFromCreator(cckSMTP);
      }

      // GetType() compares the exact runtime type, so only an instance of Device2G217E itself
      // skips this step. Device2G214E and other subclasses, including Device2G217EElFar, take it.
      // Single() throws unless exactly one EthernetLan485V21Config exists.
      if (Version >= 25 && !GetType().Equals(typeof(Device2G217E)))
      {
        Configs.Remove(Configs.OfType<EthernetLan485V21Config>().Single());
        CfgCreatorEthernetSwitchV25 CfgCreator_SWELAN = new CfgCreatorEthernetSwitchV25();
        AddFromCreator(CfgCreator_SWELAN);
      }

      // Only the highest matching bus switch variant is added. Below Version 12, none is added.
      if (Version >= 50)
      {
        CfgCreatorBusSwitchEV50 cckBusSwitch = new CfgCreatorBusSwitchEV50();
        AddFromCreator(cckBusSwitch);
      }
      else if (Version >= 41)
      {
        CfgCreatorBusSwitchEV41 cckBusSwitch = new CfgCreatorBusSwitchEV41();
        AddFromCreator(cckBusSwitch);
      }
      else if (Version >= 22)
      {
        CfgCreatorBusSwitchEV22 cckBusSwitch = new CfgCreatorBusSwitchEV22();
        AddFromCreator(cckBusSwitch);
      }
      else if (Version >= 20)
      {
        CfgCreatorBusSwitchEV20 cckBusSwitch = new CfgCreatorBusSwitchEV20();
        AddFromCreator(cckBusSwitch);
      }
      else if (Version >= 14)
      {
        CfgCreatorBusSwitchEV14 cckBusSwitch = new CfgCreatorBusSwitchEV14();
        AddFromCreator(cckBusSwitch);
      }
      else if (Version >= 12)
      {
        CfgCreatorBusSwitchEV12 cckBusSwitch = new CfgCreatorBusSwitchEV12();
        AddFromCreator(cckBusSwitch);
      }

      if (Version >= 20)
      {
        // NewRemap is true from Version 40, so the output remap switch config is added only for
        // Versions 20 to 39.
        if (!NewRemap)
        {
          CfgCreatorOutputRemapSwitch cckRemapSw = new CfgCreatorOutputRemapSwitch();
          AddFromCreator(cckRemapSw);
        }

        // Creates one watchdog for each of the TotalIpWatchdogs (8 here). Only the first
        // TotalPoEPorts entries take a port name. With 4 PoE ports, watchdogs 0 to 3 are named P1
        // to P4 and watchdogs 4 to 7 get an empty name.
        for (int j = 0; j < TotalIpWatchdogs; j++)
        {
          string settings_name = "";
          if (j < TotalPoEPorts)
            settings_name = PortNames[j];

          if (Version >= 65)
          {
            CfgCreatorIpWatchSwitchV065 elm = new CfgCreatorIpWatchSwitchV065(j, (j < TotalPoEPorts), HasUsemiPoe, settings_name);
            AddFromCreator(elm);
          }
          else if (Version >= 63)
          {
            CfgCreatorIpWatchSwitchV063 elm = new CfgCreatorIpWatchSwitchV063(j, (j < TotalPoEPorts), settings_name);
            AddFromCreator(elm);
          }
          else if (Version >= 55)
          {
            CfgCreatorIpWatchSwitchV055 elm = new CfgCreatorIpWatchSwitchV055(j, (j < TotalPoEPorts), settings_name);
            AddFromCreator(elm);
          }
          else
          {
            CfgCreatorIpWatchSwitch elm = new CfgCreatorIpWatchSwitch(j, (j < TotalPoEPorts), settings_name);
            AddFromCreator(elm);
          }
        }

        // Built after every watchdog creator has run, so the list is created over a Configs that
        // already holds them all.
        _ipWatch = new IpWatchList(Configs);
      }

      if (Version >= 40)
      {
        // ToArray takes a snapshot of the matches, so removing items from Configs does not disturb
        // the enumeration. Every EthernetBaseConfig is dropped before the bus and IO variants are
        // added.
        foreach (EthernetBaseConfig item in Configs.OfType<EthernetBaseConfig>().ToArray())
          Configs.Remove(item);

        if (Version >= 54)
        {
          CfgCreatorEthernetSwitchBusV54SNMP cckETHswBusSNMP = new CfgCreatorEthernetSwitchBusV54SNMP(0);
          AddFromCreator(cckETHswBusSNMP);

          CfgCreatorEthernetSwitchIoV54SNMP cckETHswIoSNMP = new CfgCreatorEthernetSwitchIoV54SNMP();
          AddFromCreator(cckETHswIoSNMP);
        }
        else
        {
          CfgCreatorEthernetSwitchBusIoV41 cckETHsw = new CfgCreatorEthernetSwitchBusIoV41();
          AddFromCreator(cckETHsw);
        }

        // Runs last and only at Version 40 and above. Overrides therefore see all configs added
        // above, and IpWatch is already built.
        AddExtension();
      }
    }


    protected virtual void AddExtension()
    {
      if (Version >= 48)
        CamCount = 8;


      for (int j = 0; j < 5; j++)
      {
        CfgCreatorTrapDst trap_l1 = new CfgCreatorTrapDst(j, String.Format("Line {0}", j + 1));
        AddFromCreator(trap_l1);
      }

      // The digital input, alarm, input trap and alarm trap loops each cover TotalInputsDev - 1
      // entries, starting at index 0. The digital input and output loops switch to their SNMP
      // creators from Version 73.
      for (int j = 0; j < TotalInputsDev - 1; j++)
      {
        if (Version >= 73)
        {
          CfgCreatorDiginSNMP cckars = new CfgCreatorDiginSNMP(j, GetInputName(j));
          AddFromCreator(cckars);
        }
        else
        {
          CfgCreatorDigin cckars = new CfgCreatorDigin(j, GetInputName(j));
          AddFromCreator(cckars);
        }
      }

      for (int j = 0; j < TotalInputsDev - 1; j++)
      {
        if (Version >= 73)
        {
          CfgCreatorEzs cckars = new CfgCreatorEzs(j, String.Format("ALARM{0}", j + 1));
          AddFromCreator(cckars);
        }
        else
        {
          CfgCreatorEzs cckars = new CfgCreatorEzs(j, String.Format("ALARM{0}", j + 1));
          AddFromCreator(cckars);
        }
      }

      // Unlike the input loops, outputs cover all TotalOutputsDev entries.
      for (int j = 0; j < TotalOutputsDev; j++)
      {
        if (Version >= 73)
        {
          CfgCreatorDigoutSNMP cckars = new CfgCreatorDigoutSNMP(j, GetOutputName(j));
          AddFromCreator(cckars);
        }
        else
        {
          CfgCreatorDigout cckars = new CfgCreatorDigout(j, GetOutputName(j));
          AddFromCreator(cckars);
        }
      }

      for (int j = 0; j < TotalInputsDev - 1; j++)
      {
        CfgCreatorTrapDigin cckTDigin = new CfgCreatorTrapDigin(j, GetInputName(j));
        AddFromCreator(cckTDigin);
      }

      for (int j = 0; j < TotalInputsDev - 1; j++)
      {
        if (Version >= 48)
        {
          CfgCreatorTrapEzsinAll ct_ezs = new CfgCreatorTrapEzsinAll(j, String.Format("ALARM{0}", j + 1));
          AddFromCreator(ct_ezs);
        }
        else
        {
          CfgCreatorTrapEzsin ct_ezs = new CfgCreatorTrapEzsin(j, String.Format("ALARM{0}", j + 1));
          AddFromCreator(ct_ezs);
        }
      }

      // port_cnt counts only ports whose PortRemap entry is not 99, so trap indices stay
      // consecutive over mapped ports. No entry is 99 here, so port_cnt equals j. In Device2G217E,
      // P8 is skipped and P9 gets index 7.
      int port_cnt = 0;
      for (int j = 0; j < TotalPorts; j++)
      {
        if (PortRemap[j] != 99)
        {
          if (Version >= 50)
          {
            CfgCreatorTrapPortV50 cck1 = new CfgCreatorTrapPortV50(port_cnt, String.Format("{0}", PortNames[j]));
            AddFromCreator(cck1);
          }
          else
          {
            CfgCreatorTrapPort cck1 = new CfgCreatorTrapPort(port_cnt, String.Format("{0}", PortNames[j]));
            AddFromCreator(cck1);
          }

          if (EnabledOamEfm)
          {
            CfgCreatorTrapOamEfm cck1n = new CfgCreatorTrapOamEfm(port_cnt, String.Format("{0}", PortNames[j]));
            AddFromCreator(cck1n);
          }

          if (HasDot1x)
          {
            if (Version >= 63)
            {
              CfgCreatorTrapPortAuthV63 cck1_auth = new CfgCreatorTrapPortAuthV63(port_cnt, String.Format("{0}", PortNames[j]));
              AddFromCreator(cck1_auth);
            }
            else
            {
              CfgCreatorTrapPortAuth cck1_auth = new CfgCreatorTrapPortAuth(port_cnt, String.Format("{0}", PortNames[j]));
              AddFromCreator(cck1_auth);
            }
          }

          // The PoE test uses the physical index j, not port_cnt. With TotalPoEPorts at 4 here,
          // only P1 to P4 get PoE traps.
          if ((Version >= 62) && (j < TotalPoEPorts))
          {
            CfgCreatorTrapPortPoE CfgCreatorPoE1 = new CfgCreatorTrapPortPoE(port_cnt, String.Format("{0}", PortNames[j]));
            AddFromCreator(CfgCreatorPoE1);
          }

          port_cnt++;
        }
      }

      // Runs once. The format string has no placeholder, so the ring trap is always named "RING".
      for (int j = 0; j < 1; j++)
      {
        CfgCreatorTrapRing cckTSl = new CfgCreatorTrapRing(j, String.Format("RING", j + 1));
        AddFromCreator(cckTSl);
      }

      if (Version >= 48)
      {
        // Adds one trap per watchdog in IpWatch. IpWatch is set here because AddExtension is only
        // called at Version 40 and above, where InitConfig has already built it.
        for (int j = 0; j < IpWatch.Count; j++)
        {
          CfgCreatorTrapIpWatch cckTIpW = new CfgCreatorTrapIpWatch(j, String.Format("IP Watchdog {0}", j + 1));
          AddFromCreator(cckTIpW);
        }
      }

      if (Version >= 50)
      {
        CfgCreatorTrapBoardV50 cckTBoard = new CfgCreatorTrapBoardV50();
        AddFromCreator(cckTBoard);
      }
      else
      {
        CfgCreatorTrapBoard cckTBoard = new CfgCreatorTrapBoard();
        AddFromCreator(cckTBoard);
      }

      if (Version >= 50)
      {
        // Adds one bus trap for each of the TotalBuses, which is 1 here.
        for (int j = 0; j < TotalBuses; j++)
        {
          CfgCreatorTrapBus cckTBus = new CfgCreatorTrapBus(j, String.Format("BUS {0}", j + 1));
          AddFromCreator(cckTBus);
        }
      }

      // Always adds 64 remap rows, whatever TotalPorts is.
      for (int j = 0; j < 64; j++)
      {
        CfgCreatorRemap2 cckRem = new CfgCreatorRemap2(j, String.Format("Row {0}", j + 1));
        AddFromCreator(cckRem);
      }

      // Adds 8 cameras from Version 48 and 16 before that, as set at the top of this method.
      for (int j = 0; j < CamCount; j++)
      {
        CfgCreatorCam cckCam = new CfgCreatorCam(j, String.Format("Camera {0}", j + 1));
        AddFromCreator(cckCam);
      }

      for (int j = 0; j < 16; j++)
      {
        CfgCreatorCamText cckTxt = new CfgCreatorCamText(j, String.Format("Text {0}", j + 1));
        AddFromCreator(cckTxt);
      }

      // Adds eight camera command slots, using the mode-aware variant from Version 54.
      for (int j = 0; j < 8; j++)
      {
        if (Version >= 54)
        {
          CfgCreatorCamUrlMode cckCamURL = new CfgCreatorCamUrlMode(j, String.Format("Command {0}", j + 1));
          AddFromCreator(cckCamURL);
        }
        else
        {
          CfgCreatorCamUrl cckCamURL = new CfgCreatorCamUrl(j, String.Format("Command {0}", j + 1));
          AddFromCreator(cckCamURL);
        }
      }


      // Adds eight TCP connection event patterns: V02 from Version 57, V01 for Versions 50 to 56,
      // and none below 50.
      if (Version >= 57)
      {
        for (int j = 0; j < 8; j++)
        {
          CfgCreatorTcpConnEventsV02 tcp_conn = new CfgCreatorTcpConnEventsV02(j, "Global", String.Format("Pattern {0}", j + 1));
          AddFromCreator(tcp_conn);
        }
      }
      else if (Version >= 50)
      {
        for (int j = 0; j < 8; j++)
        {
          CfgCreatorTcpConnEventsV01 tcp_conn = new CfgCreatorTcpConnEventsV01(j, "Global", String.Format("Pattern {0}", j + 1));
          AddFromCreator(tcp_conn);
        }
      }

      if (Version >= 62)
      {
        CfgCreatorTrapSnmpSet snmp_set = new CfgCreatorTrapSnmpSet();
        AddFromCreator(snmp_set);
      }

      // Adds the V64 live-check trap from Version 64 and the older variant only at exactly Version
      // 63.
      if (Version >= 64)
      {
        CfgCreatorTrapLiveCheckV64 live_check = new CfgCreatorTrapLiveCheckV64();
        AddFromCreator(live_check);
      }
      else if (Version >= 63)
      {
        CfgCreatorTrapLiveCheck live_check = new CfgCreatorTrapLiveCheck();
        AddFromCreator(live_check);
      }
    }


    /// <summary>
    /// The value is 2 here, and Device2G217E overrides it to 0.
    /// </summary>
    protected virtual int TotalTampers
    {
      get
      {
        return 2;
      }
    }

    public override int TotalPorts
    {
      get
      {
        return 7;
      }
    }

    /// <summary>
    /// Covers ports P1 to P4. This bound decides which ports get PoE traps and which IP watchdogs
    /// take a port name.
    /// </summary>
    public override int TotalPoEPorts
    {
      get
      {
        return 4;
      }
    }

    public override int TotalIpWatchdogs
    {
      get
      {
        return 8;
      }
    }

    public override int TotalBuses
    {
      get
      {
        return 1;
      }
    }

    protected override bool UseCpuVlan
    {
      get
      {
        if (Version >= 55)
          return true;
        return false;
      }
    }

    /// <summary>
    /// Returns eight static MAC entries from Version 20 and none before.
    /// </summary>
    protected override int TotalStaticMac
    {
      get
      {
        if (Version >= 20)
          return 8;
        return 0;
      }
    }

    /// <summary>
    /// The ring uses the last two ports, P6 and P7, which NewPortCfgCreator builds as 1000X ports.
    /// </summary>
    public override Share.IxnerenRing[] PortsForRing
    {
      get
      {
        return PopulateRings(new string[] { "P6", "P7" });
      }
    }


    protected override CfgCreatorPort NewPortCfgCreator(int idx)
    {
      CfgCreatorPort retVal = null;

      // Indices 0 to 3 get 100Tx PoE creators, index 4 a 1000T creator, and indices 5 and 6 1000X
      // creators, each chosen by Version. Any other index matches no case and returns null.
      switch (idx)
      {
        case 0:
            case 1:
            case 2:
            case 3:
              if (Version >= 57)
                retVal = new CfgCreatorPort100TxPoe6097v057(idx, PortRemap, false);
              else if (Version >= 55)
                retVal = new CfgCreatorPort100TxPoe6097v055(idx, PortRemap);
              else if (Version >= 50)
                retVal = new CfgCreatorPort100TxPoe6097v050(idx, PortRemap);
              else if (Version >= 23)
                retVal = new CfgCreatorPort100TxPoe6097v020(idx, PortRemap);
              else if (Version >= 20)
                retVal = new CfgCreatorPort100TxPoe6097v020OldPoeStatus(idx, PortRemap);
              else
                retVal = new CfgCreatorPort100TxPoe6097(idx, PortRemap);
              break;
            case 4:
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


    /// <summary>
    /// Indexed in parallel with PortRemap and NewPortCfgCreator. Each call returns a new array.
    /// </summary>
    protected override string[] PortNames
    {
      get
      {
        return new string[] { "P1", "P2", "P3", "P4", "P5", "P6", "P7" };
      }
    }


    protected override int[] PortRemap
    {
      get
      {
        // These per-port values are passed to every port creator. AddExtension treats 99 as a port
        // to leave out of traps, and no entry here is 99.
        return new int[] { 0, 1, 2, 3, 10, 9, 8 };
      }
    }


    protected override int CpuPortIdx
    {
      get
      {
        return 6;
      }
    }

    /// <summary>
    /// Returns null until InitConfig runs with Version 20 or higher.
    /// </summary>
    public IpWatchList IpWatch
    {
      get
      {
        return _ipWatch;
      }
    }
  }
}

/*
 * Builds the configuration list for a device with a set number of GSM APN and TCP entries, and
 * binds each entry's properties to per-entry SNMP accessors. GetConfigs appends one GsmApnConfig
 * per APN slot and one GsmTcpConfig per TCP slot to the base list, numbering each kind from zero.
 * SetConfigRW later reads that Index back to build the PgmApnSNMP or PgmTcpSNMP objects, so the
 * numbering done in GetConfigs decides which entry each binding addresses.
 */
using ShareIxneren;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
  public class CfgCreatorEdge : CfgCreator
  {
    int apnEntryNum;
    int tcpEntryNum;

    public CfgCreatorEdge(int apnEntryNum, int tcpEntryNum) {this.apnEntryNum = apnEntryNum; this.tcpEntryNum = tcpEntryNum;}

    public override List<BaseConfig> GetConfigs()
    {
      List<BaseConfig> returnList = base.GetConfigs();
      int apnIdx = 0;
      // A count of zero or less adds no entries. For apnEntryNum 3, the APN configs get Index 0, 1
      // and 2.
      for(; apnIdx < apnEntryNum; apnIdx++)
      {
        GsmApnConfig cfg = new GsmApnConfig();
        cfg.Index = apnIdx;
        returnList.Add(cfg);
      }

      int tcpIdx = 0;
      for(; tcpIdx < tcpEntryNum; tcpIdx++)
      {
        GsmTcpConfig cfg = new GsmTcpConfig();
        cfg.Index = tcpIdx;
        returnList.Add(cfg);
      }

      return returnList;
    }

    protected override void SetConfigRW(BaseConfig c)
    {
      // GetType().Equals matches the exact runtime type only, so a subclass of GsmApnConfig would
      // fall through to the base binding.
      if(c.GetType().Equals(typeof(GsmApnConfig)))
      {
          GsmApnConfig apnCfg = (GsmApnConfig)c;
          int idx             = apnCfg.Index;
          // Only the second argument changes between properties. Number 4 is skipped for APN, and
          // 5, 7 and 8 are skipped for TCP.
          SetCfgRW(() => apnCfg.ApnIndex,        new PgmApnSNMP(idx,1));
          SetCfgRW(() => apnCfg.Apn,             new PgmApnSNMP(idx, 2));
          SetCfgRW(() => apnCfg.Proxy,           new PgmApnSNMP(idx, 3));
          SetCfgRW(() => apnCfg.Username,        new PgmApnSNMP(idx, 5));
          SetCfgRW(() => apnCfg.Password,        new PgmApnSNMP(idx, 6));
          SetCfgRW(() => apnCfg.DataCompression, new PgmApnSNMP(idx, 7));
          SetCfgRW(() => apnCfg.HeaderCompression,new PgmApnSNMP(idx, 8));
          SetCfgRW(() => apnCfg.Status,          new PgmApnSNMP(idx, 9));
      }
      else if(c.GetType().Equals(typeof(GsmTcpConfig)))
      {
        GsmTcpConfig tcpCfg = (GsmTcpConfig)c;
        int idx             = tcpCfg.Index;
        SetCfgRW(() => tcpCfg.Socket,            new PgmTcpSNMP(idx, 1));
        SetCfgRW(() => tcpCfg.ApnIndex,          new PgmTcpSNMP(idx, 2));
        SetCfgRW(() => tcpCfg.Ip,                new PgmTcpSNMP(idx, 3));
        SetCfgRW(() => tcpCfg.Port,              new PgmTcpSNMP(idx, 4));
        SetCfgRW(() => tcpCfg.Status,            new PgmTcpSNMP(idx, 6));
        SetCfgRW(() => tcpCfg.AutoConnect,       new PgmTcpSNMP(idx, 9));
        SetCfgRW(() => tcpCfg.AutoConnectInterval, new PgmTcpSNMP(idx,10));
      }
      else
      {
        base.SetConfigRW(c);
      }
    }
  }
}

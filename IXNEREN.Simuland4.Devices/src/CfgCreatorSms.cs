/*
 * Produces the SMS configs for one slot, given by MyIdx and MyName: an outgoing template, an
 * incoming template and a contact entry are appended to the base list. During binding, each of the
 * three is stamped with MyIdx and MyName, then its properties are tied to SNMP accessors built
 * from MyIdx and a field number. The templates expose only Text, on number 2, while the contact
 * binds ContactName, TeleNumber, Rx and Tx on 2 to 5.
 */
using ShareIxneren;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
  public class CfgCreatorSms : CfgCreator
  {
    public int MyIdx;
    public string MyName;

    public CfgCreatorSms(int idx, string n)
    {
      MyIdx = idx;
      MyName = n;
    }

    public override List<BaseConfig> GetConfigs()
    {
      List<BaseConfig> returnList = base.GetConfigs();

      returnList.Add(new GsmSmsTemplateOutConfig());
      returnList.Add(new GsmSmsTemplateInConfig());
      returnList.Add(new GsmSmsContactsConfig());

      return returnList;
    }

    protected override void SetConfigRW(BaseConfig c)
    {
      if (c.GetType().Equals(typeof(GsmSmsTemplateOutConfig)))
      {
        GsmSmsTemplateOutConfig templateCfg = (GsmSmsTemplateOutConfig)c;
        // Index and Name come from the creator, not from GetConfigs, so the three configs of one
        // creator share the same slot.
        templateCfg.Index = MyIdx;
        templateCfg.Name = MyName;
        SetCfgRW(() => templateCfg.Text, new PgmSmsTemplateOutSNMP(MyIdx, 2));
      }
      else if (c.GetType().Equals(typeof(GsmSmsContactsConfig)))
      {
        GsmSmsContactsConfig contactCfg = (GsmSmsContactsConfig)c;
        contactCfg.Index = MyIdx;
        contactCfg.Name = MyName;
        SetCfgRW(() => contactCfg.ContactName, new PgmSmsContactsSNMP(MyIdx, 2));
        SetCfgRW(() => contactCfg.TeleNumber, new PgmSmsContactsSNMP(MyIdx, 3));
        SetCfgRW(() => contactCfg.Rx, new PgmSmsContactsSNMP(MyIdx, 4));
        SetCfgRW(() => contactCfg.Tx, new PgmSmsContactsSNMP(MyIdx, 5));
      }
      else if (c.GetType().Equals(typeof(GsmSmsTemplateInConfig)))
      {
        GsmSmsTemplateInConfig templateCfg = (GsmSmsTemplateInConfig)c;
        templateCfg.Index = MyIdx;
        templateCfg.Name = MyName;
        SetCfgRW(() => templateCfg.Text, new PgmSmsTemplateInSNMP(MyIdx, 2));
      }
      else
        base.SetConfigRW(c);
    }
  }
}

/*
 * Builds the SMS branch of the event tree: one parent node holding a "TEMPLATE n" leaf for each of
 * ec.SmsIn_cnt. Each leaf's Bytes are its index combined with the parent's code.
 */
using System.Text;

namespace IXNEREN.Projects
{
  public static class Em_CreateInSms
  {

    public static void Sms(Em_TreeItem tr, Em_Common ec)
    {            
      Em_TreeItem tiSms = new Em_TreeItem();     
      tiSms.Desc = "SMS";
      tiSms.SubDesc = "TEMPLATE";
      tiSms.Byte4 = new Em_Byte4(31, 24, 18);   
      var bbSms = tiSms.Byte4.GetBytes();
      var b = new Em_Byte4(23, 16, 0);
            
      // With SmsIn_cnt of zero the loop is skipped, but the empty SMS node is still added.
      for (int i = 0; i < ec.SmsIn_cnt; i++)
      {
        var t = new Em_TreeItem();
        b.Val = i;
        var bb1 = b.GetBytes();
        Em_Byte4.OrBytes(bb1, bbSms);
        t.Bytes = bb1;
        t.Desc = string.Format("TEMPLATE {0}", i + 1);
        tiSms.SubItems.Add(t);
      }

      tr.SubItems.Add(tiSms);
    }

  }
}

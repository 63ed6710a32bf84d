/*
 * Builds an E-MAIL branch with one entry per IEvent_SmtpAddr config, labelled with the translated
 * EmailTo text and its index. When IEvent_SmtpTemplate configs exist, each address offers an
 * automatic template (value 0) plus every template at value 1 + i. Each template then carries 256
 * parameter leaves. Without templates, the address itself becomes the leaf. Codes are built by
 * ORing each level's value into the parent's bytes.
 */
using System.Linq;

namespace IXNEREN.Projects
{
  public static class Em_CreateOutEmailAddr
  {
    public static void Email(Em_TreeItem tr, Em_Common ec)
    {
      Em_TreeItem tiEmail = new Em_TreeItem();
      tiEmail.Desc = "E-MAIL";
      tiEmail.SubDesc = Translates.TM_Text.EmailTo;
      tiEmail.Byte4 = new Em_Byte4(31, 24, 5);
      var bbEmail = tiEmail.Byte4.GetBytes();
      var lsSmtp = ec.Cfgs.Where(w => w is Simuland4.Devices.IEvent_SmtpAddr).ToArray();
      var b = new Em_Byte4(23, 16, 0);
      for (int i = 0; i < lsSmtp.Length; i++)
      {
        var t = new Em_TreeItem();
        b.Val = i;
        var bb1 = b.GetBytes();
        Em_Byte4.OrBytes(bb1, bbEmail);
        t.Desc = $"{Translates.TM_Text.EmailTo} {i + 1}";
        t.DescPrefix = C_Label.GetPrefix(lsSmtp[i]);
        t.DescLabel = C_Label.GetLabel(ec.DevMet.Labels, lsSmtp[i]);
        t.Cfg = lsSmtp[i];
        // EmailTemplate decides whether t is a leaf or a container, so it needs the address's
        // combined bytes bb1.
        EmailTemplate(t, ec, bb1);
        tiEmail.SubItems.Add(t);
      }
      tr.SubItems.Add(tiEmail);
    }

    private static void EmailTemplate(Em_TreeItem tim, Em_Common ec, byte[] bb)
    {
      // The template list is queried for each address, so every address lists the same templates.
      var lsItem = ec.Cfgs.Where(w => w is Simuland4.Devices.IEvent_SmtpTemplate).ToArray();

      // Without any template config, the address takes the base bytes directly and has no
      // sub-levels.
      if (lsItem.Length == 0)
      {
        tim.Bytes = bb;
        return;
      }

      tim.SubDesc = Translates.TM_Text.EmailTemplate;
      var b = new Em_Byte4(15, 8, 0);

      var t = new Em_TreeItem();
      b.Val = 0;
      var bb1 = b.GetBytes();
      Em_Byte4.OrBytes(bb1, bb);
      t.Bytes = bb1;
      t.Desc = Translates.TM_Text.EmailAutoTemplate;
      tim.SubItems.Add(t);

      for (int i = 0; i < lsItem.Length;i++)
      {
        var tm = new Em_TreeItem();
        // Templates start at 1 because 0 is the automatic template. For example, the third
        // template config gets value 3.
        b.Val = 1 + i;
        var bb2 = b.GetBytes();
        Em_Byte4.OrBytes(bb2, bb);
        tm.DescPrefix = C_Label.GetPrefix(lsItem[i]);
        tm.DescLabel = C_Label.GetLabel(ec.DevMet.Labels, lsItem[i]);
        tm.Cfg = lsItem[i];
        tim.SubItems.Add(tm);

        SmtpTemplateParam(tm, ec, bb2);
      }
    }

    private static void SmtpTemplateParam(Em_TreeItem tim, Em_Common ec, byte[] bb)
    {
      tim.SubDesc = Translates.TM_Text.EmailParam;
      var b = new Em_Byte4(7, 0, 0);

      for (int i = 0; i < 256; i++)
      {
        var t = new Em_TreeItem();
        b.Val = i;
        var bb_p = b.GetBytes();
        Em_Byte4.OrBytes(bb_p, bb);
        t.Bytes = bb_p;
        t.Desc = $"{i}";
        tim.SubItems.Add(t);
      }
    }
  }
}

/*
 * Builds the DATALOGGER branch: one "KEY n" node for each of ec.Datalog_cnt, each holding 256
 * parameter leaves. Each leaf's value is ORed into its key's bytes. Key nodes themselves get no
 * Bytes.
 */
using System.Text;

namespace IXNEREN.Projects
{
  public static class Em_CreateOutDatalogger
  {
    public static void Datalogger(Em_TreeItem tr, Em_Common ec)
    {            
      Em_TreeItem tiDatalogger = new Em_TreeItem();      
      tiDatalogger.Desc = "DATALOGGER";
      tiDatalogger.SubDesc = "KEY";
      tiDatalogger.Byte4 = new Em_Byte4(31, 24, 12);
      var bbDatalogger = tiDatalogger.Byte4.GetBytes();
      var b = new Em_Byte4(23, 16, 0);

      // A Datalog_cnt of zero still adds an empty DATALOGGER node.
      for (int i = 0; i < ec.Datalog_cnt; i++)
      {
        var t = new Em_TreeItem();
        b.Val = i;
        var bb1 = b.GetBytes();
        Em_Byte4.OrBytes(bb1, bbDatalogger);
        t.Desc = string.Format("KEY {0}", i + 1);
        tiDatalogger.SubItems.Add(t);

        Param(t, ec, bb1);
      }

      tr.SubItems.Add(tiDatalogger);
    }

    private static void Param(Em_TreeItem tim, Em_Common ec, byte[] bb)
    {
      tim.SubDesc = "PARAM";
      var b = new Em_Byte4(8, 0, 0);
      
      for (int i = 0; i < 256; i++)
      {
        var t = new Em_TreeItem();
        b.Val = i;
        var bb_p = b.GetBytes();
        Em_Byte4.OrBytes(bb_p, bb);
        t.Bytes = bb_p;
        // Parameters are labelled with their raw value, 0 to 255.
        t.Desc = $"{i}";
        tim.SubItems.Add(t);
      }
    }
  }
}

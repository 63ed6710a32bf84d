/*
 * Builds the V-ALERT branch: a fixed four buses, each with two lines. Each line holds an "ANY"
 * entry plus sensors 1 to 50, and each of those offers two events, ALARM and CUT. Only event nodes
 * carry Bytes, so one bus yields 2 × 51 × 2 = 204 leaves.
 */
namespace IXNEREN.Projects
{
  public static class Em_CreateInValert
  {
    public static void VAlert(Em_TreeItem tr, Em_Common ec)
    {            
      Em_TreeItem tiVAlert = new Em_TreeItem();
      tiVAlert.Desc = "V-ALERT";
      tiVAlert.SubDesc = "BUS";
      tiVAlert.Byte4 = new Em_Byte4(31, 24, 16);
      var bbVAlert = tiVAlert.Byte4.GetBytes();
      var b = new Em_Byte4(23, 16, 0);

      // The bus count is fixed at 4 and is not read from ec.
      int LimitBus = 4;
      for (int i = 0; i < LimitBus; i++)
      {
        var t = new Em_TreeItem();
        b.Val = i;
        var bb1 = b.GetBytes();
        Em_Byte4.OrBytes(bb1, bbVAlert);
        t.Desc = string.Format("{0}", i + 1);
        tiVAlert.SubItems.Add(t);

        LinkMode(t, ec, bb1);
      }

      tr.SubItems.Add(tiVAlert);
    }

    private static void LinkMode(Em_TreeItem tim, Em_Common ec, byte[] bb)
    {
      tim.SubDesc = "LINE / SENSOR";
      var b = new Em_Byte4(15, 8, 0);

      for(int k = 0; k < 2; k ++)        
      {
        var t_Line = new Em_TreeItem();
        b.Val = (k << 6) |0;
        var bb_line = b.GetBytes();
        Em_Byte4.OrBytes(bb_line, bb);
        t_Line.Desc = $"{k+1} / ANY";
        tim.SubItems.Add(t_Line);
        EVENT(t_Line, ec, bb_line);

        for (int i = 1; i <= 50; i++)
        {
          var t_mode = new Em_TreeItem();
          b.Val = (k << 6) | i;
          var bb_m = b.GetBytes();
          Em_Byte4.OrBytes(bb_m, bb);
          t_mode.Desc = $"{k + 1} / {i}";
          tim.SubItems.Add(t_mode);
          EVENT(t_mode, ec, bb_m);
        }
      }
    }

    private static void EVENT(Em_TreeItem tim, Em_Common ec, byte[] bb)
    {
      tim.SubDesc = "EVENT";
      var b = new Em_Byte4(7, 0, 0);

      var t_line0 = new Em_TreeItem();
      b.Val = 0;
      var bb_l0 = b.GetBytes();
      Em_Byte4.OrBytes(bb_l0, bb);
      t_line0.Bytes = bb_l0;
      t_line0.Desc = "ALARM";
      tim.SubItems.Add(t_line0);

      var t_line1 = new Em_TreeItem();
      b.Val = 1;
      var bb_l1 = b.GetBytes();
      Em_Byte4.OrBytes(bb_l1, bb);
      t_line1.Bytes = bb_l1;
      t_line1.Desc = "CUT";
      tim.SubItems.Add(t_line1);
    }

  }
}

/*
 * Builds the TCP branch: one "Pattern n" node for each of ec.Tcp_cnt, with its index ORed into the
 * TCP code. When ec.Tcp_enable_modes is set, each pattern stops being a leaf and holds four
 * comparison modes instead. These modes use values 0 to 3 at the next level down.
 */
using System.Text;

namespace IXNEREN.Projects
{
  public static class Em_CreateInTcp
  {
    public static void Tcp(Em_TreeItem tr, Em_Common ec)
    {      
      Em_TreeItem tiTcp = new Em_TreeItem();
      tiTcp.Desc = "TCP";
      tiTcp.SubDesc = "PATTERN";
      tiTcp.Byte4 = new Em_Byte4(31, 24, 9);
      var bbTcp = tiTcp.Byte4.GetBytes();
      var b = new Em_Byte4(23, 16, 0);

      // A Tcp_cnt of zero still adds an empty TCP node.
      for (int i = 0; i < ec.Tcp_cnt; i++)
      {
        var t = new Em_TreeItem();
        b.Val = i;
        var bb1 = b.GetBytes();
        Em_Byte4.OrBytes(bb1, bbTcp);
        t.Bytes = bb1;
        t.Desc = string.Format("Pattern {0}", i + 1);
        tiTcp.SubItems.Add(t);

        if (ec.Tcp_enable_modes)
        {
          // Bytes is cleared because the pattern now has children. The leaf codes move to the four
          // modes, each built from bb1 plus its mode value.
          t.Bytes = null;

          TcpMode(t, ec, bb1);
        }
      }

      tr.SubItems.Add(tiTcp);
    }

    private static void TcpMode(Em_TreeItem tim, Em_Common ec, byte[] bb)
    {
      tim.SubDesc = "COMPARSION MODE";
      var b = new Em_Byte4(15, 8, 0);

      var t_mode0 = new Em_TreeItem();
      b.Val = 0;
      var bb_m0 = b.GetBytes();
      Em_Byte4.OrBytes(bb_m0, bb);
      t_mode0.Bytes = bb_m0;
      t_mode0.Desc = "Matches";
      tim.SubItems.Add(t_mode0);

      var t_mode1 = new Em_TreeItem();
      b.Val = 1;
      var bb_m1 = b.GetBytes();
      Em_Byte4.OrBytes(bb_m1, bb);
      t_mode1.Bytes = bb_m1;
      t_mode1.Desc = "Contains";
      tim.SubItems.Add(t_mode1);

      var t_mode2 = new Em_TreeItem();
      b.Val = 2;
      var bb_3 = b.GetBytes();
      Em_Byte4.OrBytes(bb_3, bb);
      t_mode2.Bytes = bb_3;
      t_mode2.Desc = "Starts";
      tim.SubItems.Add(t_mode2);

      var t_mode3 = new Em_TreeItem();
      b.Val = 3;
      var bb_4 = b.GetBytes();
      Em_Byte4.OrBytes(bb_4, bb);
      t_mode3.Bytes = bb_4;
      t_mode3.Desc = "Ends";
      tim.SubItems.Add(t_mode3);
    }

  }
}

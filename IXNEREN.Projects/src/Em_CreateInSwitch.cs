/*
 * Builds the SWITCH branch three levels deep: a node per entry in ec.PortNames, four link modes
 * under each port, and two active states under the "Direct" mode. At each level an Em_Byte4 with
 * the next lower argument pair (23/16, 15/8, 7/0) takes the choice's index as Val. The parent's
 * bytes are then ORed in, so a leaf's Bytes carry every choice on its path. Only leaves get Bytes;
 * port nodes and the Direct node stay without them and act as containers.
 */
using System.Text;

namespace IXNEREN.Projects
{
  public static class Em_CreateInSwitch
  {
    public static void Link(Em_TreeItem tr, Em_Common ec)
    {
      // No ports means no SWITCH node at all, unlike the count-driven branches, which add an empty
      // parent.
      if (ec.PortNames.Length == 0)
        return;
      Em_TreeItem tiSwitch = new Em_TreeItem();
      tiSwitch.Desc = "SWITCH";
      tiSwitch.SubDesc = "PORT";
      tiSwitch.Byte4 = new Em_Byte4(31, 24, 14);
      var bbSwitch = tiSwitch.Byte4.GetBytes();

      var b = new Em_Byte4(23, 16, 0);
      for (int i = 0; i < ec.PortNames.Length; i++)
      {
        var t = new Em_TreeItem();
        b.Val = i;
        var bb1 = b.GetBytes();
        Em_Byte4.OrBytes(bb1, bbSwitch);
        t.DescPrefix = ec.PortNames[i];
        t.DescLabel = C_Label.GetLabelPort(ec.DevMet.Labels, ec.PortNames[i]);
        tiSwitch.SubItems.Add(t);

        LinkMode(t, ec, bb1);
      }
      
      tr.SubItems.Add(tiSwitch);
    }

    private static void LinkMode(Em_TreeItem tim, Em_Common ec, byte[] bb)
    {
      tim.SubDesc = "MODE";
      var b = new Em_Byte4(15, 8, 0);

      var t_mode0 = new Em_TreeItem();
      b.Val = 0;
      var bb_m0 = b.GetBytes();
      Em_Byte4.OrBytes(bb_m0, bb);
      t_mode0.Bytes = bb_m0;
      t_mode0.Desc = "Link up";
      tim.SubItems.Add(t_mode0);

      var t_mode1 = new Em_TreeItem();
      b.Val = 1;
      var bb_m1 = b.GetBytes();
      Em_Byte4.OrBytes(bb_m1, bb);
      t_mode1.Bytes = bb_m1;
      t_mode1.Desc = "Link down";
      tim.SubItems.Add(t_mode1);

      // "Direct" gets no Bytes of its own because it expands into the ACTIVE level below.
      var t_mode2 = new Em_TreeItem();
      b.Val = 2;
      var bb_m2 = b.GetBytes();
      Em_Byte4.OrBytes(bb_m2, bb);
      t_mode2.Desc = "Direct";
      tim.SubItems.Add(t_mode2);

      // The Direct children are built on bb_m2, which already holds port and mode 2. For example,
      // the first port (index 0) with Direct and Link down gives the values 0, 2 and 1 at the
      // three lower levels.
      DigitalModeDirect(t_mode2, ec, bb_m2);

      var t_mode3 = new Em_TreeItem();
      b.Val = 3;
      var bb_m3 = b.GetBytes();
      Em_Byte4.OrBytes(bb_m3, bb);
      t_mode3.Bytes = bb_m3;
      t_mode3.Desc = "Change";
      tim.SubItems.Add(t_mode3);
    }

    private static void DigitalModeDirect(Em_TreeItem tim, Em_Common ec, byte[] bb)
    {
      tim.SubDesc = "ACTIVE";
      var b = new Em_Byte4(7, 0, 0);

      var t_active0 = new Em_TreeItem();
      b.Val = 0;
      var bb_a0 = b.GetBytes();
      Em_Byte4.OrBytes(bb_a0, bb);
      t_active0.Bytes = bb_a0;
      t_active0.Desc = "Link up";
      tim.SubItems.Add(t_active0);

      var t_active1 = new Em_TreeItem();
      b.Val = 1;
      var bb_a1 = b.GetBytes();
      Em_Byte4.OrBytes(bb_a1, bb);
      t_active1.Bytes = bb_a1;
      t_active1.Desc = "Link down";
      tim.SubItems.Add(t_active1);
    }

  }
}

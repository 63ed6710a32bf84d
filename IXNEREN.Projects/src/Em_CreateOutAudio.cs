/*
 * Builds the AUDIO branch with two actions. "Mute" (value 0) splits into three channels, and each
 * channel into four mute modes. "Play" (value 1) lists ec.Audio_cnt samples, each with 16
 * priorities. Every level ORs its own Em_Byte4 value into the parent's bytes, one argument pair
 * lower per level. Only the bottom-level mode and priority items get Bytes, so a leaf encodes the
 * action, the channel or sample, and the mode or priority.
 */
using System.Text;

namespace IXNEREN.Projects
{
  public static class Em_CreateOutAudio
  {
    public static void Audio(Em_TreeItem tr, Em_Common ec)
    {      
      Em_TreeItem tiAudio = new Em_TreeItem();
      tiAudio.Desc = "AUDIO";
      tiAudio.SubDesc = "ACTION";
      tiAudio.Byte4 = new Em_Byte4(31, 24, 7);
      var bbAudio = tiAudio.Byte4.GetBytes();
      var b = new Em_Byte4(23, 16, 0);

      var t0 = new Em_TreeItem();
      b.Val = 0;
      var bb0 = b.GetBytes();
      Em_Byte4.OrBytes(bb0, bbAudio);
      t0.Desc = string.Format("Mute");
      tiAudio.SubItems.Add(t0);

      // MuteCh receives bb0 as its base, so every mute leaf shares action value 0.
      MuteCh(t0, ec, bb0);
            
      var t1 = new Em_TreeItem();
      b.Val = 1;
      var bb1 = b.GetBytes();
      Em_Byte4.OrBytes(bb1, bbAudio);
      t1.Desc = string.Format("Play");
      tiAudio.SubItems.Add(t1);

      Play(t1, ec, bb1);

      tr.SubItems.Add(tiAudio);
    }

    private static void MuteCh(Em_TreeItem tim, Em_Common ec, byte[] bb)
    {
      tim.SubDesc = "CHANNEL";
      var b = new Em_Byte4(15, 8, 0);

      var t_Ch0 = new Em_TreeItem();
      b.Val = 0;
      var bb_Ch0 = b.GetBytes();
      Em_Byte4.OrBytes(bb_Ch0, bb);
      t_Ch0.Desc = "Both";
      tim.SubItems.Add(t_Ch0);

      // Each channel passes its own combined bytes to MuteM. For example, Left (1) with Unmute (1)
      // yields action 0, channel 1, mode 1.
      MuteM(t_Ch0, ec, bb_Ch0);

      var t_Ch1= new Em_TreeItem();
      b.Val = 1;
      var bb_Ch1 = b.GetBytes();
      Em_Byte4.OrBytes(bb_Ch1, bb);
      t_Ch1.Desc = "Left";
      tim.SubItems.Add(t_Ch1);

      MuteM(t_Ch1, ec, bb_Ch1);

      var t_Ch2 = new Em_TreeItem();
      b.Val = 2;
      var bb_Ch2 = b.GetBytes();
      Em_Byte4.OrBytes(bb_Ch2, bb);
      t_Ch2.Desc = "Right";
      tim.SubItems.Add(t_Ch2);

      MuteM(t_Ch2, ec, bb_Ch2);
    }

    private static void MuteM(Em_TreeItem tim, Em_Common ec, byte[] bb)
    {
      tim.SubDesc = "MODE";
      var b = new Em_Byte4(7, 0, 0);

      var t_mode0 = new Em_TreeItem();
      b.Val = 0;
      var bb_m0 = b.GetBytes();
      Em_Byte4.OrBytes(bb_m0, bb);
      t_mode0.Bytes = bb_m0;
      t_mode0.Desc = "Mute";
      tim.SubItems.Add(t_mode0);

      var t_mode1 = new Em_TreeItem();
      b.Val = 1;
      var bb_m1 = b.GetBytes();
      Em_Byte4.OrBytes(bb_m1, bb);
      t_mode1.Bytes = bb_m1;
      t_mode1.Desc = "Unmute";
      tim.SubItems.Add(t_mode1);

      var t_mode2 = new Em_TreeItem();
      b.Val = 2;
      var bb_3 = b.GetBytes();
      Em_Byte4.OrBytes(bb_3, bb);
      t_mode2.Bytes = bb_3;
      t_mode2.Desc = "Mute/Unmute";
      tim.SubItems.Add(t_mode2);

      var t_mode3 = new Em_TreeItem();
      b.Val = 3;
      var bb_3b = b.GetBytes();
      Em_Byte4.OrBytes(bb_3b, bb);
      t_mode3.Bytes = bb_3b;
      t_mode3.Desc = "Unmute/Mute";
      tim.SubItems.Add(t_mode3);
    }

    private static void Play(Em_TreeItem tim, Em_Common ec, byte[] bb)
    {
      tim.SubDesc = "SAMPLE";
      var b = new Em_Byte4(15, 8, 0);

      // With Audio_cnt of zero, the Play node stays in the tree with no samples under it.
      for (int i = 0; i < ec.Audio_cnt; i++)
      {
        var t = new Em_TreeItem();
        b.Val = i;
        var bb_m = b.GetBytes();
        Em_Byte4.OrBytes(bb_m, bb);
        t.Desc = string.Format("Sample {0}", i + 1);
        tim.SubItems.Add(t);

        Prio(t, ec, bb_m);
      }
    }

    private static void Prio(Em_TreeItem tim, Em_Common ec, byte[] bb)
    {
      tim.SubDesc = "PRIO";
      var b = new Em_Byte4(7, 0, 0);

      // Priorities use values 0 to 15 but are labelled 1 to 16.
      for (int i = 0; i < 16; i++)
      {
        var t = new Em_TreeItem();
        b.Val = i;
        var bb_m = b.GetBytes();
        Em_Byte4.OrBytes(bb_m, bb);
        t.Bytes = bb_m;
        t.Desc = $"{i + 1}";
        tim.SubItems.Add(t);
      }
    }
  }
}

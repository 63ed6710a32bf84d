/*
 * Builds the CAMERA branch used when ec.Camout_param is false, the counterpart of
 * Em_CreateOutCamParam. Each IEvent_CamBasic config becomes a channel with four fixed modes. These
 * are Move with 8 presets, SET TEXT with 16 text slots, and HTTP GET and HTTP PUT, both listing
 * the IEvent_CamUrl configs. Values are ORed level by level into the parent's bytes, and only
 * preset, text and URL items get Bytes.
 */
using System.Linq;
using System.Text;

namespace IXNEREN.Projects
{
  public static class Em_CreateOutCamera
  {
    public static void Camera(Em_TreeItem tr, Em_Common ec)
    {
      // Returning when Camout_param is set keeps this builder and the parameter variant from both
      // adding a CAMERA node.
      if (ec.Camout_param)
        return;

      var lsCam = ec.Cfgs.Where(w => w is Simuland4.Devices.IEvent_CamBasic).ToArray();
      // No camera configs means no CAMERA node.
      if (lsCam.Length == 0)
        return;
      Em_TreeItem tiCamera = new Em_TreeItem();
      tiCamera.Desc = "CAMERA";
      tiCamera.SubDesc = "CHANNEL";
      tiCamera.Byte4 = new Em_Byte4(31, 24, 2);
      var bbCamera = tiCamera.Byte4.GetBytes();

      var b = new Em_Byte4(23, 16, 0);
      for (int i = 0; i < lsCam.Length; i++)
      {
        var t = new Em_TreeItem();
        b.Val = i;
        var bb1 = b.GetBytes();
        Em_Byte4.OrBytes(bb1, bbCamera);
        t.DescPrefix = C_Label.GetPrefix(lsCam[i]);
        t.DescLabel = C_Label.GetLabel(ec.DevMet.Labels, lsCam[i]);
        t.Cfg = lsCam[i];
        tiCamera.SubItems.Add(t);

        CameraMode(t, ec, bb1);
      }

      tr.SubItems.Add(tiCamera);
    }

    private static void CameraMode(Em_TreeItem tim, Em_Common ec, byte[] bb)
    {
      tim.SubDesc = "MODE";
      var b = new Em_Byte4(15, 8, 0);

      var mode0 = new Em_TreeItem();
      b.Val = 0;
      var bb_mode0 = b.GetBytes();
      Em_Byte4.OrBytes(bb_mode0, bb);
      mode0.Desc = "Move";
      tim.SubItems.Add(mode0);
      CameraModeMove(mode0, ec, bb_mode0);

      var mode1 = new Em_TreeItem();
      b.Val = 1;
      var bb_mode1 = b.GetBytes();
      Em_Byte4.OrBytes(bb_mode1, bb);
      mode1.Desc = "SET TEXT";
      tim.SubItems.Add(mode1);
      CameraModeText(mode1, ec, bb_mode1);

      var mode2 = new Em_TreeItem();
      b.Val = 2;
      var bb_mode2 = b.GetBytes();
      Em_Byte4.OrBytes(bb_mode2, bb);
      mode2.Desc = string.Format("HTTP GET CMD");
      tim.SubItems.Add(mode2);
      // GET and PUT share CameraUrl and differ only in the mode value (2 or 3) already in their
      // base bytes. The same URL index therefore yields a different code under each.
      CameraUrl(mode2, ec, bb_mode2);

      var mode3 = new Em_TreeItem();
      b.Val = 3;
      var bb_mode3 = b.GetBytes();
      Em_Byte4.OrBytes(bb_mode3, bb);
      mode3.Desc = string.Format("HTTP PUT CMD");
      tim.SubItems.Add(mode3);
      CameraUrl(mode3, ec, bb_mode3);
    }

    private static void CameraModeMove(Em_TreeItem tim, Em_Common ec, byte[] bb)
    {
      tim.SubDesc = "PRESET";
      var b = new Em_Byte4(7, 0, 0);
      // The preset count is fixed at 8 here, values 0 to 7.
      for (int i = 0; i < 8; i++)
      {
        var ti = new Em_TreeItem();
        b.Val = i;
        var bb_p = b.GetBytes();
        Em_Byte4.OrBytes(bb_p, bb);
        ti.Bytes = bb_p;
        ti.Desc = string.Format("Preset {0}", i + 1);
        tim.SubItems.Add(ti);
      }
    }

    private static void CameraModeText(Em_TreeItem tim, Em_Common ec, byte[] bb)
    {
      tim.SubDesc = "TEXT";
      var b = new Em_Byte4(7, 0, 0);
      // Text slots are fixed at 16 and are not taken from configs.
      for (int i = 0; i < 16; i++)
      {
        var ti = new Em_TreeItem();
        b.Val = i;
        var bb_p = b.GetBytes();
        Em_Byte4.OrBytes(bb_p, bb);
        ti.Bytes = bb_p;
        ti.Desc = string.Format("Text {0}", i + 1);
        tim.SubItems.Add(ti);
      }
    }

    private static void CameraUrl(Em_TreeItem tim, Em_Common ec, byte[] bb)
    {
      // This query runs on every call, twice per camera channel, so both HTTP modes list the same
      // URLs in the same order.
      var lsUrl = ec.Cfgs.Where(w => w is Simuland4.Devices.IEvent_CamUrl).ToArray();
      
      tim.SubDesc = "URL";
      var b = new Em_Byte4(7, 0, 0);
      for (int i = 0; i < lsUrl.Length; i++)
      {
        var ti = new Em_TreeItem();
        b.Val = i;
        var bb_p = b.GetBytes();
        Em_Byte4.OrBytes(bb_p, bb);
        ti.Bytes = bb_p;
        ti.DescPrefix = C_Label.GetPrefix(lsUrl[i]);
        ti.DescLabel = C_Label.GetLabel(ec.DevMet.Labels, lsUrl[i]);
        ti.Cfg = lsUrl[i];
        tim.SubItems.Add(ti);
      }
    }

  }
}

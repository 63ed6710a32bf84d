/*
 * Builds the CAMERA branch used when ec.Camout_param is true. Em_CreateOutCamera adds the same
 * node under the opposite condition, so only one of the two ever runs to completion. Each config
 * implementing IEvent_CamBasic becomes a channel with a Move mode of 256 presets and a SET TEXT
 * mode listing the IEvent_CamText configs. From mode value 4 upward, each channel also gets one
 * entry per IEvent_CamUrl config, each with 256 parameter values. Each level ORs its value into
 * the parent's bytes, one Em_Byte4 argument pair lower per level.
 */
using System.Linq;
using System.Text;

namespace IXNEREN.Projects
{
  public static class Em_CreateOutCamParam
  {
    public static void Camera(Em_TreeItem tr, Em_Common ec)
    {
      Camera(tr, ec, 8);
    }
    private static void Camera(Em_TreeItem tr, Em_Common ec, int cntNormal)
    {
      // Nothing is added unless Camout_param is set, and having no camera configs also leaves the
      // tree unchanged.
      if (!ec.Camout_param)
        return;

      var lsCam = ec.Cfgs.Where(w => w is Simuland4.Devices.IEvent_CamBasic).ToArray();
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

      // The URL list is queried again for every camera, so each channel lists the same URL configs
      // in the same order.
      var lsUrl = ec.Cfgs.Where(w => w is Simuland4.Devices.IEvent_CamUrl).ToArray();

      for (int i = 0; i < lsUrl.Length; i++)
      {
        var ti = new Em_TreeItem();
        // URL entries start at mode value 4, after Move (0) and SET TEXT (1). With two URL
        // configs, they take 4 and 5.
        b.Val = 4 + i;
        var bb_p = b.GetBytes();
        Em_Byte4.OrBytes(bb_p, bb);
        ti.DescPrefix = C_Label.GetPrefix(lsUrl[i]);
        ti.DescLabel = C_Label.GetLabel(ec.DevMet.Labels, lsUrl[i]);
        ti.Cfg = lsUrl[i];
        tim.SubItems.Add(ti);

        CameraModeParam(ti, ec, bb_p);
      }
    }

    private static void CameraModeMove(Em_TreeItem tim, Em_Common ec, byte[] bb)
    {
      tim.SubDesc = "PRESET";
      var b = new Em_Byte4(7, 0, 0);
      // The 256 presets take values 0 to 255, labelled Preset 1 to Preset 256.
      for (int i = 0; i < 256; i++)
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
      var lsUrl = ec.Cfgs.Where(w => w is Simuland4.Devices.IEvent_CamText).ToArray();

      tim.SubDesc = "TEXT";
      var b = new Em_Byte4(7, 0, 0);
      // If no CamText configs exist, SET TEXT remains an empty node with no leaves.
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

    private static void CameraModeParam(Em_TreeItem tim, Em_Common ec, byte[] bb)
    {
      tim.SubDesc = "PARAM";
      var b = new Em_Byte4(7, 0, 0);
      for (int i = 0; i < 256; i++)
      {
        var ti = new Em_TreeItem();
        b.Val = i;
        var bb_p = b.GetBytes();
        Em_Byte4.OrBytes(bb_p, bb);
        ti.Bytes = bb_p;
        // Unlike presets, parameter labels show the raw value, Value 0 to Value 255.
        ti.Desc = string.Format("Value {0}", i);
        tim.SubItems.Add(ti);
      }
    }
  }
}

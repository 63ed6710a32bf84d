/*
 * Builds the DEVICE branch with a single REBOOT action, whose Bytes are value 0 at the second
 * level ORed into the device code. ec is not read.
 */
using System;
using System.Text;

namespace IXNEREN.Projects
{
  public static class Em_CreateOutDevice
  {
    public static void Device(Em_TreeItem tr, Em_Common ec)
    {           
      Em_TreeItem tiDevice = new Em_TreeItem();
      tiDevice.Desc = "DEVICE";
      tiDevice.SubDesc = "Action";
      tiDevice.Byte4 = new Em_Byte4(31, 24, 19);
      var bbDevice = tiDevice.Byte4.GetBytes();
      var b = new Em_Byte4(23, 16, 0);
      var t = new Em_TreeItem();
      b.Val = 0;
      var bb1 = b.GetBytes();
      Em_Byte4.OrBytes(bb1, bbDevice);
      t.Bytes = bb1;
      t.Desc = "REBOOT";
      tiDevice.SubItems.Add(t);
      
      tr.SubItems.Add(tiDevice);
    }

  }
}

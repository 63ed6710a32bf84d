using System.Windows;
using System.Windows.Controls;
using IXNEREN.Simuland4.Forms;

namespace IXNEREN.Simuland4.Devices
{
  public abstract class FormSetting : Setting
  {
    protected FormSetting()
    {
    }




  }
}

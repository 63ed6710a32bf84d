/*
 * Abstract Setting base for form settings; it adds no members of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace IXNEREN.Simuland4.Devices
{
  public abstract class FormSetting : Setting
  {
    protected FormSetting()
    {
    }




  }
}

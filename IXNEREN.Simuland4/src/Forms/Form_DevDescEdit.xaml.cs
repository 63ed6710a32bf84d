/*
 * An edit dialog whose OK button marks the XAML-declared x_VM as closed and closes the window. The
 * Cancel and Closed handlers have empty bodies.
 */
using System;
using System.Windows;
using Syncfusion.Windows.Shared;

namespace IXNEREN.Simuland4.Forms
{
  public partial class Form_DevDescEdit : ChromelessWindow
  {
    public Form_DevDescEdit()
    {
      InitializeComponent();
    }

    private void ui_Closed(object sender, System.EventArgs e)
    {

    }

    private void ui_Cancel_Click(object sender, RoutedEventArgs e)
    {

    }

    private void ui_Ok_Click(object sender, RoutedEventArgs e)
    {
      x_VM.IsClosed = true;
      Close();
    }

  }
}

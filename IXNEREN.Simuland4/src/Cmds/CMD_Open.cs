/*
 * Command that can always execute and, when run, shows the password entry form modally, blocking
 * until that dialog closes.
 */
using IXNEREN.Simuland4.Forms;
using System;
using System.Windows.Input;

namespace IXNEREN.Simuland4.Cmds
{
  public class CMD_Open : ICommand
  {
    private VM_MainForm mf;
    public CMD_Open( VM_MainForm form ){ mf = form; }
    public bool CanExecute( object parameter ) { return true; }
    public event EventHandler CanExecuteChanged;
    public void Execute( object parameter )
    {
      Simuland4.Forms.Form_EnterPassword fep = new Simuland4.Forms.Form_EnterPassword();
      fep.ShowDialog();
    }
  }
}

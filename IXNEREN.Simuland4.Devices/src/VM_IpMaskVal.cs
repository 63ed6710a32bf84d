/*
 * Edits a network mask as text. Each change of ControlString is checked as an address string and
 * then as a mask. A valid entry is stored in Val. A rejected entry sets Val back to ValDef, and
 * IsError and ErrorString say why. Changes of Val made elsewhere rewrite ControlString from the
 * mask, except while blockme is set during that reset.
 */
namespace IXNEREN.Simuland4.Devices
{
  using System.ComponentModel;
  using IXNEREN.Share;
  using IXNEREN.Translates;

  public class VM_IpMaskVal : VM_BaseVal
  {

    /// <summary>
    /// blockme is true only while a rejected entry resets Val, so the reset does not overwrite the
    /// text the user typed.
    /// </summary>
    bool blockme = false;
    
    public VM_IpMaskVal()
      : base()
    {
      PropertyChanged += my_PropertyChanged;
    }

    void my_PropertyChanged( object sender, PropertyChangedEventArgs e )
    {
      if ( e.PropertyName.Equals( "Val" ) )
      {
        DoPropertyChanged( "ValIpMask" );
        IsChanged = !Val.Equals( ValDef );

        //Val byla změněna z externího zdroje (z device)
        if ( !blockme )
        {
          ControlString = ValIpMask.ToString();
        }
      }
      else if ( e.PropertyName.Equals( "ValDef" ) )
      {
        IsChanged = !ValDef.Equals( Val );
      }
      else if ( e.PropertyName.Equals( "ControlString" ) )
      {
        bool accepted = false;
        bool IpParseAccepted = false;

        //Může reagovat pouze na vstup uživatele
        string NewString = ControlString;

        IpMask ip = new IpMask();

        // A string that passes the address format check but fails IpMask.IsValid gets the mask
        // error; a string that fails the format check gets the format error below.
        if ( IpAddr.IsValidString( NewString ) )
        {
          ip = IpMask.Parse( NewString );
          IpParseAccepted = true;

          if (!IpMask.IsValid(ip))
          {
            ErrorString = TM_Text.IpIsNotValidMask;
          }
          else
          {
            accepted = true;
          }
        }

        if ( accepted )
        {
          // Setting ValIpMask changes Val, whose handler rewrites ControlString from the parsed
          // mask; that raises this branch again, which parses the rewritten text once more.
          ValIpMask = ip;
          IsError = false;
          ErrorString = "";
          accepted = true;
        }
        else
        {
          blockme = true;
          // ValDef is turned into text and parsed, so its text has to parse as a mask.
          ValIpMask = IpMask.Parse( ValDef.ToString() );
          // The format error is used only when parsing never happened; otherwise the mask error
          // set above is kept.
          ErrorString = !IpParseAccepted ? TM_Text.InvalidIpFormat : ErrorString;
          IsError = true;
          blockme = false;
        }
      }
    }

    public IpMask ValIpMask
    {
      get => (IpMask)Val;
      set
      {
        Val = value;
        DoPropertyChanged( "ValIpMask" );
      }
    }

    string _ControlString;
    public string ControlString
    {
      get { return _ControlString; }
      set { _ControlString = value; DoPropertyChanged( "ControlString" ); }
    }

    bool _IsError;
    public bool IsError
    {
      get { return _IsError; }
      set { _IsError = value; DoPropertyChanged( "IsError" ); }
    }

    string _ErrorString;
    public string ErrorString
    {
      get { return _ErrorString; }
      set { _ErrorString = value; DoPropertyChanged( "ErrorString" ); }
    }

    public void ResetFromDeviceRead(object value)
    {
        Val = value;

        // Setting Val already rewrites ControlString through the handler; this second write runs
        // the parse and mask check on the same text again.
        ControlString = ValIpMask.ToString();
    }
  }
}

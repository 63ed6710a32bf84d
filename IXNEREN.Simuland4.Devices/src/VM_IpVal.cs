/*
 * Edits an IP address as text and checks it against the rule chosen by IpMode. A valid entry in
 * ControlString is stored in Val. A rejected entry sets Val back to ValDef, and IsError and
 * ErrorString say why. A change of Val made elsewhere rewrites ControlString from the address.
 * blockme suppresses that rewrite during a reset, so the text the user typed stays visible.
 * AllowZeros and IpRange adjust the mode checks.
 */
namespace IXNEREN.Simuland4.Devices
{
  using System.ComponentModel;
  using System.Net;

  using IXNEREN.Share;
  using IXNEREN.Translates;

  public class VM_IpVal : VM_BaseVal
  {
    /// <summary>
    /// blockme is true only while a rejected entry resets Val; it stops the Val handler from
    /// replacing the user's text.
    /// </summary>
    private bool blockme = false;

    public VM_IpVal()
      : base()
    {
      PropertyChanged += my_PropertyChanged;
    }

    void my_PropertyChanged( object sender, PropertyChangedEventArgs e )
    {
      if ( e.PropertyName.Equals( "Val" ) )
      {
        DoPropertyChanged( "ValIpAddr" );
        // Val must be non-null here, since Equals is called on it.
        IsChanged = !Val.Equals( ValDef );

        //Val byla změněna z externího zdroje (z device)
        if ( !blockme )
        {
          ControlString = ValIpAddr.ToString();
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

        IpAddr ip = new IpAddr();

        if ( IpAddr.IsValidString( NewString ) )
        {
          ip = IpAddr.Parse( NewString );
          IpParseAccepted = true;

          switch ( IpMode )
          {
            case EIpMode.DeviceOnly:
              // DeviceOnly rejects local and multicast addresses, and rejects the zero address
              // unless AllowZeros is set.
              if ( ( ( IpAddr.IsZero( ip ) && !AllowZeros ) || IpAddr.IsLocal( ip ) || IpAddr.IsMulti( ip ) ) )
              {
                ErrorString = TM_Text.IpOutOfRange;
              }
              else
              {
                accepted = true;
              }
              break;

            case EIpMode.Unicast:
              // In the Unicast, Multicast and UserRange modes, the zero address passes only when
              // AllowZeros is set, as an exception to the mode's own test.
              if ( !IpAddr.IsUnicast( ip ) && !( IpAddr.IsZero( ip ) && AllowZeros ) )
              {
                ErrorString = TM_Text.IpIsNotUnicast;
              }
              else
              {
                accepted = true;
              }
              break;

            case EIpMode.Multicast:
              if ( !IpAddr.IsMulti( ip ) && !( IpAddr.IsZero( ip ) && AllowZeros ) )
              {
                ErrorString = TM_Text.IpIsNotMulticast;
              }

              else
              {
                accepted = true;
              }
              break;

            case EIpMode.UserRange:
              // IpRange must be set for UserRange; the address reaches it as a System.Net
              // IPAddress parsed from its text.
              if ( !IpRange.IsInRange( IPAddress.Parse( ip.ToString() ) ) && !( IpAddr.IsZero( ip ) && AllowZeros ) )
              {
                // The message shows the range's lower and upper bounds.
                ErrorString = string.Format( TM_Text.IpIsNotInRange_F2, IpRange.Lower, IpRange.Upper );
              }
              else
              {
                accepted = true;
              }
              break;

            case EIpMode.Any:
              // Any accepts every string that passes the format check; an IpMode value not listed
              // here leaves the entry rejected.
              accepted = true;
              break;
          }
        }

        if ( accepted )
        {
          // Setting ValIpAddr changes Val, whose handler rewrites ControlString from the parsed
          // address and so runs this branch once more.
          ValIpAddr = ip;
          IsError = false;
          ErrorString = "";
          accepted = true;
        }
        else
        {
          blockme = true;
          // ValDef is converted through its text, so its text has to parse as an address.
          ValIpAddr = IpAddr.Parse( ValDef.ToString() );
          // The format error is used only when parsing never happened; otherwise the mode's own
          // message is kept.
          ErrorString = !IpParseAccepted ? TM_Text.InvalidIpFormat : ErrorString;
          IsError = true;
          blockme = false;
        }
      }
    }

    public IpAddr ValIpAddr
    {
      get => (IpAddr)Val;
      set => Val = value;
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

    EIpMode _IpMode;
    public EIpMode IpMode
    {
      get { return _IpMode; }
      set { _IpMode = value; DoPropertyChanged( "IpMode" ); }
    }

    public IPAddressRange IpRange { get; set; }
    /// <summary>
    /// AllowZeros has no effect in the Any mode, because Any accepts every well-formed address
    /// anyway.
    /// </summary>
    public bool AllowZeros { get; set; }



    public void ResetFromDeviceRead(object value)
    {
        Val = value;

        // Setting Val has already rewritten ControlString through the handler; this write runs the
        // mode check on the device's value again.
        ControlString = ValIpAddr.ToString();
    }
  }
}

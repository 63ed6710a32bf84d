/*
 * Adds device configuration objects to the list that the base CfgCreator returns, and pairs each
 * of their properties with a Pgm object through SetCfgRW. Each class does two things. It overrides
 * GetConfigs, or NewIndexConfig for the creators derived from CfgCreatorIndex, to supply its
 * configs. It also overrides SetConfigRW, which picks a branch by the exact runtime type of a
 * config and hands any other type to the base implementation. The variants of one feature mostly
 * differ only in which Pgm type each property gets and which integer arguments are passed to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Simuland4.Devices {
  /// <summary>
  /// Builds configs from a table of Uni_Oid entries, naming each one after its entry's Name.
  /// SetConfigRW later finds the entry again by matching that name, so GetConfigs and SetConfigRW
  /// must agree on the naming scheme.
  /// </summary>
  public class CfgCreatorSnmpUni : CfgCreator {
    /// <summary>
    /// When true, each included entry yields an editable SnmpUniConfig plus an SnmpUniStatus
    /// prefixed "SC_". When false, the entry yields only a status prefixed "S_".
    /// </summary>
    public bool Iscfg;
    public Uni_Oid[] Oid;
    public string mios_id;
    /// <summary>
    /// Checked against each entry's FromVersion, and an equal value is included: with version 3, an
    /// entry with FromVersion 3 is kept and one with FromVersion 4 is skipped.
    /// </summary>
    public int version;

    public CfgCreatorSnmpUni( Uni_Oid[] o , bool iscfg, string s, int v ) {
      Oid = o;
      Iscfg = iscfg;
      mios_id = s;
      version = v;
    }

    public override List<BaseConfig> GetConfigs() {
      List<BaseConfig> bc = base.GetConfigs();
      foreach( Uni_Oid uni_Oid in Oid ) {
        if( uni_Oid.FromVersion <= version ) {

          if( Iscfg ) {
            SnmpUniConfig s=new SnmpUniConfig();
            // The config carries the bare entry name, which SetConfigRW matches exactly against
            // Oid to find the entry.
            s.Name = string.Format( "{0}", uni_Oid.Name );
            bc.Add( s );

            SnmpUniStatus s1 = new SnmpUniStatus();
            // The "SC_" prefix keeps the status apart from the config of the same entry: an entry
            // "speed" yields a config "speed" and a status "SC_speed".
            s1.Name = string.Format( "SC_{0}", uni_Oid.Name );
            bc.Add( s1 );
          }
          else {
            SnmpUniStatus s = new SnmpUniStatus();
            s.Name = string.Format( "S_{0}", uni_Oid.Name );
            bc.Add( s );
          }
        }
      }
      return bc;
    }

    protected override void SetConfigRW( BaseConfig c ) {
      if( c.GetType().Equals( typeof( SnmpUniConfig ) ) ) {
        SnmpUniConfig cc = (SnmpUniConfig)c;
        // Single throws if no entry, or more than one entry, has this name, so names in Oid must
        // be unique and must not be changed between GetConfigs and this call.
        Uni_Oid oid = Oid.Where( w => w.Name.Equals( cc.Name ) ).Single();
        var n = oid.Oid;
        // Only the literal "ixneren." prefix is dropped and every "mios_id" token is replaced by
        // this device's id, e.g. "ixneren.x.mios_id.3" with id "7" becomes "x.7.3". Both
        // replacements apply anywhere in the string, not only at the start.
        n = n.Replace( "ixneren.", "" );
        n = n.Replace( "mios_id", mios_id );
        // The concrete Uni_Oid subtype selects the Pgm. An "is" test also matches subclasses, so
        // the first matching branch wins, and an entry of none of the three types leaves Val
        // without a binding.
        if( oid is Uni_Oid_Integer ) {
          // Only integer entries pass Mask and DoNotRead on to their Pgm.
          SetCfgRW( () => cc.Val, new PgmSnmpMiosInt( n, ( oid as Uni_Oid_Integer ).Mask, oid.DoNotRead ) );
        }
        else if( oid is Uni_Oid_String ) {
          SetCfgRW( () => cc.Val, new PgmSnmpMiosString( n ) );
        }
        else if( oid is Uni_Oid_StringOfDw ) {
          SetCfgRW( () => cc.Val, new PgmSnmpMiosStringOfDw( n ) );
        }
      }
      else if( c.GetType().Equals( typeof( SnmpUniStatus ) ) ) {
        SnmpUniStatus cc = (SnmpUniStatus)c;
        Uni_Oid oid = null;

        // A status name is tried with the "S_" prefix first and then with "SC_". "S_speed"
        // resolves through the first query and "SC_speed" through the second, and a name that
        // matches neither makes Single throw.
        if( Oid.Where( w => string.Format( "S_{0}", w.Name ).Equals( cc.Name ) ).Count()>0 )
          oid = Oid.Where( w => string.Format( "S_{0}", w.Name ).Equals( cc.Name ) ).Single();
        else
          oid = Oid.Where( w => string.Format( "SC_{0}", w.Name ).Equals( cc.Name ) ).Single();
        
        // Same OID rewrite as in the config branch, so a config and its "SC_" status, both built
        // from one entry, use the same OID string.
        var n = oid.Oid;
        n = n.Replace( "ixneren.", "" );
        n = n.Replace( "mios_id", mios_id );
        
        if( oid is Uni_Oid_Integer ) {
          SetCfgRW( () => cc.Val, new PgmSnmpMiosInt( n, ( oid as Uni_Oid_Integer ).Mask, oid.DoNotRead ) );
        }
        else if( oid is Uni_Oid_String ) {
          SetCfgRW( () => cc.Val, new PgmSnmpMiosString( n ) );
        }
        else if( oid is Uni_Oid_StringOfDw ) {
          SetCfgRW( () => cc.Val, new PgmSnmpMiosStringOfDw( n ) );
        }
      }
      else {
        // Any config not created by this class, such as those the base GetConfigs added, is
        // handled by the base implementation.
        base.SetConfigRW( c );
      }
    }
  }

  /// <summary>
  /// Adds one SntpConfig and binds its six properties to PgmSntpEva with arguments 0 through 5.
  /// </summary>
  public class CfgCreatorSntp : CfgCreator {
    public override List<BaseConfig> GetConfigs() {
      var lst = base.GetConfigs();
      lst.Add( new SntpConfig() );
      return lst;
    }
    protected override void SetConfigRW( BaseConfig c ) {
      // GetType().Equals matches SntpConfig only, so an instance of a subclass falls through to
      // the base.
      if( c.GetType().Equals( typeof( SntpConfig ) ) ) {
        var cc = (SntpConfig)c;
        SetCfgRW( () => cc.Enabled, new PgmSntpEva( 0 ) );
        SetCfgRW( () => cc.NtpAddress1, new PgmSntpEva( 1 ) );
        SetCfgRW( () => cc.NtpAddress2, new PgmSntpEva( 2 ) );
        SetCfgRW( () => cc.TimeReqInterval, new PgmSntpEva( 3 ) );
        SetCfgRW( () => cc.TimeZoneOffset, new PgmSntpEva( 4 ) );
        SetCfgRW( () => cc.DaylightSaving, new PgmSntpEva( 5 ) );
      }
      else {
        base.SetConfigRW( c );
      }
    }
  }

  public class CfgCreatorSntpRev01 : CfgCreator {
    public override List<BaseConfig> GetConfigs() {
      var lst = base.GetConfigs();
      lst.Add( new SntpConfigRev01() );
      // A TimeStatus is added only when the list from the base has none, and OfType also counts
      // subclasses of TimeStatus. This keeps the list to a single time status.
      if( lst.OfType<TimeStatus>().Count()==0 ) {
        lst.Add( new TimeStatus() );
      }
      return lst;
    }
    protected override void SetConfigRW( BaseConfig c ) {
      if( c.GetType().Equals( typeof( SntpConfigRev01 ) ) ) {
        var cc = (SntpConfigRev01)c;
        SetCfgRW( () => cc.Enabled, new PgmSntpSNMP( 1 ) );
        // All three NTP addresses use the first argument 612 and are told apart by the second
        // argument 0, 1 and 2.
        SetCfgRW( () => cc.NtpAddress1, new PgmSntpSNMP( 612, 0 ) );
        SetCfgRW( () => cc.NtpAddress2, new PgmSntpSNMP( 612, 1 ) );
        SetCfgRW( () => cc.NtpAddress3, new PgmSntpSNMP( 612, 2 ) );
        SetCfgRW( () => cc.TimeReqInterval, new PgmSntpSNMP( 5 ) );
        SetCfgRW( () => cc.TimeZoneOffset, new PgmSntpSNMP( 3 ) );
        SetCfgRW( () => cc.DaylightSavingTime, new PgmSntpSNMP( 4 ) );
        SetCfgRW( () => cc.UseAutoDST, new PgmSntpSNMP( 7 ) );
      }
      else if( c.GetType().Equals( typeof( TimeStatus ) ) ) {
        var cc = (TimeStatus)c;
        // TimeStatus properties map to PgmTime arguments 0, 1 and 2. The same mapping recurs in
        // the V49 and V51 creators.
        SetCfgRW( () => cc.Time, new PgmTime( 0 ) );
        SetCfgRW( () => cc.TimezoneOffset, new PgmTime( 1 ) );
        SetCfgRW( () => cc.DaylightSavingTime, new PgmTime( 2 ) );
      }
      else {
        base.SetConfigRW( c );
      }
    }
  }

  /// <summary>
  /// Same config type and argument numbers 0 through 5 as CfgCreatorSntp, but bound to
  /// PgmSntpSwitch instead of PgmSntpEva.
  /// </summary>
  public class CfgCreatorSntpV28 : CfgCreator {
    public override List<BaseConfig> GetConfigs() {
      var lst = base.GetConfigs();
      lst.Add( new SntpConfig() );
      return lst;
    }
    protected override void SetConfigRW( BaseConfig c ) {
      if( c.GetType().Equals( typeof( SntpConfig ) ) ) {
        var cc = (SntpConfig)c;
        SetCfgRW( () => cc.Enabled, new PgmSntpSwitch( 0 ) );
        SetCfgRW( () => cc.NtpAddress1, new PgmSntpSwitch( 1 ) );
        SetCfgRW( () => cc.NtpAddress2, new PgmSntpSwitch( 2 ) );
        SetCfgRW( () => cc.TimeReqInterval, new PgmSntpSwitch( 3 ) );
        SetCfgRW( () => cc.TimeZoneOffset, new PgmSntpSwitch( 4 ) );
        SetCfgRW( () => cc.DaylightSaving, new PgmSntpSwitch( 5 ) );
      }
      else {
        base.SetConfigRW( c );
      }
    }
  }

  public class CfgCreatorSntpV49 : CfgCreator {
    /// <summary>
    /// Set once in the constructor; decides whether GetConfigs appends a TimeStatus.
    /// </summary>
    private bool status;

    /// <summary>
    /// The parameterless form adds the TimeStatus.
    /// </summary>
    public CfgCreatorSntpV49() : this( true ) { }
    public CfgCreatorSntpV49( bool addStatus ) {
      this.status=addStatus;
    }
    
    public override List<BaseConfig> GetConfigs() {
      var lst = base.GetConfigs();
      lst.Add( new SntpConfigV49() );
      // Unlike Rev01 and V51, this does not check whether the base list already holds a TimeStatus
      // before adding one.
      if(status)
        lst.Add( new TimeStatus() );
      return lst;
    }
    protected override void SetConfigRW( BaseConfig c ) {
      if( c.GetType().Equals( typeof( SntpConfigV49 ) ) ) {
        var cc = (SntpConfigV49)c;
        SetCfgRW( () => cc.Enabled, new PgmSntpSwitch( 0 ) );
        SetCfgRW( () => cc.NtpAddress1, new PgmSntpSwitch( 1 ) );
        SetCfgRW( () => cc.NtpAddress2, new PgmSntpSwitch( 2 ) );
        // NtpAddress3 takes argument 6, after DaylightSaving's 5, while the first two addresses
        // keep 1 and 2.
        SetCfgRW( () => cc.NtpAddress3, new PgmSntpSwitch( 6 ) );
        SetCfgRW( () => cc.TimeReqInterval, new PgmSntpSwitch( 3 ) );
        SetCfgRW( () => cc.TimeZoneOffset, new PgmSntpSwitch( 4 ) );
        SetCfgRW( () => cc.DaylightSaving, new PgmSntpSwitch( 5 ) );
      }
      else if( c.GetType().Equals( typeof( TimeStatus ) ) ) {
        var cc = (TimeStatus)c;
        SetCfgRW( () => cc.Time, new PgmTime( 0 ) );
        SetCfgRW( () => cc.TimezoneOffset, new PgmTime( 1 ) );
        SetCfgRW( () => cc.DaylightSavingTime, new PgmTime( 2 ) );
      }
      else {
        base.SetConfigRW( c );
      }
    }
  }

  public class CfgCreatorSntpV51 : CfgCreator {   
    public override List<BaseConfig> GetConfigs() {
      var lst = base.GetConfigs();
      lst.Add( new SntpConfigV51() );
      // Same duplicate check as the Rev01 creator: at most one TimeStatus is appended, and only
      // when the base added none.
      if( lst.OfType<TimeStatus>().Count()==0 ) {
        lst.Add( new TimeStatus() );
      }
      return lst;
    }
    protected override void SetConfigRW( BaseConfig c ) {
      if( c.GetType().Equals( typeof( SntpConfigV51 ) ) ) {
        var cc = (SntpConfigV51)c;
        SetCfgRW( () => cc.Enabled, new PgmSntpSwitch( 0 ) );
        SetCfgRW( () => cc.NtpAddress1, new PgmSntpSwitch( 1 ) );
        SetCfgRW( () => cc.NtpAddress2, new PgmSntpSwitch( 2 ) );
        SetCfgRW( () => cc.NtpAddress3, new PgmSntpSwitch( 6 ) );
        SetCfgRW( () => cc.TimeReqInterval, new PgmSntpSwitch( 3 ) );
        SetCfgRW( () => cc.TimeZoneOffset, new PgmSntpSwitch( 4 ) );
        // The only binding in these creators that passes an explicit type to PgmSntpSwitch; here
        // the value is treated as bool.
        SetCfgRW( () => cc.DaylightSavingTime, new PgmSntpSwitch( 5 , typeof( bool ) ) );
        // UseAutoDST takes argument 7, following NtpAddress3 at 6.
        SetCfgRW( () => cc.UseAutoDST, new PgmSntpSwitch( 7 ) );
      }
      else if( c.GetType().Equals( typeof( TimeStatus ) ) ) {
        var cc = (TimeStatus)c;
        SetCfgRW( () => cc.Time, new PgmTime( 0 ) );
        SetCfgRW( () => cc.TimezoneOffset, new PgmTime( 1 ) );
        SetCfgRW( () => cc.DaylightSavingTime, new PgmTime( 2 ) );
      }
      else {
        base.SetConfigRW( c );
      }
    }
  }

  /// <summary>
  /// Indexed static MAC entry whose Memberships template has one named flag per port. Idx and Remap
  /// are forwarded to every PgmStaticMac107.
  /// </summary>
  public class CfgCreatorStaticMac107 : CfgCreatorIndex {
    protected int[] Remap;
    protected string[] PortNames;
    public CfgCreatorStaticMac107( int idx , int[] remap, string[] pnames ) : base( idx ) {
      this.Remap = remap;
      this.PortNames = pnames;
    }
    protected override IndexConfig NewIndexConfig() {
      var t = new StaticMac6097Config();

      // The MultiBools is built from an all-false array with one slot per port name, and each slot
      // is named after the port at the same position. Port names {"P1","P2"} give two flags named
      // P1 and P2.
      var names = new MultiBools( new bool[PortNames.Count()] );
      for( int i = 0 ; i < names.Count ; i++ ) {
        names[i].Name=string.Format( "{0}",PortNames[i] );
        }

      // The named flags become the template for Memberships on the new config.
      t.SetTemplate( () => t.Memberships, names );

      return t;
    }
    protected override void SetConfigRW( BaseConfig c ) {
      if( c.GetType().Equals( typeof( StaticMac6097Config ) ) ) {
        StaticMac6097Config cc = (StaticMac6097Config)c;

        // The second argument picks the property: Enabled 0, Memberships 1, Mac 2.
        SetCfgRW( () => cc.Enabled, new PgmStaticMac107( Idx, 0 ,Remap) );
        SetCfgRW( () => cc.Memberships, new PgmStaticMac107( Idx, 1, Remap ) );
        SetCfgRW( () => cc.Mac, new PgmStaticMac107( Idx, 2, Remap ) );
      }
      else
        base.SetConfigRW( c );
    }
  }

  public class CfgCreatorStaticMac16:CfgCreatorIndex{ 
    protected int Version;
    protected string[] PortNames;
    protected int[] PortCount;
    
    /// <summary>
    /// Sets the default Version of 24. PortNames stays null with this constructor, while
    /// NewIndexConfig calls PortNames.Count(), so the three-argument constructor is the one that
    /// supports NewIndexConfig.
    /// </summary>
    public CfgCreatorStaticMac16(int idx):base(idx)
    {
      Version=24;
    }
    /// <summary>
    /// Runs the single-argument constructor first, then replaces the default Version and stores the
    /// port names and counts.
    /// </summary>
    public CfgCreatorStaticMac16( int idx ,string[] pnames, int[] spc, int version):this(idx)
    {
      Version=version;
      PortNames=pnames;
      PortCount=spc;
    }

    protected override IndexConfig NewIndexConfig() {
      var t=new StaticMac6097Config();
      // Same per-port naming as in CfgCreatorStaticMac107: one false flag per entry of PortNames,
      // named after it.
      MultiBools Names=new MultiBools( new bool[PortNames.Count()] );
      for( int i = 0 ; i < Names.Count ; i++ )
      {Names[i].Name=string.Format( "{0}",PortNames[i] ); }

      
      t.SetTemplate( () => t.Memberships, Names );
      return t;
    }
    protected override void SetConfigRW( BaseConfig c ) {
      if( c.GetType().Equals( typeof( StaticMac6097Config ) ) ) {
        StaticMac6097Config cc = (StaticMac6097Config)c;
        // Argument order differs from the other static MAC Pgms here: the property number comes
        // first and Idx second, followed by the port names and counts.
        SetCfgRW( () => cc.Enabled, new PgmStaticMac16(0, Idx, PortNames, PortCount) );
        SetCfgRW( () => cc.Memberships, new PgmStaticMac16(1, Idx, PortNames, PortCount ) );
        SetCfgRW( () => cc.Mac, new PgmStaticMac16(2, Idx, PortNames, PortCount ) );
      }
      else
        base.SetConfigRW( c );
    }

  }

  /// <summary>
  /// Static MAC entry with an unnamed Memberships template, since NewIndexConfig sets no template.
  /// Property numbers are 0 to 2 as in CfgCreatorStaticMac107.
  /// </summary>
  public class CfgCreatorStaticMac6097 : CfgCreatorIndex {
    protected int[] Remap;
    public CfgCreatorStaticMac6097( int idx, int[] remap ) : base( idx ) {
      Remap = remap;
    }
    protected override IndexConfig NewIndexConfig() {
      return new StaticMac6097Config();
    }
    protected override void SetConfigRW( BaseConfig c ) {
      if( c.GetType().Equals( typeof( StaticMac6097Config ) ) ) {
        StaticMac6097Config cc = (StaticMac6097Config)c;

        SetCfgRW( () => cc.Enabled, new PgmStaticMac( Idx , 0, Remap ) );
        SetCfgRW( () => cc.Memberships, new PgmStaticMac( Idx , 1, Remap ) );
        SetCfgRW( () => cc.Mac, new PgmStaticMac( Idx , 2, Remap ) );
      }
      else
        base.SetConfigRW( c );
    }
  }


  public class CfgCreatorStaticMacUni : CfgCreatorIndex {
    protected int PortsCount;
    public CfgCreatorStaticMacUni( int idx, int portsCount ) : base( idx ) {
      PortsCount=portsCount;
    }
    protected override IndexConfig NewIndexConfig() {
      return new StaticMac6097Config();
    }
    protected override void SetConfigRW( BaseConfig c ) {
      if( c.GetType().Equals( typeof( StaticMac6097Config ) ) ) {
        StaticMac6097Config cc = (StaticMac6097Config)c;

        // The second argument is always 1 here, and the last argument picks the property. Mac is 1
        // and Memberships is 2, the reverse of the numbering used by the other static MAC
        // creators.
        SetCfgRW( () => cc.Enabled, new PgmStaticMacUni( Idx , 1, PortsCount, 0 ) );
        SetCfgRW( () => cc.Mac, new PgmStaticMacUni( Idx , 1, PortsCount, 1 ) );
        SetCfgRW( () => cc.Memberships, new PgmStaticMacUni( Idx , 1, PortsCount, 2 ) );
      }
      else
        base.SetConfigRW( c );
    }
  }

  /// <summary>
  /// One syslog server row per index; Enabled uses column argument 3 and Host uses 2, both with
  /// Idx.
  /// </summary>
  public class CfgCreatorSyslogGV03 : CfgCreatorIndex {
    public CfgCreatorSyslogGV03( int idx ) : base( idx ) { }
    protected override IndexConfig NewIndexConfig() {
      return new SyslogServersGV03Config();
    }
    protected override void SetConfigRW( BaseConfig c ) {
      if( c.GetType().Equals( typeof( SyslogServersGV03Config ) ) ) {
        SyslogServersGV03Config cc = ( SyslogServersGV03Config )c;

        SetCfgRW( () => cc.Enabled, new PgmSyslogServersTableSNMP( 3, Idx ));
        SetCfgRW( () => cc.Host, new PgmSyslogServersTableSNMP(2, Idx) );
      }
      else
        base.SetConfigRW( c );
    }
  }

  /// <summary>
  /// Appends one SyslogV01Config whose only bound property is Enabled, mapped to PgmSyslog(1).
  /// </summary>
  public class CfgCreatorSyslogV01 : CfgCreator {
    public CfgCreatorSyslogV01():base() { }
    public override List<BaseConfig> GetConfigs() {
      var l = base.GetConfigs();
      SyslogV01Config s=new SyslogV01Config();
      l.Add( s );
      return l;
    }

    protected override void SetConfigRW( BaseConfig c ) {
      if( c.GetType().Equals( typeof( SyslogV01Config ) ) ) {
        SyslogV01Config cc = (SyslogV01Config)c;
        SetCfgRW( () => cc.Enabled, new PgmSyslog( 1 ) );
      }
      else
        base.SetConfigRW( c );
    }
  }

  /// <summary>
  /// Overrides GetConfigs directly rather than NewIndexConfig, appending one
  /// TacacsPlusTableV02Config whose Index is set to Idx.
  /// </summary>
  public class CfgCreatorTacacsPlusV02 : CfgCreatorIndex {
    public CfgCreatorTacacsPlusV02( int idx ) : base( idx ) { }

    public override List<BaseConfig> GetConfigs() {
      var l = base.GetConfigs();
      TacacsPlusTableV02Config s = new TacacsPlusTableV02Config();
      s.Index = Idx;
      l.Add( s );
      return l;
    }

    protected override void SetConfigRW( BaseConfig c ) {
      if( c.GetType().Equals( typeof( TacacsPlusTableV02Config ) ) ) {
        TacacsPlusTableV02Config cc = (TacacsPlusTableV02Config)c;
        // Arguments 2 to 5 map Host, ServerEnabled, ServerKey and Timeout in that order, each
        // paired with Idx.
        SetCfgRW( () => cc.Host, new PgmTacacsPlusSNMP( 2 , Idx ) );
        SetCfgRW( () => cc.ServerEnabled, new PgmTacacsPlusSNMP( 3 ,Idx ) );
        SetCfgRW( () => cc.ServerKey, new PgmTacacsPlusSNMP( 4  ,Idx) );
        SetCfgRW( () => cc.Timeout, new PgmTacacsPlusSNMP( 5  ,Idx) );
      }
      else
        base.SetConfigRW( c );
    }
  }

  /// <summary>
  /// Reuses V02's GetConfigs and config type but rebinds the properties to PgmTacacsPlusV03SNMP. It
  /// must match the same TacacsPlusTableV02Config type, or the base branch would bind the V02 Pgms
  /// instead.
  /// </summary>
  public class CfgCreatorTacacsPlusV03 : CfgCreatorTacacsPlusV02 {
    public CfgCreatorTacacsPlusV03( int idx ) : base( idx ) { }

    protected override void SetConfigRW( BaseConfig c ) {
      if( c.GetType().Equals( typeof( TacacsPlusTableV02Config ) ) ) {
        TacacsPlusTableV02Config cc = (TacacsPlusTableV02Config)c;
        SetCfgRW( () => cc.Host, new PgmTacacsPlusV03SNMP( 2 , Idx ) );
        SetCfgRW( () => cc.ServerEnabled, new PgmTacacsPlusV03SNMP( 3 ,Idx ) );
        // ServerKey moves from argument 4 in V02 to 6 here; the other three arguments stay the
        // same.
        SetCfgRW( () => cc.ServerKey, new PgmTacacsPlusV03SNMP( 6  ,Idx) );
        SetCfgRW( () => cc.Timeout, new PgmTacacsPlusV03SNMP( 5  ,Idx) );
      }
      else
        base.SetConfigRW( c );
    }
  }

  public class CfgCreatorTcpConnEventsV01 : CfgCreatorIndex {
    /// <summary>
    /// Name given to the global config, which is created only for index 0.
    /// </summary>
    private string NameGlobal;
    private string NamePattern;

    public CfgCreatorTcpConnEventsV01( int index, string nameglobal, string namepattern) : base( index ) {
      NameGlobal=nameglobal;
      NamePattern=namepattern;
    }
    public override List<BaseConfig> GetConfigs() {
      var l = base.GetConfigs();

      TcpConnEventGlobalV01Config s;
      // Only the creator with Idx 0 adds the global config, while every index adds its own pattern
      // config. Creators for indices 0, 1 and 2 together yield one global and three pattern
      // configs.
      if( Idx==0 ) {
        s=new TcpConnEventGlobalV01Config();
        s.Index=Idx;
        s.Name=NameGlobal;
        l.Add( s );
      }

      TcpConnEventPatternV01Config t=new TcpConnEventPatternV01Config();
      t.Index=Idx;
      t.Name=NamePattern;
      l.Add( t );

      return l;
    }

    protected override void SetConfigRW( BaseConfig c ) {
      if( c.GetType().Equals( typeof( TcpConnEventGlobalV01Config ) ) ) {
        TcpConnEventGlobalV01Config cc = (TcpConnEventGlobalV01Config)c;
        // ListenPort uses argument 1 and Pattern uses 2, both together with Idx.
        SetCfgRW( () => cc.ListenPort, new PgmTcpConnEvents( Idx, 1 ) );
      }
      else if( c.GetType().Equals( typeof( TcpConnEventPatternV01Config ) ) ) {
        TcpConnEventPatternV01Config cc = (TcpConnEventPatternV01Config)c;
        SetCfgRW( () => cc.Pattern, new PgmTcpConnEvents( Idx, 2 ) );
      }
      else
        base.SetConfigRW( c );
    }
  }

  /// <summary>
  /// Same layout as V01, except that the pattern config is TcpConnEventPatternV02Config; the global
  /// config keeps its V01 type.
  /// </summary>
  public class CfgCreatorTcpConnEventsV02 : CfgCreatorIndex {
    private string NameGlobal;
    private string NamePattern;

    public CfgCreatorTcpConnEventsV02( int index, string nameglobal, string namepattern ) : base( index ) {
      NameGlobal=nameglobal;
      NamePattern=namepattern;
    }
    public override List<BaseConfig> GetConfigs() {
      var l = base.GetConfigs();

      TcpConnEventGlobalV01Config s;
      if( Idx==0 ) {
        s=new TcpConnEventGlobalV01Config();
        s.Index=Idx;
        s.Name=NameGlobal;
        l.Add( s );
      }

      TcpConnEventPatternV02Config t=new TcpConnEventPatternV02Config();
      t.Index=Idx;
      t.Name=NamePattern;
      l.Add( t );

      return l;
    }

    protected override void SetConfigRW( BaseConfig c ) {
      // Dispatch still matches the V01 global type, because GetConfigs creates that type here too.
      if( c.GetType().Equals( typeof( TcpConnEventGlobalV01Config ) ) ) {
        TcpConnEventGlobalV01Config cc = (TcpConnEventGlobalV01Config)c;
        SetCfgRW( () => cc.ListenPort, new PgmTcpConnEvents( Idx, 1 ) );
      }
      else if( c.GetType().Equals( typeof( TcpConnEventPatternV02Config ) ) ) {
        TcpConnEventPatternV02Config cc = (TcpConnEventPatternV02Config)c;
        SetCfgRW( () => cc.Pattern, new PgmTcpConnEvents( Idx, 2 ) );
      }
      else
        base.SetConfigRW( c );
    }
  }

  /// <summary>
  /// Same layout again, with TcpConnEventPatternV03Config as the pattern type and the V01 global
  /// config left unchanged.
  /// </summary>
  public class CfgCreatorTcpConnEventsV03 : CfgCreatorIndex {
    private string NameGlobal;
    private string NamePattern;

    public CfgCreatorTcpConnEventsV03( int index, string nameglobal, string namepattern ) : base( index ) {
      NameGlobal=nameglobal;
      NamePattern=namepattern;
    }
    public override List<BaseConfig> GetConfigs() {
      var l = base.GetConfigs();

      TcpConnEventGlobalV01Config s;
      if( Idx==0 ) {
        s=new TcpConnEventGlobalV01Config();
        s.Index=Idx;
        s.Name=NameGlobal;
        l.Add( s );
      }

      TcpConnEventPatternV03Config t=new TcpConnEventPatternV03Config();
      t.Index=Idx;
      t.Name=NamePattern;
      l.Add( t );

      return l;
    }

    protected override void SetConfigRW( BaseConfig c ) {
      if( c.GetType().Equals( typeof( TcpConnEventGlobalV01Config ) ) ) {
        TcpConnEventGlobalV01Config cc = (TcpConnEventGlobalV01Config)c;
        SetCfgRW( () => cc.ListenPort, new PgmTcpConnEvents( Idx, 1 ) );
      }
      else if( c.GetType().Equals( typeof( TcpConnEventPatternV03Config ) ) ) {
        TcpConnEventPatternV03Config cc = (TcpConnEventPatternV03Config)c;
        // Bound to the same PgmTcpConnEvents arguments as in V01 and V02; only the config type
        // differs between the three versions.
        SetCfgRW( () => cc.Pattern, new PgmTcpConnEvents( Idx, 2 ) );
      }
      else
        base.SetConfigRW( c );
    }
  }
}

/*
 * Defines the configuration models for network device components: port VLAN settings, RADIUS,
 * security and login data, segments, remaps and rings. Each stored property goes through
 * ReadProperty and WriteProperty from the base config classes, and a lambda naming the property
 * itself serves as the key. Attributes on the properties carry value ranges, display order and
 * visibility flags, and the setters do not check them. SegmentList, RemapList and RingList wrap a
 * mixed list of BaseConfig objects and find entries of one kind by their Index. PropDescriptor
 * holds one named value and, when that value is set, copies item names onto it from a template bit
 * or enum array.
 */
using IXNEREN.Simuland4.Devices;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;


//: Komponenty z ktery se skladaji Ixneren sitovky


namespace IXNEREN.Simuland4.Devices
{
  //=================================

  /// <summary>
  /// vlan pro Bb 1.8, 2.4, 5+ 
  /// </summary>
  public abstract class PortVlanBaseConfig : PortBaseConfig
  {
    /// <summary>
    /// The getter casts whatever object ReadProperty returns, so a stored value of any type other
    /// than MultiBools makes the read throw InvalidCastException.
    /// </summary>
    public MultiBools Membership { get { return (MultiBools)ReadProperty(() => Membership); } set { WriteProperty(() => Membership, value); } }
  }


  //=================================

  /// <summary>
  /// vlan pro Bb 
  /// </summary>
  public class PortVlanBbConfig : PortVlanBaseConfig
  {
    /// <summary>
    /// The attributes declare a range of 0 to 7, but the setter passes any int to WriteProperty.
    /// Casting a null stored value to int in the getter would throw.
    /// </summary>
    [ValueMinValue(0), ValueMaxValue(7)]
    public int Priority { get { return (int)ReadProperty(() => Priority); } set { WriteProperty(() => Priority, value); } }
    public bool ForceVid { get { return (bool)ReadProperty(() => ForceVid); } set { WriteProperty(() => ForceVid, value); } }
    /// <summary>
    /// The declared range is 0 to 4095, so 4096 is outside the metadata range even though the int
    /// setter accepts it.
    /// </summary>
    [ValueMinValue(0), ValueMaxValue(4095)]
    public int DefaultVid { get { return (int)ReadProperty(() => DefaultVid); } set { WriteProperty(() => DefaultVid, value); } }
    public PortVlan6097Mode Mode { get { return (PortVlan6097Mode)ReadProperty(() => Mode); } set { WriteProperty(() => Mode, value); } }
    public bool DiscardTag { get { return (bool)ReadProperty(() => DiscardTag); } set { WriteProperty(() => DiscardTag, value); } }
    public bool DiscardUnTag { get { return (bool)ReadProperty(() => DiscardUnTag); } set { WriteProperty(() => DiscardUnTag, value); } }
  }

  //=================================

  /// <summary>
  /// vlan pro Bb 2.5 
  /// </summary>
  public class PortVlanBbV25Config : PortVlanBaseConfig
  {
    /// <summary>
    /// The members match PortVlanBbConfig one for one, but this is a separate type derived from
    /// PortVlanBaseConfig, so a type check tells the two variants apart.
    /// </summary>
    [ValueMinValue(0), ValueMaxValue(7)]
    public int Priority { get { return (int)ReadProperty(() => Priority); } set { WriteProperty(() => Priority, value); } }
    public bool ForceVid { get { return (bool)ReadProperty(() => ForceVid); } set { WriteProperty(() => ForceVid, value); } }
    [ValueMinValue(0), ValueMaxValue(4095)]
    public int DefaultVid { get { return (int)ReadProperty(() => DefaultVid); } set { WriteProperty(() => DefaultVid, value); } }
    public PortVlan6097Mode Mode { get { return (PortVlan6097Mode)ReadProperty(() => Mode); } set { WriteProperty(() => Mode, value); } }
    public bool DiscardTag { get { return (bool)ReadProperty(() => DiscardTag); } set { WriteProperty(() => DiscardTag, value); } }
    public bool DiscardUnTag { get { return (bool)ReadProperty(() => DiscardUnTag); } set { WriteProperty(() => DiscardUnTag, value); } }
  }

  //=================================

  public class PropDescriptor
  {
    /// <summary>
    /// Backing field for Value. The setter rewrites item names on the object stored here.
    /// </summary>
    private object _value;
    private string _name;

    /// <summary>
    /// The name is fixed at construction because Name has no setter.
    /// </summary>
    public PropDescriptor(string name)
    {
      _name = name;
      DisableReadCache = false;
    }

    public object Value
    {
      get
      {
        return _value;
      }

      // The value is stored before any checks, so null, or a value that finds no Template match,
      // is still kept as it was given.
      set
      {
        _value = value;

        if (value == null)
          return;

        // doplnovani jmen pro pole bitu
        if (Template != null)
        {
          // The match uses the exact runtime type, so a subclass of MultiBools skips the name
          // copy. Once the type matches, _value must also be a MultiBools or the cast throws
          // InvalidCastException.
          if (Template.GetType().Equals(typeof(MultiBools)))
          {
            MultiBools sourceList = (MultiBools)Template;
            MultiBools targetList = (MultiBools)_value;

            // Names are copied only up to the shorter list. For example, a template of 8 items and
            // a value of 4 copies names 0 to 3, and a value of 10 leaves items 8 and 9 with their
            // own names.
            int min = (sourceList.Count < targetList.Count) ? sourceList.Count : targetList.Count;

            for (int i = 0; i < min; i++)
            {
              // The assigned list is changed in place, so any other holder of the same MultiBools
              // object sees the new names too.
              targetList[i].Name = sourceList[i].Name;
            }

            // Returning here skips the enum branch. A MultiBools template cannot reach it anyway.
            return;
          }

          // doplnovani jmen pro pole enumu
          if (Template.GetType().Equals(typeof(MultiEnums)))
          {
            // As in the bit branch, _value must also be a MultiEnums or the cast throws.
            MultiEnums sourceList = (MultiEnums)Template;
            MultiEnums targetList = (MultiEnums)_value;

            int min = (sourceList.Count < targetList.Count) ? sourceList.Count : targetList.Count;

            for (int i = 0; i < min; i++)
            {
              targetList[i].Name = sourceList[i].Name;
            }

            return;
          }
        }
      }
    }

    /// <summary>
    /// Supplies the item names described above. While it is null, assigning Value copies nothing.
    /// </summary>
    public object Template { get; set; }

    public string Name
    {
      get
      {
        return _name;
      }
    }

    /// <summary>
    /// Set to false in the constructor, which is also the default for a bool.
    /// </summary>
    public bool DisableReadCache { get; set; }


    // vraci nove instanci svyho pritele.
    public PropDescriptor CreateCopy()
    {
      // MemberwiseClone copies field by field, so the copy shares the same Value and Template
      // objects as the original. Changing an item inside one shows in the other, while assigning a
      // new Value to the copy leaves the original alone.
      return (PropDescriptor)this.MemberwiseClone();
    }
  }


  //=================================

  public class RadiusBaseConfig : IndexConfig
  {
  }

  /// <summary>
  /// Its four properties have no ordering attributes, unlike the GV04 variant below.
  /// </summary>
  public class RadiusIxnerenConfig : RadiusBaseConfig
  {
    public bool Enabled { get { return (bool)ReadProperty(() => Enabled); } set { WriteProperty(() => Enabled, value); } }
    public string Server { get { return (string)ReadProperty(() => Server); } set { WriteProperty(() => Server, value); } }
    /// <summary>
    /// Declared range is 1 to 65535, so port 0 falls outside the metadata range.
    /// </summary>
    [ValueMinValue(1), ValueMaxValue(65535)]
    public int Port { get { return (int)ReadProperty(() => Port); } set { WriteProperty(() => Port, value); } }
    public string Secret { get { return (string)ReadProperty(() => Secret); } set { WriteProperty(() => Secret, value); } }
  }

  /// <summary>
  /// The Order values 10, 20, 30 and 40 put ServerEnabled first, then Host, ServerKey and Timeout,
  /// whatever order they are declared in.
  /// </summary>
  public class RadiusIxnerenGV04Config : RadiusBaseConfig
  {
    /// <summary>
    /// Host may be at most 32 characters, and the regex describes one allowed character: letters,
    /// digits, underscore, dot, hyphen and tilde.
    /// </summary>
    [TextValueControlMaxLength(32)]
    [RegexAllowedChars("[A-Za-z0-9_.\\-~]")]
    [Order(20)]
    public string Host { get { return (string)ReadProperty(() => Host); } set { WriteProperty(() => Host, value); } }
    [Order(10)]
    public bool ServerEnabled { get { return (bool)ReadProperty(() => ServerEnabled); } set { WriteProperty(() => ServerEnabled, value); } }
    [PasswordValue(null, RegexOptions.None, MaxLength = 32)]
    [Order(30)]
    public string ServerKey { get { return (string)ReadProperty(() => ServerKey); } set { WriteProperty(() => ServerKey, value); } }
    /// <summary>
    /// The declared range is 10 to 60. The unit is not stated here.
    /// </summary>
    [ValueMinValue(10), ValueMaxValue(60)]
    [Order(40)]
    public int Timeout { get { return (int)ReadProperty(() => Timeout); } set { WriteProperty(() => Timeout, value); } }
  }

  //=================================

  public class SecurityBaseConfig : BaseConfig
  {
  }

  //=================================

  public class SecurityIxnerenConfig : SecurityBaseConfig
  {
    /// <summary>
    /// ActualLevel is the only property in this class that is displayed, and it is read-only. Every
    /// other property carries ValueDoNotDisplay.
    /// </summary>
    [ValueReadOnly]
    public LoginLevelIxnerenDevice ActualLevel { get { return (LoginLevelIxnerenDevice)ReadProperty(() => ActualLevel); } set { WriteProperty(() => ActualLevel, value); } }
    [ValueDoNotDisplay]
    public LoginLevelIxnerenDevice LoginLevel { get { return (LoginLevelIxnerenDevice)ReadProperty(() => LoginLevel); } set { WriteProperty(() => LoginLevel, value); } }
    [ValueDoNotDisplay]
    public int CountDownTime { get { return (int)ReadProperty(() => CountDownTime); } set { WriteProperty(() => CountDownTime, value); } }
    [ValueDoNotDisplay]
    public bool LoginDone { get { return (bool)ReadProperty(() => LoginDone); } set { WriteProperty(() => LoginDone, value); } }
    [ValueDoNotDisplay]
    public bool DoLogin { get { return (bool)ReadProperty(() => DoLogin); } set { WriteProperty(() => DoLogin, value); } }
    [ValueDoNotDisplay]
    public bool DoLogout { get { return (bool)ReadProperty(() => DoLogout); } set { WriteProperty(() => DoLogout, value); } }
    [ValueDoNotDisplay]
    public string DoUsbReset { get { return (string)ReadProperty(() => DoUsbReset); } set { WriteProperty(() => DoUsbReset, value); } }
    [ValueDoNotDisplay]
    public string Password { get { return (string)ReadProperty(() => Password); } set { WriteProperty(() => Password, value); } }
    [ValueDoNotDisplay]
    public string String2 { get { return (string)ReadProperty(() => String2); } set { WriteProperty(() => String2, value); } }
    [ValueDoNotDisplay]
    public string String3 { get { return (string)ReadProperty(() => String3); } set { WriteProperty(() => String3, value); } }
    [ValueDoNotDisplay]
    public string UserPassword { get { return (string)ReadProperty(() => UserPassword); } set { WriteProperty(() => UserPassword, value); } }
    [ValueDoNotDisplay]
    public string MasterPassword { get { return (string)ReadProperty(() => MasterPassword); } set { WriteProperty(() => MasterPassword, value); } }
    [ValueDoNotDisplay]
    public string Serial { get { return (string)ReadProperty(() => Serial); } set { WriteProperty(() => Serial, value); } }
    [ValueDoNotDisplay]
    public string Snmpv2cCommunityUser { get { return (string)ReadProperty(() => Snmpv2cCommunityUser); } set { WriteProperty(() => Snmpv2cCommunityUser, value); } }
    [ValueDoNotDisplay]
    public string Snmpv2cCommunityMaster { get { return (string)ReadProperty(() => Snmpv2cCommunityMaster); } set { WriteProperty(() => Snmpv2cCommunityMaster, value); } }
    [ValueDoNotDisplay]
    public string Snmpv3UserUser { get { return (string)ReadProperty(() => Snmpv3UserUser); } set { WriteProperty(() => Snmpv3UserUser, value); } }
    [ValueDoNotDisplay]
    public string Snmpv3UserMaster { get { return (string)ReadProperty(() => Snmpv3UserMaster); } set { WriteProperty(() => Snmpv3UserMaster, value); } }
    [ValueDoNotDisplay]
    public string Snmpv3AuthUser { get { return (string)ReadProperty(() => Snmpv3AuthUser); } set { WriteProperty(() => Snmpv3AuthUser, value); } }
    [ValueDoNotDisplay]
    public string Snmpv3AuthMaster { get { return (string)ReadProperty(() => Snmpv3AuthMaster); } set { WriteProperty(() => Snmpv3AuthMaster, value); } }
    [ValueDoNotDisplay]
    public string Snmpv3PrivUser { get { return (string)ReadProperty(() => Snmpv3PrivUser); } set { WriteProperty(() => Snmpv3PrivUser, value); } }
    [ValueDoNotDisplay]
    public string Snmpv3PrivMaster { get { return (string)ReadProperty(() => Snmpv3PrivMaster); } set { WriteProperty(() => Snmpv3PrivMaster, value); } }
  }

  //=================================

  public class SegmentBaseConfig : PinBaseConfig
  {
  }

  //=================================

  public class SegmentList
  {
    /// <summary>
    /// Keeps a reference to the caller's list rather than a copy, so later additions or removals in
    /// that list show up in the indexer and Count.
    /// </summary>
    public SegmentList(List<BaseConfig> cfg)
    {
      Configs = cfg;
    }

    public SegmentBaseConfig this[int idx]
    {
      get
      {
        // The index is matched against each entry's Index property, not its position in the list.
        // Single throws InvalidOperationException if no segment or more than one segment has that
        // Index. With segments indexed 3 and 7, this[3] works but this[0] throws.
        return Configs.Where(c => ((c is SegmentBaseConfig) && ((c as SegmentBaseConfig).Index == idx))).Single<BaseConfig>() as SegmentBaseConfig;
      }
    }

    public int Count
    {
      // Counts every SegmentBaseConfig in the list, so Count can be 2 while the valid indexes are
      // 3 and 7. Each call scans the whole list.
      get { return Configs.Where(c => (c is SegmentBaseConfig)).Count(); }
    }

    /// <summary>
    /// Holds the whole mixed list. Entries that are not segments are filtered out on every access.
    /// </summary>
    private List<BaseConfig> Configs;
  }

  //=================================

  public class SegmentRingIoConfig : SegmentBaseConfig, ILabel_Segment, ILabel
  {
    /// <summary>
    /// Segment has a declared range of 0 to 255.
    /// </summary>
    [ValueMinValue(0), ValueMaxValue(255)]
    public int Segment { get { return (int)ReadProperty(() => Segment); } set { WriteProperty(() => Segment, value); } }
    public MultiBools OutputDevices { get { return (MultiBools)ReadProperty(() => OutputDevices); } set { WriteProperty(() => OutputDevices, value); } }
    public MultiBools OutputPins { get { return (MultiBools)ReadProperty(() => OutputPins); } set { WriteProperty(() => OutputPins, value); } }
    public bool Negation { get { return (bool)ReadProperty(() => Negation); } set { WriteProperty(() => Negation, value); } }
    public RemapRingIoMode Mode { get { return (RemapRingIoMode)ReadProperty(() => Mode); } set { WriteProperty(() => Mode, value); } }
  }

  //=================================

  public class RemapBaseConfig : PinBaseConfig
  {
  }

  //=================================

  public class RemapList
  {
    /// <summary>
    /// Shares the caller's list like SegmentList does, so changes to the list show through.
    /// </summary>
    public RemapList(List<BaseConfig> cfg)
    {
      Configs = cfg;
    }

    public RemapBaseConfig this[int idx]
    {
      get
      {
        // Single throws if no RemapBaseConfig has this Index, or if more than one does.
        return Configs.Where(c => ((c is RemapBaseConfig) && ((c as RemapBaseConfig).Index == idx))).Single<BaseConfig>() as RemapBaseConfig;
      }
    }

    public int Count
    {
      // Counts only remap entries, and gives no guarantee that indexes 0 to Count-1 exist.
      get { return Configs.Where(c => (c is RemapBaseConfig)).Count(); }
    }

    private List<BaseConfig> Configs;
  }

  //=================================

  public class RemapRingIoConfig : RemapBaseConfig, ILabel_Remap, ILabel
  {
    public MultiBools InputSegments { get { return (MultiBools)ReadProperty(() => InputSegments); } set { WriteProperty(() => InputSegments, value); } }
    public MultiBools OutputDevices { get { return (MultiBools)ReadProperty(() => OutputDevices); } set { WriteProperty(() => OutputDevices, value); } }
    public MultiBools OutputPins { get { return (MultiBools)ReadProperty(() => OutputPins); } set { WriteProperty(() => OutputPins, value); } }
    public bool Negation { get { return (bool)ReadProperty(() => Negation); } set { WriteProperty(() => Negation, value); } }
    public RemapRingIoMode Mode { get { return (RemapRingIoMode)ReadProperty(() => Mode); } set { WriteProperty(() => Mode, value); } }
  }

  /// <summary>
  /// Differs from RemapRingIoConfig only in the enum type of Mode.
  /// </summary>
  public class RemapRingIo2Config : RemapBaseConfig, ILabel_Remap, ILabel
  {
    public MultiBools InputSegments { get { return (MultiBools)ReadProperty(() => InputSegments); } set { WriteProperty(() => InputSegments, value); } }
    public MultiBools OutputDevices { get { return (MultiBools)ReadProperty(() => OutputDevices); } set { WriteProperty(() => OutputDevices, value); } }
    public MultiBools OutputPins { get { return (MultiBools)ReadProperty(() => OutputPins); } set { WriteProperty(() => OutputPins, value); } }
    public bool Negation { get { return (bool)ReadProperty(() => Negation); } set { WriteProperty(() => Negation, value); } }
    public RemapRingIo2Mode Mode { get { return (RemapRingIo2Mode)ReadProperty(() => Mode); } set { WriteProperty(() => Mode, value); } }
  }


  //=================================
  //=================================
  // ring
  //=================================
  //=================================

  public class RingBaseConfig : IndexConfig, IIndexName, ILabel_Ring, ILabel, IEvent_Ring
  {
    /// <summary>
    /// A plain auto-property, so its value lives in this object and does not pass through
    /// ReadProperty or WriteProperty like the other settings.
    /// </summary>
    [ValueDoNotDisplay]
    public string IndexName { get; set; }
    /// <summary>
    /// RingId has a declared range of 0 to 255.
    /// </summary>
    [ValueMinValue(0), ValueMaxValue(255)]
    public int RingId { get { return (int)ReadProperty(() => RingId); } set { WriteProperty(() => RingId, value); } }
    public bool Master { get { return (bool)ReadProperty(() => Master); } set { WriteProperty(() => Master, value); } }
  }

  //=================================

  public class RingIxnerenConfig : RingBaseConfig
  {
    public bool Enabled { get { return (bool)ReadProperty(() => Enabled); } set { WriteProperty(() => Enabled, value); } }
  }

  public class RingIxnerenConfigV54 : RingBaseConfig
  {
    public RingIxnerenVersion Version { get { return (RingIxnerenVersion)ReadProperty(() => Version); } set { WriteProperty(() => Version, value); } }
  }

  //=================================

  public class RingList
  {
    /// <summary>
    /// Copies the sequence into a new list, so unlike SegmentList and RemapList, later changes to
    /// the source do not show here. Elements are shared, not cloned.
    /// </summary>
    public RingList(IEnumerable<BaseConfig> cfg)
    {
      Configs = new List<BaseConfig>(cfg);
    }

    public RingBaseConfig this[int idx]
    {
      get
      {
        // Single throws when no ring, or more than one ring, has the requested Index.
        return Configs.Where(c => ((c is RingBaseConfig) && ((c as RingBaseConfig).Index == idx))).Single<BaseConfig>() as RingBaseConfig;
      }
    }

    public int Count
    {
      // Counts the ring entries in the snapshot taken by the constructor.
      get { return Configs.Where(c => (c is RingBaseConfig)).Count(); }
    }

    private List<BaseConfig> Configs;
  }

}

/*
 * Keeps a simulation project with its MiOS tables and saves or loads it as an encrypted XML file.
 * Saving runs CreateStream, which writes the project as SMLProject XML, and then CreateStream2.
 * That step encrypts with SkipJack in 8-byte blocks using a 10-byte key from SecurePassword and
 * wraps the Base64 result in an SMLProject2. OpenFile runs the same steps backwards and rebuilds
 * the tables through LoadProject. SavedStream keeps the unencrypted XML of the last save or load,
 * so IsSaved can compare it byte by byte with a fresh serialization.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.IO;
using System.Windows.Controls;
using System.Reflection;
using IXNEREN.Devices;

namespace IXNEREN.Simuland4.Devices
{
  /// <summary>
  /// element obecné databáze
  /// </summary>
  public class SMLPItem
  {
    /// <summary>
    /// Numeric id used inside the program; the Id attribute is its text form in XML.
    /// </summary>
    [XmlIgnore]
    public int Ref;

    /// <summary>
    /// identifikační číslo položky
    /// </summary>
    [XmlAttribute]
    public string Id
    {
      // A Ref of 0 or less gives null, so XmlSerializer writes no Id attribute. Reading parses the
      // text and throws FormatException if it is not a whole number.
      get { return Ref > 0 ? Ref.ToString() : null; }
      set { Ref = int.Parse(value); }
    }
    /// <summary>
    /// název položky
    /// </summary>
    [XmlAttribute]
    public string Name { get; set; }
    /// <summary>
    /// hodnota textový řetězec
    /// </summary>
    [XmlText]
    public string Value { get; set; }
    /// <summary>
    /// pole prvků databáze
    /// </summary>
    [XmlArray("Items"), XmlArrayItem("I")]
    public List<SMLPItem> Items { get; set; }
    /// <summary>
    /// inernardzení formát - pole bytů
    /// </summary>
    [XmlElement("SMLConfig")]
    public SMLConfig Sml { get; set; }
  }

  /// <summary>
  /// obecný databáze simulace
  /// </summary>
  [XmlRoot("Project")]
  public class SMLProject
  {
    /// <summary>
    /// Verze programu, kterým byla data uložena
    /// </summary>
    public string Version;
    /// <summary>
    /// pole prvků databáze
    /// </summary>
    [XmlArray("Items"), XmlArrayItem("I")]
    public List<SMLPItem> Items = new List<SMLPItem>();
    public SMLProject()
    {
      // Stamped with the running assembly's version; a deserialized file keeps its stored Version
      // instead.
      Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
    }



  }

  /// <summary>
  /// obecný databáze simulace
  /// </summary>
  [XmlRoot("Project")]
  public class SMLProject2
  {
    /// <summary>
    /// Verze programu, kterým byla data uložena
    /// </summary>
    public string Version;
    /// <summary>
    /// sem se ulozi format streamu
    /// 1-txt v UTF-8
    /// 5-binarni
    /// </summary>
    public int StreamFormat;
    /// <summary>
    /// Databaze ulozena Base64 kodovana, kvuli snadnější přepravě XML
    /// </summary>
    public string StreamData;
    public SMLProject2()
    {
      // Defaults to format 1 with empty data; CreateStream2 fills StreamData with Base64 text.
      Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
      StreamFormat = 1;
      StreamData = "";
    }



  }

  /// <summary>
  /// Databaze a metody pro ukladani a nacitani databaze projektu
  /// </summary>
  [Serializable]
  public class Project : Setting
  {

    /// <summary>
    /// DictObj and ListReq are used while loading: DictObj holds objects by their saved id, and
    /// ListReq holds property assignments to resolve once every object exists.
    /// </summary>
    private Dictionary<int, object> DictObj;
    private List<Req> ListReq;
    /// <summary>
    /// DictRef and DictLink are used while saving: DictRef holds the id given to each object, and
    /// DictLink holds items whose Value must become the id of a referenced object.
    /// </summary>
    private Dictionary<object, int> DictRef;
    private Dictionary<SMLPItem, object> DictLink;
    protected void ReadPItems(List<SMLPItem> prj, object o)
    {
    }

    /// <summary>
    /// nacte databazi projektu
    /// </summary>
    /// <param name="p"></param>
    public void LoadProject(SMLProject p)
    {
      // Clears the tables before reading, so tables from the file replace the default ones.
      this.MiosTables.Clear();
      DictObj = new Dictionary<int, object>();
      ListReq = new List<Req>();
      ReadPItems(p.Items, this);
      // References are set only after the whole tree is read, so an item may point to an object
      // saved later. An id missing from DictObj throws KeyNotFoundException.
      foreach (Req r in ListReq)
      {
        r.Prop.SetValue(r.Obj, DictObj[r.Idx], null);
      };
      // Tables missing from the file are recreated empty, so the casts in FillAllMiosInOut and in
      // the Add/Remove methods always find these five names.
      if (MiosTables.GetTable("Devices") == null)
      {
        MiosTables.Add(new MiosTable_Devices());
      };
      if (MiosTables.GetTable("Inputs") == null)
      {
        MiosTables.Add(new MiosTable_DevInputs());
      };
      if (MiosTables.GetTable("Outputs") == null)
      {
        MiosTables.Add(new MiosTable_DevOutputs());
      };
      if (MiosTables.GetTable("SlotInputs") == null)
      {
        MiosTables.Add(new MiosTable_SlotInputs());
      };
      if (MiosTables.GetTable("SlotOutputs") == null)
      {
        MiosTables.Add(new MiosTable_SlotOutputs());
      };
      // Must run after the tables exist, since it fills the device inputs and outputs that are not
      // serialized.
      FillAllMiosInOut();
    }
    /// <summary>
    /// plni dynamicky obsah tabulek, ktere neni potreba serializovat
    /// </summary>
    private void FillAllMiosInOut()
    {
      // These casts throw InvalidCastException if a table with that name has another type.
      MiosTable_Devices dvs = (MiosTable_Devices)MiosTables.GetTable("Devices");
      MiosTable_DevInputs inp = (MiosTable_DevInputs)MiosTables.GetTable("Inputs");
      MiosTable_DevOutputs outp = (MiosTable_DevOutputs)MiosTables.GetTable("Outputs");
      for (int j = 0; j < dvs.Rows.Count; j++)
      {
        MiosRow_Device ddev = (MiosRow_Device)dvs.Rows[j];
        dvs.AddDeviceInOut(inp, outp, ddev);
      };
    }

    /// <summary>
    /// odebere MiosDevice ze seznamu, control loop nemuze bezet!
    /// </summary>
    public bool RemoveMiosDevice(MiosRow_Device ddel)
    {
      MiosTable_Devices dvs = (MiosTable_Devices)MiosTables.GetTable("Devices");
      MiosTable_DevInputs inp = (MiosTable_DevInputs)MiosTables.GetTable("Inputs");
      MiosTable_DevOutputs outp = (MiosTable_DevOutputs)MiosTables.GetTable("Outputs");
      // Returns false with no change when the row is not in Devices; otherwise Remove is given the
      // input and output tables along with the row.
      if (!dvs.Rows.Cast<MiosRow_Device>().Contains(ddel))
      {
        return false;
      }
      dvs.Remove(inp, outp, ddel);
      return true;
    }
    /// <summary>
    /// vkladani MiosDevice do seznamu, control loop nemuze bezet!
    /// </summary>
    public bool AddMiosDevice(MiosRow_Device dnew)
    {
      MiosTable_Devices dvs = (MiosTable_Devices)MiosTables.GetTable("Devices");
      MiosTable_DevInputs inp = (MiosTable_DevInputs)MiosTables.GetTable("Inputs");
      MiosTable_DevOutputs outp = (MiosTable_DevOutputs)MiosTables.GetTable("Outputs");
      // A device whose MiosId equals one already listed is rejected before anything is added.
      for (int j = 0; j < dvs.Rows.Count; j++)
      {
        MiosRow_Device ddev = (MiosRow_Device)dvs.Rows[j];
        if (dnew.MiosId.Equals(ddev.MiosId))
        {
          return false;
        }
      };
      dvs.AddRow(dnew);
      // If the row is not present after AddRow, false is returned and no inputs or outputs are
      // created for it.
      if (!dvs.Rows.Cast<MiosRow_Device>().Contains(dnew))
      {
        return false;
      }
      dvs.AddDeviceInOut(inp, outp, dnew);
      return true;
    }

    /// <summary>
    /// pokusi se opravit chybu vyuziti stareho Switch2G2710E
    /// </summary>
    private void RepairItems(List<SMLPItem> prj, Project project)
    {
      // Walks the item tree depth-first and renames in place; a null list ends the recursion.
      if (prj == null)
      {
        return;
      };
      foreach (SMLPItem it in prj)
      {
        // Only one branch applies per item, chosen by the first name fragment found in this order.
        // The DeviceConfig branch edits only the first item of the first cache. The SwitchItem
        // branch reads Items[0], which throws if that item has no children.
        if ((it.Name != null) && it.Name.Contains("Switch2G2710EElement"))
        {
          it.Name = it.Name.Replace("Switch2G2710EElement", "Switch2G2710FElement");
        }
        else
          if ((it.Name != null) && it.Name.Contains("DeviceConfig"))
          {
            if ((it.Sml != null) && (it.Sml.Caches != null) && it.Sml.Caches[0].Items[0].Value.Contains("Device2G2710E"))
            {
              it.Sml.Caches[0].Items[0].Value = it.Sml.Caches[0].Items[0].Value.Replace("Device2G2710E", "Device2G2710F");
            }
          }
          else
            if ((it.Name != null) && it.Name.Contains("SwitchItem"))
            {
              // The item is renamed only when its first child's Value is one of the listed
              // numbers; other SwitchItem entries keep their name.
              if (it.Items[0].Value.Equals("167"))
              {
                it.Name = it.Name.Replace("SwitchItem", "Switch2G2710FItem");
              };
              if (it.Items[0].Value.Equals("209"))
              {
                it.Name = it.Name.Replace("SwitchItem", "Switch2G2710FItem");
              };
              if (it.Items[0].Value.Equals("221"))
              {
                it.Name = it.Name.Replace("SwitchItem", "Switch2G2710FItem");
              };
              if (it.Items[0].Value.Equals("245"))
              {
                it.Name = it.Name.Replace("SwitchItem", "Switch2G2710FItem");
              };
              if (it.Items[0].Value.Equals("257"))
              {
                it.Name = it.Name.Replace("SwitchItem", "Switch2G2710FItem");
              };
              if (it.Items[0].Value.Equals("269"))
              {
                it.Name = it.Name.Replace("SwitchItem", "Switch2G2710FItem");
              };
              if (it.Items[0].Value.Equals("281"))
              {
                it.Name = it.Name.Replace("SwitchItem", "Switch2G2710FItem");
              }
            };
        // Children are visited after the item itself has been renamed.
        RepairItems(it.Items, project);
      };
    }

    /// <summary>
    /// prevede heslo na klic pro tasku
    /// </summary>
    protected static void Password2Key(string pwd, ref byte[] key)
    {
      // The password is padded with '?' to 10 chars and cut to 10; e.g. "abc" becomes
      // "abc???????". Each char is cut to its low byte, so key must hold at least 10 bytes, and a
      // null pwd throws.
      string pw = pwd.PadRight(10, '?').Substring(0, 10);
      for (int j = 0; j < 10; j++)
      {
        key[j] = unchecked((byte)(pw[j]));
      };
    }

    /// <summary>
    /// nacte skipjackem a base64em data projektu ze souboru
    /// </summary>
    public static Project OpenFile(string filename, string pwd)
    {
      // The file must hold an SMLProject2 document whose StreamData is Base64 text; otherwise
      // FromBase64String throws FormatException.
      MemoryStream mem_stream = new MemoryStream(System.IO.File.ReadAllBytes(filename));
      XmlSerializer serializer = new XmlSerializer(typeof(SMLProject2));
      SMLProject2 zl2 = (SMLProject2)serializer.Deserialize(mem_stream);
      MemoryStream m = new MemoryStream(System.Convert.FromBase64String(zl2.StreamData));
      byte[] key = new byte[10];
      Password2Key(pwd, ref key);
      MemoryStream mo = new MemoryStream();
      m.Position = 0;
      for (; ; )
      {
        byte[] buff = new byte[8];
        // Reads 8 bytes at a time. A short final read leaves the rest of buff zero, but data
        // written by CreateStream2 is always a whole number of blocks.
        int red = m.Read(buff, 0, 8);
        if (red == 0)
        {
          break;
        };
        SkipJack.Decrypt(ref buff, key);
        for (int j = 0; j < 8; j++)
        {
          // Zero bytes, such as the padding added by CreateStream2, become spaces, so the XML
          // reader sees trailing whitespace instead of invalid characters.
          if (buff[j] == 0)
          {
            buff[j] = (byte)' ';
          }
        };
        mo.Write(buff, 0, 8);
      };
      XmlSerializer serializer2 = new XmlSerializer(typeof(SMLProject));
      mo.Position = 0;
      // With a wrong password the decrypted bytes are not valid XML, and Deserialize throws
      // InvalidOperationException.
      SMLProject zl = (SMLProject)serializer2.Deserialize(mo);
      Project c = new Project();
      c.LoadProject(zl);
      // The decrypted XML becomes the baseline that IsSaved compares against.
      c.SavedStream = mo;
      return c;
    }

    /// <summary>
    /// slouzi k ukladani databaze projektu
    /// </summary>
    protected void AddPItems(List<SMLPItem> prj, ref int id, object o)
    {
    }

    /// <summary>
    /// vytvori stream databaze projektu
    /// </summary>
    public MemoryStream CreateStream()
    {
      // Ids start at 1 because SMLPItem writes no Id for a Ref of 0 or less.
      DictRef = new Dictionary<object, int>();
      DictLink = new Dictionary<SMLPItem, object>();
      SMLProject zl = new SMLProject();
      int id= 1;
      AddPItems(zl.Items, ref id, this);
      // After all objects have ids, each linked item's Value is set to the id of the object it
      // points to. An object that got no id throws KeyNotFoundException.
      foreach (KeyValuePair<SMLPItem, object> it in DictLink)
      {
        it.Key.Value = DictRef[it.Value].ToString();
      };
      // The maps are only needed during one call and are dropped afterwards.
      DictRef = null;
      DictLink = null;
      XmlSerializer serializer = new XmlSerializer(typeof(SMLProject));
      MemoryStream mem_stream = new MemoryStream();
      serializer.Serialize(mem_stream, zl);
      // Returned with Position at the end. CreateStream2 rewinds it and IsSaved uses ToArray, so
      // callers need not reset it.
      return mem_stream;
    }
    /// <summary>
    /// zaklada base64 kodovany stream a skipjackem zaklinkovana data projektu
    /// </summary>
    public MemoryStream CreateStream2(MemoryStream ms, string pwd)
    {
      SMLProject2 zl2 = new SMLProject2();
      byte[] key = new byte[10];
      Password2Key(pwd, ref key);
      MemoryStream mo = new MemoryStream();
      // Encrypts from the start, no matter where the caller left the stream.
      ms.Position = 0;
      for (; ; )
      {
        byte[] buff = new byte[8];
        int red = ms.Read(buff, 0, 8);
        if (red == 0)
        {
          break;
        };
        // The last partial block is zero-padded; e.g. 20 bytes become three blocks, 24 encrypted
        // bytes and 32 Base64 chars.
        for (int j = red; j < 8; j++)
        {
          buff[j] = 0;
        };
        SkipJack.Encrypt(ref buff, key);
        mo.Write(buff, 0, 8);
      };
      byte[] bo = mo.ToArray();
      zl2.StreamData = System.Convert.ToBase64String(bo, 0, bo.Length);
      XmlSerializer serializer = new XmlSerializer(typeof(SMLProject2));
      MemoryStream m = new MemoryStream();
      serializer.Serialize(m, zl2);
      return m;
    }
    /// <summary>
    /// uklada streamy, zalohu puvodniho a aktualniho
    /// </summary>
    /// <param name="filename"></param>
    public void SaveFile(string filename)
    {
      MemoryStream stream = CreateStream();
      // Encryption uses SecurePassword, so OpenFile needs the same password to read the file back.
      MemoryStream m = CreateStream2(stream, SecurePassword);
      using (FileStream fs = File.Create(filename))
      {
        m.WriteTo(fs);
      }
      // The baseline is swapped only after the file is written, so a failed write leaves IsSaved
      // comparing against the previous save.
      SavedStream.Close();
      SavedStream = stream;
    }

    /// <summary>
    /// zalozi novou zalohu pro porovnavani s aktualnimi daty
    /// </summary>
    public void MakeSaved()
    {
      // Takes a fresh serialization as the baseline, so IsSaved is true until the data changes.
      SavedStream = CreateStream();
    }

    /// <summary>
    /// true pokud se data rovnaji false pokud nejsou
    /// </summary>
    public bool IsSaved
    {
      get
      {
        // Serializes the whole project on each call. Any byte difference, the Version text
        // included, counts as unsaved.
        MemoryStream newst = CreateStream();
        bool res = newst.ToArray().SequenceEqual(SavedStream.ToArray());
        newst.Close();
        return res;
      }
    }
    /// <summary>
    /// archiv streamu posledniho ulozeni
    /// </summary>
    private MemoryStream SavedStream = new MemoryStream();

    private string _securePassword = "";
    public Project()
    {
      // _miosTables must exist before MiosTables.Project is set, because the property reads that
      // field.
      Name = "???";
      _miosTables = new MiosTables();
      MiosTables.Project = this;
      Running = false;
      // A new project starts with the five tables that LoadProject and the Add/Remove methods
      // expect.
      MiosInit();
    }

    /// <summary>
    /// tvori automaticky tabulky potrebne pro spusteni
    /// </summary>
    private void MiosInit()
    {
      _miosTables.Add(new MiosTable_Devices());
      _miosTables.Add(new MiosTable_DevInputs());
      _miosTables.Add(new MiosTable_DevOutputs());
      _miosTables.Add(new MiosTable_SlotInputs());
      _miosTables.Add(new MiosTable_SlotOutputs());
    }

    /// <summary>
    /// Nazev databaze
    /// </summary>
    public string Name
    {
      // Stored through Setting's ReadProperty and WriteProperty, which get the property
      // expression, not in a field of this class.
      get { return (string)ReadProperty(() => Name); }
      set { WriteProperty(() => Name, value); }
    }

    [XmlIgnore]
    public bool Running
    {
      get { return (bool)ReadProperty(() => Running); }
      set { WriteProperty(() => Running, value); }
    }

    private bool _monitorMode;

    public bool MonitorMode
    {
      get { return _monitorMode; }
      set { _monitorMode = value; }
    }

    private MiosTables _miosTables;

    public string SecurePassword
    {
      get { return _securePassword; }
      set { _securePassword = value; }
    }

    /// <summary>
    /// The default SNMP credentials all contain words that IsStringLow flags, so checks on a fresh
    /// project always report them as weak.
    /// </summary>
    private string _snmpV2ComunityWrite = "write";

    private string _snmpV3MasterUser = "master";

    private string _snmpV3MasterAuth = "mastermaster";

    private string _snmpV3MasterPriv = "mastermaster";

    public string SnmpV2ComunityWrite
    {
      get { return _snmpV2ComunityWrite; }
      set { _snmpV2ComunityWrite = value; }
    }
    public string SnmpV3MasterUser
    {
      get { return _snmpV3MasterUser; }
      set { _snmpV3MasterUser = value; }
    }
    public string SnmpV3MasterAuth
    {
      get { return _snmpV3MasterAuth; }
      set { _snmpV3MasterAuth = value; }
    }
    public string SnmpV3MasterPriv
    {
      get { return _snmpV3MasterPriv; }
      set { _snmpV3MasterPriv = value; }
    }

    public MiosTables MiosTables
    {
      get { return _miosTables; }
    }
    // vraci true pokud JE HESLO SLABE !!
    public static bool IsStringLow(string s)
    {
      // Weak if shorter than 8 chars, missing a lowercase or an uppercase letter, missing a digit,
      // or containing one of the listed words in any case. For example "Abcdefg1" passes, while
      // "Abcdefgh" is weak because it has no digit. A null string throws.
      bool res=false;
      if (s.Length < 8)
      {
        res = true;
      };
      bool lo = false;
      bool up = false;
      bool nu = false;
      for (int j = 0; j < s.Length; j++)
      {
        if (char.IsLower(s[j]))
        {
          lo = true;
        }
        else if (char.IsUpper(s[j]))
        {
          up = true;
        }
        else if (char.IsDigit(s[j]))
        {
          nu = true;
        }
      }
      if(!(lo&&up))
      {
        res = true;
      }
      if (!nu)
      {
        res = true;
      }
      if (s.ToLower().Contains("user"))
      {
        res = true;
      }
      if (s.ToLower().Contains("master"))
      {
        res = true;
      }
      if (s.ToLower().Contains("ixneren"))
      {
        res = true;
      }
      if (s.ToLower().Contains("read"))
      {
        res = true;
      }
      if (s.ToLower().Contains("write"))
      {
        res = true;
      }
      return res;
    }
    // vraci true pokud JE HESLO SLABE !!
    public static bool CheckLowPasswordSnmp2(string comm)
    {
      bool res = false;
      if (IsStringLow(comm))
      {
        res = true;
      }
      return res;
    }
    // vraci true pokud JE HESLO SLABE !!
    public static bool CheckLowPasswordSnmp3(string usr, string auth, string priv)
    {
      // The user name is not checked; a weak auth or a weak priv makes the result true.
      bool res = false;
      if (IsStringLow(auth))
      {
        res = true;
      };
      if (IsStringLow(priv))
      {
        res = true;
      };
      return res;
    }

    public void ShowLowPassword()
    {
    }

    public bool AskSavePassword()
    {
      return false;
    }

    public void SavePasswordSnmp2Write(string comm)
    {
      // Only an empty community is rejected here; a weak but non-empty one is still stored.
      if (comm.Length < 1)
      {
        throw new BadPasswordSnmp2Exception();
      };
      SnmpV2ComunityWrite = comm;
    }
    public void SavePasswordSnmp3Master(string usr, string auth, string priv)
    {
      // All three checks run before any field changes, so a thrown BadPasswordSnmp3Exception
      // leaves the stored credentials as they were.
      if (usr.Length < 1)
      {
        throw new BadPasswordSnmp3Exception();
      };
      if (auth.Length < 8)
      {
        throw new BadPasswordSnmp3Exception();
      }
      if (priv.Length < 8)
      {
        throw new BadPasswordSnmp3Exception();
      }
      SnmpV3MasterUser = usr;
      SnmpV3MasterAuth = auth;
      SnmpV3MasterPriv = priv;
    }

  }


}

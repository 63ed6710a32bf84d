/*
 * Describes the XML layout of device description files and turns them into Uni_Dev objects.
 * DML_Project is the XML root, and through XmlInclude one serializer can build DML_ProjectV2 or
 * DML_ProjectV3 from a document. V2 carries lists of OIDs, nested menus, controls and
 * translations. DeviceUniSetup's static methods take the bytes of a product's embedded resource,
 * deserialize them, cast the result to DML_ProjectV2 and hand it to Uni_Dev.ParseAll.
 */
using System;
using System.Reflection;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Windows;
using IXNEREN.Simuland4;
using DeviceGenerator;
using IXNEREN.Devices;

namespace IXNEREN.Simuland4.Devices
{
  /// <summary>
  /// One OID entry. All fields are XML attributes, and FromVersion is 0 when its attribute is
  /// absent.
  /// </summary>
  public class DML_Oid
  {
    [XmlAttribute]
    public string Name;
    [XmlAttribute]
    public string Oid;
    [XmlAttribute]
    public string Type;
    [XmlAttribute]
    public string Mask;
    [XmlAttribute]
    public int FromVersion;
  }

  public class DML_MenuItem
  {
    [XmlAttribute]
    public string Desc;
    [XmlAttribute]
    public string Oid;
    [XmlAttribute]
    public string Control;
  }

  public class DML_Menu
  {
    [XmlAttribute]
    public string Name;
    [XmlElement("I")]
    public List<DML_MenuItem> Item = new List<DML_MenuItem>();
    [XmlElement("M")]
    public List<DML_Menu> Submenu = new List<DML_Menu>();
  }

  public class DML_ControlPar
  {
    [XmlAttribute]
    public string Name;
    [XmlAttribute]
    public string Val;
  }

  public class DML_Control
  {
    [XmlAttribute]
    public string Name;
    [XmlAttribute]
    public string Type;
    [XmlElement("P")]
    public List<DML_ControlPar> Par = new List<DML_ControlPar>();
  }

  /// <summary>
  /// One translation row, with the text for each language in the en, cs and pl attributes.
  /// </summary>
  public class DML_Translate
  {
    [XmlAttribute]
    public string Name;
    [XmlAttribute]
    public string en;
    [XmlAttribute]
    public string cs;
    [XmlAttribute]
    public string pl;
  }

  /// <summary>
  /// XmlInclude lets one serializer for DML_Project read and write the derived types, which the XML
  /// marks with an xsi:type attribute on the root.
  /// </summary>
  [XmlRoot("DML")]
  [XmlInclude(typeof(DML_ProjectV2))]
  [XmlInclude(typeof(DML_ProjectV3))]
  public class DML_Project
  {
    public string AppVersion;
    public int FormatVersion;

    public DML_Project()
    {
      // Constructor values are only defaults; when deserializing, values found in the XML replace
      // them.
      AppVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
      FormatVersion = 1;
    }
  }

  public class DML_ProjectV2 : DML_Project 
  {
    /// <summary>
    /// Each list is a wrapper element with one short-named element per entry, e.g. &lt;Oid&gt;&lt;O
    /// .../&gt;&lt;/Oid&gt;.
    /// </summary>
    [XmlArray("Oid")]
    [XmlArrayItem("O")]
    public List<DML_Oid> Oid = new List<DML_Oid>();
    [XmlArray("Menu")]
    [XmlArrayItem("M")]
    public List<DML_Menu> Menu = new List<DML_Menu>();
    [XmlArray("Control")]
    [XmlArrayItem("C")]
    public List<DML_Control> Control = new List<DML_Control>();
    [XmlArray("Translate")]
    [XmlArrayItem("T")]
    public List<DML_Translate> Translate = new List<DML_Translate>();

    public DML_ProjectV2()
    {
      FormatVersion = 2;
    }

  }

  public class DML_ProjectV3 : DML_Project 
  {
    /// <summary>
    /// Adds no fields and only sets a different format number, so a document of this type cannot be
    /// cast to DML_ProjectV2.
    /// </summary>
    public DML_ProjectV3()
    {
      FormatVersion = 3;
    }
  }

  /// <summary>
  /// struktura nastaveni zarizeni
  /// </summary>
  public class DeviceUniSetup : Setting
  {
    /// <summary>
    /// vrati read/write dst z XML
    /// </summary>
    public static Uni_Dev ReadXml(ProductMios pm)
    {
      XmlSerializer serializer = new XmlSerializer(typeof(DML_Project));
      MemoryStream stream = new MemoryStream(IXNEREN.Devices.Resources.DmlFile.GetConfig(pm));
      // Deserialize yields whichever type the root's xsi:type names; malformed XML throws
      // InvalidOperationException.
      DML_Project i = (DML_Project)serializer.Deserialize(stream);
      stream.Close();
      // Throws InvalidCastException unless the document is a DML_ProjectV2.
      DML_ProjectV2 i2 = (DML_ProjectV2)i;
      Uni_Dev ud = new Uni_Dev();
      ud.ParseAll(i2);
      return ud;
    }
    /// <summary>
    /// vrati jen read dst z XML
    /// </summary>
    public static Uni_Dev GetStatus(ProductMios pm)
    {
      XmlSerializer serializer = new XmlSerializer(typeof(DML_Project));
      // Same pipeline as ReadXml, but it is fed from the status resource.
      MemoryStream stream = new MemoryStream(IXNEREN.Devices.Resources.DmlFile.GetStatus(pm));
      DML_Project i = (DML_Project)serializer.Deserialize(stream);
      stream.Close();
      DML_ProjectV2 i2 = (DML_ProjectV2)i;
      Uni_Dev ud = new Uni_Dev();
      ud.ParseAll(i2);
      return ud;
    }
    /// <summary>
    /// vrati jen write dst z XML
    /// </summary>
    public static Uni_Dev GetConfig(ProductMios pm)
    {
      XmlSerializer serializer = new XmlSerializer(typeof(DML_Project));
      // Each call deserializes afresh, so callers get a new Uni_Dev every time.
      MemoryStream stream = new MemoryStream(IXNEREN.Devices.Resources.DmlFile.GetConfig(pm));
      DML_Project i = (DML_Project)serializer.Deserialize(stream);
      stream.Close();
      DML_ProjectV2 i2 = (DML_ProjectV2)i;
      Uni_Dev ud = new Uni_Dev();
      ud.ParseAll(i2);
      return ud;
    }

  }
}

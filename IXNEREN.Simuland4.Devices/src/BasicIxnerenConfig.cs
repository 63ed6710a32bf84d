using DeviceGenerator;
using System.Xml.Serialization;
using H = IXNEREN.Simuland4.Devices.BasicIxnerenConfigHelper;

namespace IXNEREN.Simuland4.Devices;

/// <summary>
/// Shared base for the device info configs. Each property stores its value through
/// ReadProperty/WriteProperty, keyed by the property itself, and the Order values set where it
/// appears in the display.
/// </summary>
public class BasicIxnerenConfig : BasicBaseConfig, IBasicBaseConfig
{
	[ValueReadOnly]
	[Order(10)]
	public virtual ProductIxneren Product
	{
		// The cast assumes the stored value is a ProductIxneren. Any other type throws
		// InvalidCastException.
		get { return (ProductIxneren)ReadProperty(() => Product); }
		set { WriteProperty(() => Product, value); }
	}

	/// <summary>
	/// Detail and HwId are XmlIgnore, so they are not saved with the config and must be set again
	/// after loading.
	/// </summary>
	[ValueDoNotDisplay]
	[ValueReadOnly]
	[XmlIgnore]
	public virtual ProductDetailIxneren Detail
	{
		get { return (ProductDetailIxneren)ReadProperty(() => Detail); }
		set { WriteProperty(() => Detail, value); }
	}

	[ValueDoNotDisplay]
	[ValueReadOnly]
	[XmlIgnore]
	public virtual int HwId
	{
		// The unboxing cast to int needs a stored int. A null stored value throws.
		get { return (int)ReadProperty(() => HwId); }
		set { WriteProperty(() => HwId, value); }
	}

	[ValueReadOnly]
	[Order(20)]
	public virtual int Version
	{
		get { return (int)ReadProperty(() => Version); }
		set { WriteProperty(() => Version, value); }
	}

	/// <summary>
	/// Up to 16 characters, each in the range U+0000 to U+00FF. Characters outside it trigger the
	/// "OnlyExtASCII" warning.
	/// </summary>
	[TextValueControlMaxLength(16)]
	[RegexAllowedChars(@"[\u0000-\u00FF]")]
	[TextWarningTranslateKey("OnlyExtASCII")]
	[Order(30)]
	public virtual string Description
	{
		get { return (string)ReadProperty(() => Description); }
		set { WriteProperty(() => Description, value); }
	}

	[ValueReadOnly]
	[Order(40)]
	public virtual string Serial
	{
		get { return (string)ReadProperty(() => Serial); }
		set { WriteProperty(() => Serial, value); }
	}


	#region IBasicBaseConfig

	/// <summary>
	/// The explicit interface member forwards to the public Description, so both access paths share
	/// one stored value.
	/// </summary>
	string IBasicBaseConfig.Description
	{
		get
		{
			return (Description);
		}
		set
		{
			Description = value;
		}
	}

	#endregion
}

/// <summary>
/// Hostname gets Order 90, which places it after FlashType (80) and before the display slot used by
/// BootloaderVersion (99).
/// </summary>
public class BasicIxnerenConfigGV07 : BasicIxnerenConfigV61withoutPoE
{
	/// <summary>
	/// At most 63 characters and must match HOSTNAME_PATTERN. An empty hostname is accepted.
	/// </summary>
	[TextValueControlMaxLength(63)]
	[ValidationRegex(H.HOSTNAME_PATTERN)]
	[TextWarningTranslateKey("OnlyHostnameChars")]
	[Order(90)]
	public string Hostname
	{
		get { return (string)ReadProperty(() => Hostname); }
		set { WriteProperty(() => Hostname, value); }
	}
}

public class BasicIxnerenConfigGV07WithPoE : BasicIxnerenConfigV69WithPoE
{
	/// <summary>
	/// Always reads 0 and discards writes, so nothing is stored for this device. It is also hidden
	/// from display.
	/// </summary>
	[ValueDoNotDisplay]
	public override int BootloaderVersion
	{
		get { return 0; }
		set { }
	}

	[TextValueControlMaxLength(63)]
	[ValidationRegex(H.HOSTNAME_PATTERN)]
	[TextWarningTranslateKey("OnlyHostnameChars")]
	[Order(90)]
	public string Hostname
	{
		get { return (string)ReadProperty(() => Hostname); }
		set { WriteProperty(() => Hostname, value); }
	}
}

public class BasicIxnerenConfigGV07WithuSemiPoE : BasicIxnerenConfigV69WithuSemiPoE
{
	[ValueDoNotDisplay]
	public override int BootloaderVersion
	{
		get { return 0; }
		set { }
	}

	[TextValueControlMaxLength(63)]
	[ValidationRegex(H.HOSTNAME_PATTERN)]
	[TextWarningTranslateKey("OnlyHostnameChars")]
	[Order(90)]
	public string Hostname
	{
		get { return (string)ReadProperty(() => Hostname); }
		set { WriteProperty(() => Hostname, value); }
	}
}

/// <summary>
/// Dieses Produkt besitzt zwar noch keine Revision aber es wird für eine
/// Reihe von Produkten, die sich aus der Hardwaresicht nur durch eine einzelne Revision unterscheiden, als Grundlage verwendet.
/// </summary>
public class BasicIxnerenConfigRevision : BasicIxnerenConfig
{
	/// <summary>
	/// Order 21 puts Revision directly after Version (20).
	/// </summary>
	[Order(21)]
	[ValueReadOnly]
	public virtual string Revision
	{
		get { return (string)ReadProperty(() => Revision); }
		set { WriteProperty(() => Revision, value); }
	}

	/// <summary>
	/// Returns the second dot-separated part of Revision as a number. "1.3" gives 3 and "1.3.7"
	/// also gives 3. A null or empty Revision, "1" with no dot, or "1.x" gives -1.
	/// </summary>
	[ValueDoNotDisplay]
	public int RevisionNumber
	{
		get
		{
			if (string.IsNullOrEmpty(Revision))
				return -1;

			var split = Revision.Split('.');
			if (split.Length < 2)
				return -1;

			if (!int.TryParse(split[1], out var result))
				return -1;

			return result;
		}
	}
}

/// <summary>
/// Ixneren Extended light that uses still Hwid
/// </summary>
public class BasicIxnerenConfigV54 : BasicIxnerenConfigRevision
{
	/// <summary>
	/// These overrides keep the storage but change the attributes. Version is hidden here while it
	/// is shown in the base.
	/// </summary>
	[ValueDoNotDisplay]
	[ValueReadOnly]
	[XmlIgnore]
	public override ProductDetailIxneren Detail
	{
		get { return (ProductDetailIxneren)ReadProperty(() => Detail); }
		set { WriteProperty(() => Detail, value); }
	}

	[ValueDoNotDisplay]
	[ValueReadOnly]
	[XmlIgnore]
	public override int HwId
	{
		get { return (int)ReadProperty(() => HwId); }
		set { WriteProperty(() => HwId, value); }
	}

	[ValueReadOnly]
	[ValueDoNotDisplay]
	public override int Version
	{
		get { return (int)ReadProperty(() => Version); }
		set { WriteProperty(() => Version, value); }
	}

	/// <summary>
	/// MAC-Adresse des Ixneren
	/// </summary>
	[ValueReadOnly]
	[Order(50)]
	public MacAddr MacAddr
	{
		// The "this." qualifier is needed because the property has the same name as its type
		// MacAddr.
		get { return (MacAddr)ReadProperty(() => this.MacAddr); }
		set { WriteProperty(() => this.MacAddr, value); }
	}

	[ValueReadOnly]
	[Order(60)]
	public HardwareCpuType CpuType
	{
		get { return (HardwareCpuType)ReadProperty(() => CpuType); }
		set { WriteProperty(() => CpuType, value); }
	}

	[ValueReadOnly]
	[ValueDoNotDisplay]
	public int CpuRevision
	{
		get { return (int)ReadProperty(() => CpuRevision); }
		set { WriteProperty(() => CpuRevision, value); }
	}

}

public class BasicIxnerenConfigV55 : BasicIxnerenConfigV54
{
	/// <summary>
	/// PoE HArdware Version (letzte Stelle der Versionssequenz z.B.: PordIDScom=2.1.1.2 -> 2)
	/// 
	/// Version 0
	/// ePoE erste Generation
	/// mit VDD_TARGET_SW Anschluß
	/// </summary>
	[ValueReadOnly]
	[Order(70)]
	public int PoEVersion
	{
		get { return (int)ReadProperty(() => PoEVersion); }
		set { WriteProperty(() => PoEVersion, value); }
	}
}

public class BasicIxnerenConfigV61 : BasicIxnerenConfigV55
{
	/// <summary>
	/// Flash memory (on board of CPU)
	/// </summary>
	[ValueReadOnly]
	[Order(80)]
	public FlashMemoryTypes FlashType
	{
		get { return (FlashMemoryTypes)ReadProperty(() => FlashType); }
		set { WriteProperty(() => FlashType, value); }
	}
}

/// <summary>
/// Derives from V54 rather than V61, so it carries FlashType without PoEVersion.
/// </summary>
public class BasicIxnerenConfigV61withoutPoE : BasicIxnerenConfigV54
{
	/// <summary>
	/// Flash memory (on board of CPU)
	/// </summary>
	[ValueReadOnly]
	[Order(80)]
	public FlashMemoryTypes FlashType
	{
		get { return (FlashMemoryTypes)ReadProperty(() => FlashType); }
		set { WriteProperty(() => FlashType, value); }
	}
}

public class BasicIxnerenConfigV61WithuSemiPoE : BasicIxnerenConfigV61
{
	/// <summary>
	/// "new" only hides the base PoEVersion. Access through a BasicIxnerenConfigV55-typed reference
	/// still reaches the stored value. Here it always reads 0, ignores writes and is hidden, and
	/// PoEVersionString (Order 73) is shown in its place.
	/// </summary>
	[ValueDoNotDisplay]
	[Order(70)]
	public new int PoEVersion
	{
		get => 0;
		set { }
	}

	[ValueReadOnly]
	[Order(73)]
	public string PoEVersionString
	{
		get { return (string)ReadProperty(() => PoEVersionString); }
		set { WriteProperty(() => PoEVersionString, value); }
	}
}

public class BasicIxnerenConfigV69 : BasicIxnerenConfigV61withoutPoE
{
	/// <summary>
	///	porting from simuland3
	/// </summary>
	[ValueReadOnly]
	[Order(99)]
	public virtual int BootloaderVersion
	{
		get { return (int)ReadProperty(() => BootloaderVersion); }
		set { WriteProperty(() => BootloaderVersion, value); }
	}
}

public class BasicIxnerenConfigV69WithPoE : BasicIxnerenConfigV69
{
	/// <summary>
	/// PoE HArdware Version (letzte Stelle der Versionssequenz z.B.: PordIDScom=2.1.1.2 -> 2)
	/// Version 0
	/// ePoE erste Generation
	/// mit VDD_TARGET_SW Anschluß
	/// </summary>
	[ValueReadOnly]
	[Order(70)]
	public int PoEVersion
	{
		get { return (int)ReadProperty(() => PoEVersion); }
		set { WriteProperty(() => PoEVersion, value); }
	}
}

public class BasicIxnerenConfigV69WithuSemiPoE : BasicIxnerenConfigV69
{
	/// <summary>
	/// Order 73 places this after the PoE slot (70) and before FlashType (80).
	/// </summary>
	[ValueReadOnly]
	[Order(73)]
	public string PoEVersionString
	{
		get { return (string)ReadProperty(() => PoEVersionString); }
		set { WriteProperty(() => PoEVersionString, value); }
	}
}

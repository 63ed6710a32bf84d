
/*
 * Holds licence values as read-only settings: serial, two expiry values and a status. It also has
 * a hidden WriteKey property that carries a button attribute.
 */
namespace IXNEREN.Simuland4.Devices;

/// <summary>
/// Liest und speichert Informationen über das  Ixneren.
/// </summary>
public class LicenceConfig : BaseConfig
{
	[ValueReadOnly]
	public string Serial
	{
		get { return (string)ReadProperty(() => Serial); }
		set { WriteProperty(() => Serial, value); }
	}

	[ValueReadOnly]
	public int ExpireStartup
	{
		get { return (int)ReadProperty(() => ExpireStartup); }
		set { WriteProperty(() => ExpireStartup, value); }
	}

	[ValueReadOnly]
	public int ExpireRuntime
	{
		get { return (int)ReadProperty(() => ExpireRuntime); }
		set { WriteProperty(() => ExpireRuntime, value); }
	}

	[ValueReadOnly]
	public LicenceStatus Status
	{
		get { return (LicenceStatus)ReadProperty(() => Status); }
		set { WriteProperty(() => Status, value); }
	}

	/// <summary>
	/// WriteKey always reads true and ignores writes. Its only effect comes through its ValueButton
	/// attribute.
	/// </summary>
	[ValueDoNotDisplay]
	[ValueButton(ValueButtonEnum.WriteKey)]
	public bool WriteKey { get => true; set { } }
}

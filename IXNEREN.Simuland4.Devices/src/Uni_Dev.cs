/*
 * Builds an in-memory device description from a DML_ProjectV2 project: OID entries, controls,
 * nested menus and translations. Each Parse method clears and rebuilds its own list. Menu items
 * link to an OID and a control by name, so ParseOid and ParseControl must run before ParseMenu,
 * which is the order ParseAll uses. The Language field then decides which translation text
 * GetOidname and the related lookups return, falling back to English and then to the name itself.
 */
using System.Collections.Generic;
using System.Linq;
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices; 

public class Uni_Dev {
	public List<Uni_Oid> Oid = new List<Uni_Oid>();

	public List<Uni_Control> Control = new List<Uni_Control>();

	public List<Uni_Menu> Menu = new List<Uni_Menu>();

	public List<Uni_Translate> Translate = new List<Uni_Translate>();

	/// <summary>
	/// Read on every lookup, so changing it affects later calls without parsing again.
	/// </summary>
	public E_Language Language;

	public void ParseOid(DML_ProjectV2 p) {
		Oid.Clear();
		foreach (DML_Oid item in p.Oid) {
			Uni_Oid item2 = Uni_Oid_Parser.Parse(item);
			Oid.Add(item2);
		}
	}

	public void ParseControl(DML_ProjectV2 p) {
		Control.Clear();
		foreach (DML_Control item in p.Control) {
			Uni_Control item2 = Uni_Control_Parser.Parse(item);
			Control.Add(item2);
		}
	}

	public void ParseMenu(DML_ProjectV2 p) {
		Menu.Clear();
		foreach (DML_Menu item in p.Menu) {
			Uni_Menu item2 = Uni_Menu.Parse(item, this);
			Menu.Add(item2);
		}
	}

	public void ParseTranslate(DML_ProjectV2 p) {
		Translate.Clear();
		foreach (DML_Translate item in p.Translate) {
			Uni_Translate item2 = Uni_Translate.Parse(item);
			Translate.Add(item2);
		}
	}

	/// <summary>
	/// The order matters because ParseMenu resolves names against the Oid and Control lists built
	/// just before it.
	/// </summary>
	public void ParseAll(DML_ProjectV2 p) {
		ParseOid(p);
		ParseControl(p);
		ParseMenu(p);
		ParseTranslate(p);
	}

	public string GetOidname(string p) {
		// Matches by prefix; if several translation names are prefixes of p, the longest one is used.
		Uni_Translate uni_Translate = Translate.Where((Uni_Translate q) => p.StartsWith(q.Name)).OrderByDescending((Uni_Translate q) => q.Name.Length).FirstOrDefault();
		if (uni_Translate == null) {
			return p;
		}
		// Czech and Polish return their own text when it is non-empty. English, any other
		// language, and empty Czech or Polish text fall through to the en check below. If en is
		// also empty, p comes back unchanged. Example: with Language Polish, pl "" and en "Speed",
		// the result is "Speed".
		switch (Language) {
		case E_Language.Czech:
			if (uni_Translate.cs.Length > 0) {
				return uni_Translate.cs;
			}
			break;
		case E_Language.Polish:
			if (uni_Translate.pl.Length > 0) {
				return uni_Translate.pl;
			}
			break;
		default:
			if (uni_Translate.en.Length > 0) {
				return uni_Translate.en;
			}
			break;
		case E_Language.English:
			break;
		}
		if (uni_Translate.en.Length > 0) {
			return uni_Translate.en;
		}
		return p;
	}

	public string GetEnum(string p) {
		// Uses the same longest-prefix lookup and language fallback as GetOidname.
		Uni_Translate uni_Translate = Translate.Where((Uni_Translate q) => p.StartsWith(q.Name)).OrderByDescending((Uni_Translate q) => q.Name.Length).FirstOrDefault();
		if (uni_Translate == null) {
			return p;
		}
		switch (Language) {
		case E_Language.Czech:
			if (uni_Translate.cs.Length > 0) {
				return uni_Translate.cs;
			}
			break;
		case E_Language.Polish:
			if (uni_Translate.pl.Length > 0) {
				return uni_Translate.pl;
			}
			break;
		default:
			if (uni_Translate.en.Length > 0) {
				return uni_Translate.en;
			}
			break;
		case E_Language.English:
			break;
		}
		if (uni_Translate.en.Length > 0) {
			return uni_Translate.en;
		}
		return p;
	}

	/// <summary>
	/// Fills NameTranslated on each pair in place, using the pair's Name as the lookup key.
	/// </summary>
	public void TransEnumPair(List<Uni_Control_EnumPair> qq) {
		foreach (Uni_Control_EnumPair item in qq) {
			item.NameTranslated = GetEnum(item.Name);
		}
	}

	/// <summary>
	/// Menu names and descriptions use the same translation table and fallback as OID names.
	/// </summary>
	public string GetMenuname(string p) {
		return GetOidname(p);
	}

	public string GetDesc(string p) {
		return GetOidname(p);
	}
}

public class Uni_Menu {
	public string Name;

	public List<Uni_MenuItem> Item = new List<Uni_MenuItem>();

	public List<Uni_Menu> Submenu = new List<Uni_Menu>();

	public override string ToString() {
		return $"{Name}[{Item.Count()},{Submenu.Count()}]";
	}

	/// <summary>
	/// Recurses into submenus. Items are resolved against dev, so its Oid and Control lists must
	/// already be parsed.
	/// </summary>
	public static Uni_Menu Parse(DML_Menu d, Uni_Dev dev) {
		Uni_Menu uni_Menu = new Uni_Menu();
		uni_Menu.Name = d.Name;
		foreach (DML_MenuItem item in d.Item) {
			Uni_MenuItem item2 = Uni_MenuItem.Parse(item, dev);
			uni_Menu.Item.Add(item2);
		}
		foreach (DML_Menu item3 in d.Submenu) {
			Uni_Menu item4 = Parse(item3, dev);
			uni_Menu.Submenu.Add(item4);
		}
		return uni_Menu;
	}
}

public class Uni_MenuItem {
	public string Desc;

	public Uni_Oid Oid;

	public Uni_Control Control;

	public override string ToString() {
		return $"[{Desc}]{Oid}->{Control}";
	}

	public static Uni_MenuItem Parse(DML_MenuItem d, Uni_Dev dev) {
		// Single throws if no entry, or more than one entry, has the given name, so OID and
		// control names must be unique within the project.
		return new Uni_MenuItem {
			Oid = dev.Oid.Where((Uni_Oid q) => q.Name.Equals(d.Oid)).Single(),
			Control = dev.Control.Where((Uni_Control q) => q.Name.Equals(d.Control)).Single(),
			Desc = d.Desc
		};
	}
}

public class Uni_Oid {
	public string Name;
	public string Oid;
	public int FromVersion;
	public bool DoNotRead;

	public override string ToString() {
		return $"{Name}[{Oid}]";
	}
}

public class Uni_Oid_Parser {
	public static Uni_Oid Parse(DML_Oid d) {
		Uni_Oid uni_Oid = null;
		// "int" and "bit" both map to Uni_Oid_Integer, and "bit_button" also sets DoNotRead. An
		// unknown type yields a plain Uni_Oid that holds only Name and Oid.
		uni_Oid = d.Type switch {
			"int" => new Uni_Oid_Integer(d), 				"bit" => new Uni_Oid_Integer(d), 				"bit_button" => new Uni_Oid_Integer(d, isButton: true), 				"str" => new Uni_Oid_String(d), 				"str_dw" => new Uni_Oid_StringOfDw(d), 				_ => new Uni_Oid {
				Name = d.Name,
				Oid = d.Oid
			}, };
		// A FromVersion of 0 leaves the field at its default, which is also 0.
		if (d.FromVersion != 0) {
			uni_Oid.FromVersion = d.FromVersion;
		}
		return uni_Oid;
	}
}

public class Uni_Oid_Integer : Uni_Oid {
	/// <summary>
	/// All 32 bits are set by default.
	/// </summary>
	public uint Mask = 4294967295u;
	public int Value;

	public override string ToString() {
		return $"{Name}[{Oid}][{Value}]";
	}

	public Uni_Oid_Integer(DML_Oid d) {
		Name = d.Name;
		Oid = d.Oid;
		// Only masks written as "0x" followed by hex digits are read, so "0x00FF" gives 255. Other
		// forms keep the full mask, and invalid hex throws FormatException.
		if (d.Mask != null && d.Mask.StartsWith("0x")) {
			Mask = uint.Parse(d.Mask.Substring(2), System.Globalization.NumberStyles.HexNumber);
		}
		Value = 0;
	}

	public Uni_Oid_Integer(DML_Oid d, bool isButton) {
		Name = d.Name;
		Oid = d.Oid;
		if (d.Mask != null && d.Mask.StartsWith("0x")) {
			Mask = uint.Parse(d.Mask.Substring(2), System.Globalization.NumberStyles.HexNumber);
		}
		Value = 0;
		DoNotRead = isButton;
	}
}

public class Uni_Oid_String : Uni_Oid {
	public string Value;

	public override string ToString() {
		return $"{Name}[{Oid}][{Value}]";
	}

	public Uni_Oid_String(DML_Oid d) {
		Name = d.Name;
		Oid = d.Oid;
		Value = "";
	}
}

public class Uni_Oid_StringOfDw : Uni_Oid {
	public string Value;

	public override string ToString() {
		return $"{Name}[{Oid}][{Value}]";
	}

	public Uni_Oid_StringOfDw(DML_Oid d) {
		Name = d.Name;
		Oid = d.Oid;
		Value = "";
	}
}

public class Uni_Translate {
	public string Name;
	public string en;
	public string cs;
	public string pl;

	public override string ToString() {
		return $"{Name}[{en}/{cs}/{pl}]";
	}

	/// <summary>
	/// Missing texts become empty strings, so the Length checks in GetOidname and GetEnum never see
	/// null.
	/// </summary>
	public static Uni_Translate Parse(DML_Translate d) {
		return new Uni_Translate {
			Name = d.Name,
			cs = d.cs ?? "",
			en = d.en ?? "",
			pl = d.pl ?? ""
		};
	}
}

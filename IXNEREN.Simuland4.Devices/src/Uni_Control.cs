/*
 * Turns control definitions (DML_Control) into typed editors that convert between value strings
 * and typed values. Uni_Control_Parser picks the subclass from the definition's Type string. Each
 * constructor reads its own named parameters from Par, and the parser then applies the shared
 * readonly flag. FromVal turns a string into the control's value (bool, scaled decimal, enum pair
 * or text), and ToVal turns that value back into a string. Parameters missing from the definition
 * leave the field defaults in place.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace IXNEREN.Simuland4.Devices; 

public abstract class Uni_Control {
	public string Name;
	public bool Readonly;

	public override string ToString() {
		return string.Format("{0}", Name);
	}

	public virtual string ToVal(object o) {
		// Default conversion just returns the text; o must not be null.
		return o.ToString();
	}

	public virtual object FromVal(string val) {
		return val.ToString();
	}
}

public class Uni_Control_Parser {
	/// <summary>
	/// Type must match one of the five lowercase names exactly; anything else, including a
	/// different case, throws. A "readonly" parameter must parse with bool.Parse, which accepts
	/// "true" or "false" in any case.
	/// </summary>
	public static Uni_Control Parse(DML_Control d) {
		Uni_Control uni_Control;
		if (d.Type.Equals("decimal")) {
			uni_Control = new Uni_Control_Decimal(d);
		}
		else if (d.Type.Equals("bool")) {
			uni_Control = new Uni_Control_Bool(d);
		}
		else if (d.Type.Equals("enum")) {
			uni_Control = new Uni_Control_Enum(d);
		}
		else if (d.Type.Equals("text")) {
			uni_Control = new Uni_Control_Text(d);
		}
		else {
			if (!d.Type.Equals("button")) {
				throw new Exception("Uni_Control parse error");
			}
			uni_Control = new Uni_Control_Button(d);
		}
		DML_ControlPar dML_ControlPar = d.Par.Where((DML_ControlPar q) => q.Name.Equals("readonly")).FirstOrDefault();
		if (dML_ControlPar != null) {
			uni_Control.Readonly = bool.Parse(dML_ControlPar.Val);
		}
		return uni_Control;
	}
}

public class Uni_Control_Bool : Uni_Control {
	/// <summary>
	/// Integer codes for true and false in the string form; each stays 0 if the definition leaves
	/// it out.
	/// </summary>
	public int True;

	public int False;

	public override string ToString() {
		return string.Format("{0}[{1}:{2}]", Name, True, False);
	}

	/// <summary>
	/// Only the exact text of True maps to true, and every other string gives false. Example: with
	/// True 1 and False 0, "1" gives true and "2" gives false.
	/// </summary>
	public override object FromVal(string val) {
		return val.Equals(True.ToString());
	}

	/// <summary>
	/// o must be a boxed bool; true writes True's code and false writes False's code.
	/// </summary>
	public override string ToVal(object o) {
		return (((bool)o) ? True : False).ToString();
	}

	public Uni_Control_Bool(DML_Control d) {
		Name = d.Name;
		DML_ControlPar dML_ControlPar = d.Par.Where((DML_ControlPar q) => q.Name.Equals("true")).FirstOrDefault();
		if (dML_ControlPar != null) {
			True = int.Parse(dML_ControlPar.Val);
		}
		dML_ControlPar = d.Par.Where((DML_ControlPar q) => q.Name.Equals("false")).FirstOrDefault();
		if (dML_ControlPar != null) {
			False = int.Parse(dML_ControlPar.Val);
		}
	}
}

public class Uni_Control_Button : Uni_Control {
	public string Val;

	public int Width;

	public override string ToString() {
		return string.Format("{0}[{1}]", Name, Val);
	}

	/// <summary>
	/// A null string becomes empty text.
	/// </summary>
	public override object FromVal(string val) {
		if (val == null) {
			return "";
		}
		return val.ToString();
	}

	public override string ToVal(object o) {
		return ((string)o).ToString();
	}

	public Uni_Control_Button(DML_Control d) {
		Name = d.Name;
		DML_ControlPar dML_ControlPar = d.Par.Where((DML_ControlPar q) => q.Name.Equals("val")).FirstOrDefault();
		if (dML_ControlPar != null) {
			Val = dML_ControlPar.Val;
		}
		dML_ControlPar = d.Par.Where((DML_ControlPar q) => q.Name.Equals("width")).FirstOrDefault();
		if (dML_ControlPar != null) {
			Width = int.Parse(dML_ControlPar.Val);
		}
	}
}

public class Uni_Control_Decimal : Uni_Control {
	/// <summary>
	/// Min and Max take only int values, and the conversions in this class do not apply them.
	/// </summary>
	public int Min = int.MinValue;

	public int Max = int.MaxValue;

	public decimal Scale = 1m;

	public int DecPoint;

	public string Unit = "";

	/// <summary>
	/// Set from the same "readonly" parameter that the parser also writes into the base Readonly
	/// field.
	/// </summary>
	public bool ReadOnly;

	public override string ToString() {
		return $"{Name}[MIN:{Min} MAX:{Max} SCALE:{Scale} POINT:{DecPoint}]{Unit}";
	}

	/// <summary>
	/// Parses val with the current culture, while scale is parsed with the invariant culture.
	/// Example: with Scale 0.1, "235" becomes 23.5, and ToVal turns 23.5 back into 235. A Scale of
	/// 0 makes ToVal throw DivideByZeroException.
	/// </summary>
	public override object FromVal(string val) {
		decimal num = decimal.Parse(val);
		return Scale * num;
	}

	public override string ToVal(object o) {
		decimal num = (decimal)o;
		num /= Scale;
		return num.ToString();
	}

	public Uni_Control_Decimal(DML_Control d) {
		Name = d.Name;
		DML_ControlPar dML_ControlPar = d.Par.Where((DML_ControlPar q) => q.Name.Equals("min")).FirstOrDefault();
		if (dML_ControlPar != null) {
			Min = int.Parse(dML_ControlPar.Val);
		}
		dML_ControlPar = d.Par.Where((DML_ControlPar q) => q.Name.Equals("max")).FirstOrDefault();
		if (dML_ControlPar != null) {
			Max = int.Parse(dML_ControlPar.Val);
		}
		dML_ControlPar = d.Par.Where((DML_ControlPar q) => q.Name.Equals("scale")).FirstOrDefault();
		if (dML_ControlPar != null) {
			Scale = decimal.Parse(dML_ControlPar.Val, CultureInfo.InvariantCulture);
		}
		dML_ControlPar = d.Par.Where((DML_ControlPar q) => q.Name.Equals("decpoint")).FirstOrDefault();
		if (dML_ControlPar != null) {
			DecPoint = int.Parse(dML_ControlPar.Val);
		}
		dML_ControlPar = d.Par.Where((DML_ControlPar q) => q.Name.Equals("unit")).FirstOrDefault();
		if (dML_ControlPar != null) {
			Unit = dML_ControlPar.Val;
		}
		dML_ControlPar = d.Par.Where((DML_ControlPar q) => q.Name.Equals("readonly")).FirstOrDefault();
		if (dML_ControlPar != null) {
			ReadOnly = bool.Parse(dML_ControlPar.Val);
		}
	}
}

public class Uni_Control_EnumPair {
	public string Name;

	public string NameTranslated;

	public string Value;

	/// <summary>
	/// Displays NameTranslated, which TransEnumPair in Uni_Dev fills from the translation table.
	/// </summary>
	public override string ToString() {
		return string.Format("{2}", Name, Value, NameTranslated);
	}
}

public class Uni_Control_Enum : Uni_Control {
	public List<Uni_Control_EnumPair> Pair = new List<Uni_Control_EnumPair>();

	public override string ToString() {
		return $"{Name}[{Pair.Count()}]";
	}

	public Uni_Control_Enum(DML_Control d) {
		Name = d.Name;
		// Each parameter whose name starts with "e_" becomes a pair holding that name and the
		// parameter's value. If two share a value only the first is kept, so each Value is unique,
		// which lets FromVal use Single.
		foreach (DML_ControlPar item in d.Par) {
			if (!item.Name.StartsWith("e_")) {
				continue;
			}
			Uni_Control_EnumPair uni_Control_EnumPair = new Uni_Control_EnumPair();
			uni_Control_EnumPair.Name = item.Name;
			uni_Control_EnumPair.Value = item.Val;
			if (Pair.Where((Uni_Control_EnumPair q) => q.Value.Equals(uni_Control_EnumPair.Value)).Count() <= 0) {
				Pair.Add(uni_Control_EnumPair);
			}
		}
	}

	/// <summary>
	/// Throws if val matches no pair's Value.
	/// </summary>
	public override object FromVal(string val) {
		return Pair.Where((Uni_Control_EnumPair q) => q.Value.Equals(val)).Single();
	}

	/// <summary>
	/// o must be a Uni_Control_EnumPair.
	/// </summary>
	public override string ToVal(object o) {
		return ((Uni_Control_EnumPair)o).Value;
	}
}

public class Uni_Control_Text : Uni_Control {
	private delegate string FunctionFromVal(string s);

	/// <summary>
	/// Optional converters chosen by the "function" parameter; null means the control handles plain
	/// text.
	/// </summary>
	private FunctionFromVal SpecialFromVal;

	private FunctionFromVal SpecialToVal;

	public int MaxLength;

	public override string ToString() {
		return string.Format("{0}[{1}]", Name, MaxLength);
	}

	/// <summary>
	/// The special converter runs before the null check, so it gets the raw string, and its
	/// int.Parse throws on null or on non-numeric text.
	/// </summary>
	public override object FromVal(string val) {
		if (SpecialFromVal != null) {
			val = SpecialFromVal(val);
		}
		if (val == null) {
			return "";
		}
		return val.ToString();
	}

	public override string ToVal(object o) {
		if (SpecialToVal != null) {
			return SpecialToVal(o.ToString());
		}
		return o.ToString();
	}

	public Uni_Control_Text(DML_Control d) {
		Name = d.Name;
		MaxLength = 0;
		DML_ControlPar dML_ControlPar = d.Par.Where((DML_ControlPar q) => q.Name.Equals("maxlength")).FirstOrDefault();
		if (dML_ControlPar != null) {
			MaxLength = int.Parse(dML_ControlPar.Val);
		}
		dML_ControlPar = d.Par.Where((DML_ControlPar q) => q.Name.Equals("function")).FirstOrDefault();
		if (dML_ControlPar == null) {
			return;
		}
		// An unknown function name leaves both converters null, so the control behaves as plain
		// text.
		switch (dML_ControlPar.Val) {
		case "devId":
			SpecialFromVal = FromValDeviceId;
			SpecialToVal = ToValDeviceId;
			break;
		case "fwVer":
			SpecialFromVal = FromValFwVersion;
			SpecialToVal = ToValFwVersion;
			break;
		}
	}

	/// <summary>
	/// Splits a packed id into the bit fields 20–27, 16–19, 10–15 and 0–9 and writes them as groups
	/// of decimal digits. Example: the fields 1, 2, 3 and 4 pack to 1182724, which gives
	/// "10203004".
	/// </summary>
	private static string FromValDeviceId(string devId) {
		int num = int.Parse(devId);
		return (((num >> 20) & 0xFF) * 10000000 + ((num >> 16) & 0xF) * 100000 + ((num >> 10) & 0x3F) * 1000 + (num & 0x3FF)).ToString();
	}

	/// <summary>
	/// Reverses FromValDeviceId: "10203004" splits into 1, 2, 3 and 4, which pack back to 1182724.
	/// </summary>
	private static string ToValDeviceId(string devId) {
		int num = int.Parse(devId);
		int num2 = num / 10000000;
		int num3 = (num - num2 * 10000000) / 100000;
		int num4 = (num - num2 * 10000000 - num3 * 100000) / 1000;
		int num5 = num % 1000;
		return ((num2 << 20) | (num3 << 16) | (num4 << 10) | num5).ToString();
	}

	/// <summary>
	/// Takes bits 16–23 as the major part and bits 8–15 as the minor part, dropping the low byte.
	/// Example: 66048 (0x10200) gives "1.2".
	/// </summary>
	private static string FromValFwVersion(string fwVer) {
		int num = int.Parse(fwVer);
		return $"{(num >> 16) & 0xFF}.{(num >> 8) & 0xFF}";
	}

	/// <summary>
	/// Needs a "major.minor" string, or array[1] throws. Example: "1.2" gives 65536 | 512 = 66048,
	/// with a zero low byte.
	/// </summary>
	private static string ToValFwVersion(string fwVer) {
		string[] array = fwVer.Split('.');
		int num = int.Parse(array[0]);
		int num2 = int.Parse(array[1]);
		return $"{(num << 16) | (num2 << 8)}";
	}
}

/*
 * Reads device values over SNMP in several protocol classes, each bound at construction to the
 * index it reads. Pwrmon, Supply and TemperatureV60 fetch an integer for their known offsets from
 * an OID built from that offset and return it as a decimal divided by ten. Any other offset falls
 * back to the base ReadObject. ModbusSlaveSettingsSnmp returns fixed values, while SnmpIn and
 * SnmpOut read string or integer table cells. Those three classes discard writes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Threading;
using Microsoft.Win32;

namespace IXNEREN.Simuland4.Devices; 

public class Pwrmon : PgmProtocol {
	/// <summary>
	/// Chooses what ReadObject does and forms part of the OID; only 10, 20, 30 and 100 are queried
	/// here, and any other value goes to the base class.
	/// </summary>
	protected int Offset;

	public Pwrmon(int ofs) {
		Offset = ofs;
	}

	protected override object ReadObject() {
		int offset = Offset;
		object result;
		switch (offset) {
		default:
			result = base.ReadObject();
			break;
		case 10:
		case 20:
		case 30:
		// Example: Offset 20 queries "1.2.10.20.0", and a raw 235 becomes 23.5m. The (int) cast
		// needs the SNMP call to return a boxed int for these offsets.
		case 100: {
			decimal num = Convert.ToDecimal((int)base.Con.SnmpGetIxneren($"1.2.10.{Offset}.0", 1));
			result = ((!(num == 0m)) ? (num / 10m) : num);
			break;
		}
		}
		return result;
	}
}
public class Supply : PgmProtocol {
	protected int Offset;

	public Supply(int ofs) {
		Offset = ofs;
	}

	protected override object ReadObject() {
		int offset = Offset;
		object result;
		switch (offset) {
		default:
			result = base.ReadObject();
			break;
		case 1:
		case 4:
		// Same scaling as Pwrmon under the 1.2.2 branch: offset 4 reads "1.2.2.4.0", and a raw 120
		// gives 12.
		case 7: {
			decimal num = Convert.ToDecimal((int)base.Con.SnmpGetIxneren($"1.2.2.{Offset}.0", 1));
			result = ((!(num == 0m)) ? (num / 10m) : num);
			break;
		}
		}
		return result;
	}
}
public class TemperatureV60 : PgmProtocol {
	protected int Offset;

	public TemperatureV60(int ofs) {
		Offset = ofs;
	}

	protected override object ReadObject() {
		int offset = Offset;
		object result;
		switch (offset) {
		default:
			result = base.ReadObject();
			break;
		// Offset 3 reads "1.2.1.3.0", and the raw integer is divided by ten, so 215 gives 21.5.
		case 1:
		case 3:
			result = Convert.ToDecimal((int)base.Con.SnmpGetIxneren($"1.2.1.{Offset}.0", 1)) / 10m;
			break;
		}
		return result;
	}
}
public class ModbusSlaveSettingsSnmp : Protocol {
	protected int Id;

	public ModbusSlaveSettingsSnmp(int id) {
		Id = id;
	}

	protected override object ReadObject() {
		// Ids 1 to 3 return constants without querying the device. Any other id throws
		// NotImplementedException carrying this method's file and line, which are filled in when
		// debug symbols are available.
		object result = Id switch {
			1 => true, 
			2 => 502, 
			3 => true, 
			_ => throw new NotImplementedException("File: " + new StackTrace(fNeedFileInfo: true).GetFrame(0).GetFileName() + "\r\nLine: " + new StackTrace(fNeedFileInfo: true).GetFrame(0).GetFileLineNumber()), 
		};
		return result;
	}

	protected override void WriteObject(object o) {
	}
}
public class SnmpIn : Protocol {
	protected int Id;

	protected int Idx;

	public SnmpIn(int id, int idx) {
		Id = id;
		Idx = idx;
	}

	protected override object ReadObject() {
		int num = 0;
		string text = "";
		// Id is both the switch key and the column of OID "1.7.3.2.2.1.{Id}.{Idx}". Id 2 reads a
		// string and Ids 3 and 4 read an int, so Id 3 with Idx 5 reads "1.7.3.2.2.1.3.5". Other
		// ids return null without a query.
		switch (Id) {
		case 2:
			text = (string)base.Con.SnmpGetIxneren($"1.7.3.2.2.1.{Id}.{Idx}", text);
			return text;
		case 3:
		case 4:
			num = (int)base.Con.SnmpGetIxneren($"1.7.3.2.2.1.{Id}.{Idx}", num);
			return num;
		default:
			return null;
		}
	}

	protected override void WriteObject(object o) {
	}
}
public class SnmpOut : Protocol {
	protected int Id;

	protected int Idx;

	public SnmpOut(int id, int idx) {
		Id = id;
		Idx = idx;
	}

	protected override object ReadObject() {
		int num = 0;
		string text = "";
		switch (Id) {
		case 2:
			text = (string)base.Con.SnmpGetIxneren($"1.7.3.1.2.1.{Id}.{Idx}", text);
			return text;
		case 3:
		case 4:
			num = (int)base.Con.SnmpGetIxneren($"1.7.3.1.2.1.{Id}.{Idx}", num);
			return num;
		default:
			return null;
		}
	}

	protected override void WriteObject(object o) {
	}
}

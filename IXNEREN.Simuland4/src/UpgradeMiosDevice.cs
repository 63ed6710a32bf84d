/*
 * Drives a device bootloader through DoCmd: each query writes a command frame, polls for upgrade
 * idle mode up to 200 times at 15 ms intervals, then issues a READ of length 30. Flash write and
 * verify share a cached byte address, so contiguous chunks skip the set-address step; because the
 * cache starts at -1, the first write or verify normally sends set-address first.
 */
using IXNEREN.Projects;
using IXNEREN.Share;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using static IXNEREN.Projects.Cfg_DeviceMiosFound;

namespace IXNEREN.Simuland4 {
	/// <summary>
	/// Extension of <see cref="Cfg_DeviceMiosFound"/> with added firmware file handle information
	/// </summary>
	public class UpgradeMiosDevice : Cfg_DeviceMiosFound {
		/// <summary>
		/// Byte address the bootloader is assumed to point at, with -1 meaning unknown; it changes
		/// only after a successful set-address, write or verify.
		/// </summary>
		private int actualAddress = -1;

		public UpgradeMiosDevice(Cfg_DeviceMiosFound miosDevice) : base(miosDevice) {

		}

		/// <summary>
		/// A handle to the prepared firmware file
		/// </summary>
		[Browsable(false)]
		public FwFile Firmware { get; set; }

		public void UpgradeModeEnter() {
			DoCmd(UpgCmd.UPG_ENABLE, 0, null);
		}

		public void UpgradeModeLeave() {
			DoCmd(UpgCmd.UPG_DISABLE, 0, null);
		}

		public void StartBoot(string serial) {
			// The serial is parsed as a decimal int and sent big-endian, so "258" becomes 00 00 01
			// 02.
			int w = int.Parse(serial);
			DoCmd(UpgCmd.SET_BTL, 4, new byte[] {
				(byte)((w >> 24) & 0xFF), (byte)((w >> 16) & 0xFF), (byte)((w >> 8) & 0xFF), (byte)(w & 0xFF),
			});
		}

		public byte[] BtlQuery(byte[] dataIn) {
			bool found = false;
			DoCmd(UpgCmd.WRITE, dataIn.Length, dataIn);
			// Waits about 3 seconds at most; if idle mode is never seen the query returns null.
			for (int i = 0; i < 200; i++) {
				System.Threading.Thread.Sleep(15);
				if(IsInUpgradeIdleMode()) {
					found = true;
					break;
				}
			}

			if (found) {
				return DoCmd(UpgCmd.READ, 30, null);
			}

			return null;
		}

		public int BtlQuery_DeviceType() {
			List<byte> lb = new List<byte>();
			lb.Add(0x76);
			byte[] dataOut = lb.ToArray();
			dataOut = BtlQuery(dataOut);
			// Reply bytes 2 and 3 are read as two hex text characters, so '1','A' gives 26; any
			// other reply length gives 0.
			if (dataOut != null && dataOut.Length == 4) {
				StringBuilder sb = new StringBuilder("00");
				sb[0] = (char)dataOut[2];
				sb[1] = (char)dataOut[3];
				return System.Convert.ToInt32(sb.ToString(), 16);
			}
			return 0;
		}

		public bool BtlQuery_ExitBtl() {
			List<byte> lb = new List<byte>();
			lb.Add(0x45);
			byte[] dataOut = lb.ToArray();
			dataOut = BtlQuery(dataOut);
			// Success means a three-byte reply ending in a carriage return.
			if (dataOut != null && dataOut.Length == 3 && dataOut[2] == '\r') {
				return true;
			}
			return false;
		}

		public bool BtlQuery_ChipErase() {
			List<byte> lb = new List<byte>();
			lb.Add(0x65);
			byte[] dataOut = lb.ToArray();
			dataOut = BtlQuery(dataOut);
			if (dataOut != null && dataOut.Length == 3 && dataOut[2] == '\r') {
				return true;
			}
			return false;
		}

		public bool BtlQuery_SetAddress(int addr) {
			// The address is masked to 16 bits and halved before sending, so byte address 0x1234
			// goes out as 0x09, 0x1A, while the cache keeps 0x1234.
			addr &= 0xFFFF;
			List<byte> lb = new List<byte>();
			lb.Add(0x41);
			lb.Add((byte)((addr/2 & 0xFF00)>>8));
			lb.Add((byte)(addr/2 & 0xFF));
			byte[] dataOut = lb.ToArray();
			dataOut = BtlQuery(dataOut);
			if (dataOut != null && dataOut.Length == 3 && dataOut[2] == '\r') {
				actualAddress = addr;
				return true;
			}
			return false;
		}

		public bool BtlQuery_WriteFlash(int addr, byte[] content) {
			// Chunks must be 1 to 128 bytes, since the length travels in one frame byte.
			if (content.Length == 0 || content.Length > 0x80) {
				return false;
			}
			// After 128 bytes are written at 0x100, the cache is 0x180, so a chunk at 0x180 is
			// written without a new set-address.
			if (addr != actualAddress && !BtlQuery_SetAddress(addr)) {
				return false;
			}
			List<byte> lb = new List<byte>();
			lb.Add(0x42);
			lb.Add(0x00);
			lb.Add((byte)content.Length);
			lb.Add(0x46);
			lb.AddRange(content);
			byte[] dataOut = lb.ToArray();
			dataOut = BtlQuery(dataOut);
			if (dataOut != null && dataOut.Length == 3 && dataOut[2] == '\r') {
				actualAddress += content.Length;
				return true;
			}
			return false;
		}

		public bool BtlQuery_VerifyFlash(int addr, byte[] content) {
			if(content.Length == 0 || content.Length > 0x80) {
				return false;
			}
			if (addr != actualAddress && !BtlQuery_SetAddress(addr)) {
				return false;
			}
			List<byte> lb = new List<byte>();
			lb.Add(0x67);
			lb.Add(0x00);
			lb.Add((byte)content.Length);
			lb.Add(0x46);
			byte[] dataOut = lb.ToArray();
			dataOut = BtlQuery(dataOut);
			// The reply must be two leading bytes followed by exactly the expected contents.
			if (dataOut != null
				&& dataOut.Length - 2 == content.Length
				&& content.SequenceEqual(dataOut.Skip(2))) {
				actualAddress += content.Length;
				return true;
			}
			return false;
		}
	}
}

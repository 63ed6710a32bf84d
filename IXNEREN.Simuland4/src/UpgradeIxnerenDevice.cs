using IXNEREN.Projects;
using IXNEREN.Share;
using System.ComponentModel;

namespace IXNEREN.Simuland4 {
	/// <summary>
	/// Extension of <see cref="Cfg_DeviceIxnerenFound"/> with added firmware file handle information
	/// </summary>
	public class UpgradeIxnerenDevice : Cfg_DeviceIxnerenFound {
		/// <summary>
		/// A parameterless constructor, with no firmware assigned until Firmware is set.
		/// </summary>
		public UpgradeIxnerenDevice() {

		}

		/// <summary>
		/// Copies the found device so a firmware handle can be attached.
		/// </summary>
		public UpgradeIxnerenDevice(Cfg_DeviceIxnerenFound ancestor) : base(ancestor) {

		}

		/// <summary>
		/// A handle to the prepared firmware file
		/// </summary>
		[Browsable(false)]
		public FwFile Firmware { get; set; }
	}
}

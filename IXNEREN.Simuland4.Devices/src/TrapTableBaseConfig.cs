/*
 * Table-indexed trap configuration carrying a trap name marked ValueDoNotDisplay.
 */
namespace IXNEREN.Simuland4.Devices {
	public class TrapTableBaseConfig : IndexConfig {
		[ValueDoNotDisplay]
		public string TrapName { get; set; } 
	}
}

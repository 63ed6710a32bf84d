/*
 * Lists permission levels 1 to 4 plus Unknown; Unknown and Level4 are marked ValueDoNotDisplay,
 * and Level1 to Level4 carry LoginLevel string names.
 */
using IXNEREN.Simuland4.Devices;
using System.Windows.Controls;
using System.Xml.Schema;

namespace IXNEREN.Simuland4
{
	public enum PermissionsLevels
	{
		[ValueDoNotDisplayAttribute()]
		Unknown = 0,

		[Share.StringName("LoginLevel1")]
		Level1 = 1,

		[Share.StringName("LoginLevel2")]
		Level2 = 2,

		[Share.StringName("LoginLevel3")]
		Level3 = 3,

		[ValueDoNotDisplayAttribute()]
		[Share.StringName("LoginLevel4")]
		Level4 = 4,
	}
}

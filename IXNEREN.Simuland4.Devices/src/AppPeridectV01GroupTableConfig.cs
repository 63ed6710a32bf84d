/*
 * Configures a Peridect group row; the V01 layout adds one setting, GroupPDSList, held as a plain
 * string with a wide control width attribute.
 */
using System.Linq.Expressions;

#pragma warning disable CS0108

namespace IXNEREN.Simuland4.Devices
{
	public class AppPeridectGroupBaseConfig : AppPeridectBaseConfig, ILabel_AppPeridectGroup
	{
	}

	public class AppPeridectGroupV01Config : AppPeridectGroupBaseConfig
	{
		[ValueControlWidth(800)]
		public string GroupPDSList
		{
			get => (string)ReadProperty((() => GroupPDSList));
			set => WriteProperty((() => GroupPDSList), value);
		}
	}
}

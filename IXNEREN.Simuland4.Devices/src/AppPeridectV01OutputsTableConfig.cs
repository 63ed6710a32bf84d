/*
 * Configures Peridect output rows; V01 holds two independent strings, PVJOutputs and PIOOutputs,
 * and nothing here parses or checks their contents.
 */
using System.Linq.Expressions;

#pragma warning disable CS0108

namespace IXNEREN.Simuland4.Devices
{
	public class AppPeridectOutputsBaseConfig : AppPeridectBaseConfig, ILabel_AppPeridectOutput
	{

	}

	public class AppPeridectOutputsV01Config : AppPeridectOutputsBaseConfig
	{
		public string PVJOutputs
		{
			get => (string)ReadProperty((() => PVJOutputs));
			set => WriteProperty((() => PVJOutputs), value);
		}

		public string PIOOutputs
		{
			get => (string)ReadProperty((() => PIOOutputs));
			set => WriteProperty((() => PIOOutputs), value);
		}
	}
}

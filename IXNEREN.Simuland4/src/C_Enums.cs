/*
 * StartupErrorType uses single-bit values, so several startup errors can be combined with bitwise
 * OR; the other enums count up from zero.
 */
namespace IXNEREN.Simuland4
{
	public enum StartupErrorType
	{
		None = 0,
		Exc = 1 << 0,
		Dll = 1 << 1,
		Sig = 1 << 2,
		Cert = 1 << 3
	}

	public enum ApplicationType
	{
		unknown = 0,
		alpha = 1,
		beta = 2,
		release = 3
	}

	public enum TabControls
	{
		ProjectsTab = 0,
		DeviceListTab,
		ConfigTab,
		StatusTab,
		TopologyTab,
		TopologyOtherTab,
		EventTab,
		LabelTab,
		LogTab,
		BackupsHistoryTab
	}
}

/*
 * Declares quick-table modes, quick device states and log image kinds; only the last two have
 * None, and QuickTableMode's zero default is Ip.
 */
using System.Windows;
using System.Windows.Controls;

using IXNEREN.Simuland4.Devices;
using IXNEREN.Share;
using System.Windows.Shell;
using System.Linq.Expressions;
using Syncfusion.UI.Xaml.Grid.Helpers;
using System.Net.NetworkInformation;

namespace IXNEREN.Simuland4.Forms
{
	public enum QuickTableMode
	{
		Ip,
		Poe,
		Atu,
		LearningDisable,
		MacbWatchdog
	}

	public enum E_QuickDevStatus
	{
		None,
		Processing,
		Done,
		Error
	}

	public enum LogImageType
	{
		None,
		OK,
		Warning,
		Info,
		Error
	}
}

/*
 * Declares the delegate signature for adding-log events: an object sender plus an
 * AddingLogEventArgs.
 */
using IXNEREN.Simuland4.Devices;
using IXNEREN.Simuland4.Feedback;
using IXNEREN.Share;
using Syncfusion.SfSkinManager;
using System.IO.Compression;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Net.NetworkInformation;

namespace IXNEREN.Simuland4.Forms
{
	public delegate void AddingLogHandler(object sender, AddingLogEventArgs e);
}

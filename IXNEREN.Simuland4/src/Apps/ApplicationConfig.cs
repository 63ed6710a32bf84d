/*
 * Holds application-wide settings and raises PropertyChanged from each property setter. Setting
 * Language, including in the constructor, runs LanguageUpdate, which sets the shared culture and
 * thread language, points the main window's help at a language-specific file and saves the choice
 * to the Devices settings. FirstInit replaces the default SimId with a network adapter address.
 * Net_Config keeps blocked addresses as two arrays, where setting either one rebuilds the other.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Windows;
using System.Xml.Serialization;

namespace IXNEREN.Simuland4.Apps
{
	public class App_Config :
		IXNEREN.Share.I_Language,
		INotifyPropertyChanged
	{
		private Share.E_Language _Language;
		private string _RootDir;
		private SettingsBase _settings;
		private string _SimId;

		[DllImport("Kernel32")]
		private static extern void AllocConsole();

		[DllImport("Kernel32")]
		public static extern void FreeConsole();

		public App_Config()
		{
			// The constructor sets Language through the property, so LanguageUpdate runs during
			// construction and uses Application.Current.MainWindow, which must therefore already
			// exist.
			Language = Share.E_Language.English;
			SimId = "0";
			// Only builds the path; CreateRootDir must be called before files are written under
			// it.
			RootDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Simuland.v4";
			Settings = new SettingsBase();
		}

		public Share.E_Language Language
		{
			get
			{
				return _Language;
			}
			set
			{
				_Language = value;
				this.LanguageUpdate();
				DoPropertyChanged("Language");
			}
		}

		public string RootDir
		{
			get
			{
				return _RootDir;
			}
			set
			{
				_RootDir = value;
				DoPropertyChanged("RootDir");
			}
		}

		public SettingsBase Settings
		{
			get
			{
				return _settings;
			}
			set
			{
				_settings = value;
				DoPropertyChanged("Settings");
			}
		}

		public void CreateRootDir()
		{
			System.IO.Directory.CreateDirectory(RootDir);
		}

		public void LanguageUpdate()
		{
			// Any language without a case keeps English help and leaves the culture unchanged.
			string HelpFile = @"HELP_en";
			switch (Language)
			{
				case Share.E_Language.English:
					Share.C_ShareGlobal.CurrentCultureInfo = new CultureInfo("en");
					HelpFile = @"HELP_en";
					break;
				case Share.E_Language.Czech:
					Share.C_ShareGlobal.CurrentCultureInfo = new CultureInfo("cs");
					HelpFile = @"HELP_cz";
					break;
				case Share.E_Language.Polish:
					Share.C_ShareGlobal.CurrentCultureInfo = new CultureInfo("pl");
					HelpFile = @"HELP_pl";
					break;
				case Share.E_Language.Ukraine:
					Share.C_ShareGlobal.CurrentCultureInfo = new CultureInfo("uk");
					HelpFile = @"HELP_uk";
					break;
				default:
					break;
			}
			// Runs only after CurrentCultureInfo has been assigned, so it sees the new culture.
			Share.C_ShareGlobal.SetThreadLanguage();

			// The relative path is built from the help name, e.g. Czech gives
			// "HelpSrc/HELP_cz.chm".
			Help.SetFilename(
				Application.Current.MainWindow,
				string.Format("HelpSrc/{0}.chm", HelpFile));
			Devices.Properties.Settings.Default.Language = this.Language;
		}

		public string SimId
		{
			get
			{
				return _SimId;
			}
			set
			{
				_SimId = value;
				DoPropertyChanged("SimId");
			}
		}

		/// <summary>
		/// If no network is available, returns at once and SimId keeps its current value ("0" after
		/// construction).
		/// </summary>
		public void CheckId()
		{
			List<PhysicalAddress> L = new List<PhysicalAddress>();

			if (!NetworkInterface.GetIsNetworkAvailable())
				return;

			foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
			{
				if (ni.NetworkInterfaceType == NetworkInterfaceType.Loopback)
					continue;

				PhysicalAddress pa = ni.GetPhysicalAddress();
				byte[] bytes = pa.GetAddressBytes();
				if (bytes.Length != 6)
					continue;

				// Only the first two bytes are checked, so 00:00:5E:11:22:33 is also skipped.
				if (bytes[0] == 0 && bytes[1] == 0)         // Ravna se "nule" (00:00:00:00:00:00)
					continue;

				if (bytes[0] == 255 && bytes[1] == 255)     // Ravna se "nic" (FF:FF:FF:FF:FF:FF)
					continue;

				// Each qualifying adapter overwrites SimId, so the last one found wins;
				// PhysicalAddress.ToString gives hex digits without separators, e.g.
				// "001A2B3C4D5E".
				SimId = pa.ToString();
			}
		}

		public void FirstInit()
		{
			CheckId();
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Does nothing when there are no subscribers.
		/// </summary>
		private void DoPropertyChanged(string pn)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(pn));
			}
		}
	}

	public class Net_Config :
		INotifyPropertyChanged
	{
		private IPAddress[] _BlockedIps = new IPAddress[] { };
		private string[] _BlockedIpStrings = new string[] { };

		/// <summary>
		/// Only the string array is written to XML; when it is read back, its setter rebuilds this
		/// array.
		/// </summary>
		[XmlIgnore]
		public IPAddress[] BlockedIps
		{
			get
			{
				return _BlockedIps;
			}
			set
			{
				_BlockedIps = value;
				DoPropertyChanged("BlockedIps");

				List<string> L = new List<string>();
				// Assigning null throws here, after the BlockedIps notification has already fired.
				foreach (IPAddress sIp in _BlockedIps)
				{
					L.Add(sIp.ToString());
				}
				_BlockedIpStrings = L.ToArray();
				DoPropertyChanged("BlockedIpStrings");
			}
		}

		public string[] BlockedIpStrings
		{
			get
			{
				return _BlockedIpStrings;
			}
			set
			{
				_BlockedIpStrings = value;
				DoPropertyChanged("BlockedIpStrings");

				List<IPAddress> L = new List<IPAddress>();
				foreach (string sIp in _BlockedIpStrings)
				{
					// Empty entries are dropped, so the IP array can be shorter than the string
					// array; IPAddress.Parse throws FormatException on any other text it cannot
					// parse.
					if (sIp.Length <= 0)
						continue;
					L.Add(IPAddress.Parse(sIp));
				}
				_BlockedIps = L.ToArray();
				DoPropertyChanged("BlockedIps");
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		private void DoPropertyChanged(string pn)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(pn));
			}
		}
	}
}

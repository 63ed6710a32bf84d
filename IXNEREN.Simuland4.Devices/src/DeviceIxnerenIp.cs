/*
 * Extends the base device with an IP configuration and one temperature-board configuration chosen
 * by firmware version. It also exposes virtual capability flags that subclasses override to shape
 * what the switch layers add. InitConfig reads AvailableTemperatureSensors, AvailableFans,
 * HasChipTemperature and ChipIndexPerPort, so overriding them changes which temperature config is
 * built.
 */
using IXNEREN.Share;
using IXNEREN.Translates;
using System;
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
	public class DeviceIxnerenIp : DeviceIxneren, IIpConfig
	{
		public DeviceIxnerenIp()
		{
        }
		public DeviceIxnerenIp(int v)
			:base(v)
		{
		}
		public DeviceIxnerenIp(int v, string con)
			:base(v, con)
		{
		}
		public DeviceIxnerenIp(int v, Connection con)
			:base(v, con)
		{
		}

		protected override void InitConfig()
		{
			base.InitConfig();

			CfgCreatorIpIxneren cIp = new CfgCreatorIpIxneren();
			AddFromCreator(cIp);
			// This test runs before the version ladder, so a DeviceLan485Mini at version 39 or
			// later gets the V60 board without chip temperature, even at version 72 or above.
			// Other devices get V72 from version 72, V60 for versions 60-71, and the plain board
			// below 60.
			if (this is DeviceLan485Mini && Version >= 39)
			{
				CfgCreatorTemperatureBoardV60 cTemp = new CfgCreatorTemperatureBoardV60(false, null);
				AddFromCreator(cTemp);

				return;
			}
			
			if (Version >= 72)
			{
				CfgCreatorTemperatureBoardV72 cTemp = new CfgCreatorTemperatureBoardV72(AvailableTemperatureSensors, AvailableFans, ChipIndexPerPort);
				AddFromCreator(cTemp);

				return;
			}
			if (Version >= 60)
			{
				CfgCreatorTemperatureBoardV60 cTemp = new CfgCreatorTemperatureBoardV60(HasChipTemperature, ChipIndexPerPort);
				
				AddFromCreator(cTemp);

				return;
			}
			CfgCreatorTemperatureBoard cTemp1 = new CfgCreatorTemperatureBoard();
			AddFromCreator(cTemp1);


		}

		protected IxnerenRing[] PopulateRings(params string[] orderPorts)
		{
			// Takes names in pairs: ("A","B","C","D") gives ring 1 {A,B} and ring 2 {C,D}. The
			// count must be even, because an odd last name indexes past the array, whose length is
			// rounded down.
			IxnerenRing[] rings = new IxnerenRing[orderPorts.Length / 2];

			for(int i = 0; i < orderPorts.Length; i ++)
			{
				if(i % 2 == 0)
				{
					rings[i / 2] = new IxnerenRing();
					rings[i / 2].RingIndex = (i / 2) + 1;
					rings[i / 2].UsedPorts[0] = orderPorts[i];
				}
				else
				{
					rings[i / 2].UsedPorts[1] = orderPorts[i];
				}
			}

			return rings;
		}

		public virtual int TotalBuses { get { return 0; } }
		protected virtual bool HasDot1x
		{
			get { return false; }
		}

		protected virtual bool HasIfPortAlias
		{
			get
			{
				if (this is DeviceIxnerenSwitchERing)
				{
					// Only the ERing switch gets port aliases, and only for versions 69-149 or 169
					// and up; versions 150-168 return false.
					if ((Version >= 69 && Version < 150) || Version >= 169)
						return true;
				}
				return false;
			}
		}

		

		protected virtual bool HasChipTemperature
		{
			get
			{
				return AvailableTemperatureSensors.HasFlag(TemperatureSensors.Chip);
			}
		}

		public virtual bool Has3ChannelVoltage { get { return false; } }
		protected virtual bool EnabledInitialPriority
		{
			get { return false; }
		}

		public IpIxnerenConfig Ip
		{
			get
			{
				// Single throws unless Configs holds exactly one IpIxnerenConfig.
				return Configs.Where(c => c is IpIxnerenConfig).Single() as IpIxnerenConfig;
			}
		}

		protected virtual TemperatureSensors AvailableTemperatureSensors
		{
			get
			{
				return TemperatureSensors.PCB;
			}
		}
		protected virtual Fans AvailableFans
		{
			get
			{
				return Fans.None;
			}
		}
	}
}

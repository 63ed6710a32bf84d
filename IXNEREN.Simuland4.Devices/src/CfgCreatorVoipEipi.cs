/*
 * Holds two creators for the Eipi voice settings. CfgCreatorEipiCm fills an indexed Cm4Config
 * whose fields map onto two consecutive rows, one for the CM part and one for the RD part, each
 * addressed through PgmEipiCm by row and field number. CfgCreatorVoipEipi appends six fixed
 * configs to the base list. In SetConfigRW it matches each by exact type and binds every property
 * to a PgmEipiVoip that takes a single number. Types it does not match fall through to the base.
 */
using System;
using System.Collections.Generic;
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Simuland4.Devices
{
	internal class CfgCreatorEipiCm : CfgCreatorIndex
	{
		public CfgCreatorEipiCm(int idx) : base(idx)
		{
		}
		protected override IndexConfig NewIndexConfig()
		{
			return new Cm4Config();
		}

		protected override void SetConfigRW(BaseConfig c)
		{
			if (c.GetType().Equals(typeof(Cm4Config)))
			{
				Cm4Config cc = (Cm4Config)c;
				// Each index owns two rows. The CM fields and the SIP, loop and phone fields use
				// row i, and the RD fields use row i + 1. For Idx 3, i is 6, so CM uses row 6 and
				// RD row 7; Idx 4 starts at 8, so rows never overlap.
				int i = 2 * Idx;

				//CM오부분...
				SetCfgRW(() => cc.CmNumber, new PgmEipiCm(i, 1));
				SetCfgRW(() => cc.CmName, new PgmEipiCm(i, 2));
				SetCfgRW(() => cc.CmHost, new PgmEipiCm(i, 17));

				//RD오부분...
				SetCfgRW(() => cc.RdNumber, new PgmEipiCm(i + 1, 1));
				SetCfgRW(() => cc.RdName, new PgmEipiCm(i + 1, 2));
				SetCfgRW(() => cc.RdHost, new PgmEipiCm(i + 1, 17));

				// The SIP credentials sit on the CM row i, not on the RD row.
				SetCfgRW(() => cc.SipUser, new PgmEipiCm(i, 18));
				SetCfgRW(() => cc.SipPassword, new PgmEipiCm(i, 19));

				//통화로...
				SetCfgRW(() => cc.LoopName, new PgmEipiCm(i, 33));
				SetCfgRW(() => cc.LoopNumber, new PgmEipiCm(i, 34));
				SetCfgRW(() => cc.LoopIp, new PgmEipiCm(i, 35));

				//전화번호1 ...
				SetCfgRW(() => cc.Phone1Name, new PgmEipiCm(i, 49));
				SetCfgRW(() => cc.Phone1Number, new PgmEipiCm(i, 50));
				SetCfgRW(() => cc.Phone1Ip, new PgmEipiCm(i, 51));
				SetCfgRW(() => cc.Phone1Direct, new PgmEipiCm(i, 52));

				//전화번호2 ...
				SetCfgRW(() => cc.Phone2Name, new PgmEipiCm(i, 65));
				SetCfgRW(() => cc.Phone2Number, new PgmEipiCm(i, 66));
				SetCfgRW(() => cc.Phone2Ip, new PgmEipiCm(i, 67));
				SetCfgRW(() => cc.Phone2Direct, new PgmEipiCm(i, 68));

			}
			else
			{
				base.SetConfigRW(c);
			}
		}
	}

	public class CfgCreatorVoipEipi : CfgCreator
	{
		/// <summary>
		/// The order of the Add calls sets the order of the returned list, and each of the six
		/// types added here has its own branch in SetConfigRW below.
		/// </summary>
		public override List<BaseConfig> GetConfigs()
		{
			List<BaseConfig> r = base.GetConfigs();
			r.Add(new EipiRadioConfig());
			r.Add(new EipiCommTimeConfig());
			r.Add(new EipiOpModeConfig());
			r.Add(new EipiBackTestConfig());
			r.Add(new EipiVoicePromptConfig());
			r.Add(new EipiPhoneConfig());
			return r;
		}

		protected override void SetConfigRW(BaseConfig c)
		{
			// Each branch tests the exact type, so a subclass of one of these configs matches none
			// of them and reaches the base.
			if (c.GetType().Equals(typeof(EipiRadioConfig)))
			{
				EipiRadioConfig cc = (EipiRadioConfig)c;
				SetCfgRW(() => cc.Enabled, new PgmEipiVoip(1));
				SetCfgRW(() => cc.IpMulticast, new PgmEipiVoip(4));
				SetCfgRW(() => cc.RtpPort1, new PgmEipiVoip(1281));
				SetCfgRW(() => cc.RtpPort2, new PgmEipiVoip(1282));
				SetCfgRW(() => cc.RtpPort3, new PgmEipiVoip(1283));
				SetCfgRW(() => cc.RtpPort4, new PgmEipiVoip(1284));
				SetCfgRW(() => cc.OutputChannel, new PgmEipiVoip(2));
				SetCfgRW(() => cc.Volume, new PgmEipiVoip(3));
			}
			else if (c.GetType().Equals(typeof(EipiCommTimeConfig)))
			{
				EipiCommTimeConfig cc = (EipiCommTimeConfig)c;
				SetCfgRW(() => cc.CallManagerResponse, new PgmEipiVoip(17));
				SetCfgRW(() => cc.RingingMax, new PgmEipiVoip(18));
				SetCfgRW(() => cc.CallConnectionMax, new PgmEipiVoip(19));
				SetCfgRW(() => cc.VoiceTimeout, new PgmEipiVoip(20));
				SetCfgRW(() => cc.Redial, new PgmEipiVoip(21));
				SetCfgRW(() => cc.MaxCmTimeout, new PgmEipiVoip(22));
				SetCfgRW(() => cc.IncommingCallResponse, new PgmEipiVoip(23));
			}
			else if (c.GetType().Equals(typeof(EipiOpModeConfig)))
			{
				EipiOpModeConfig cc = (EipiOpModeConfig)c;
				SetCfgRW(() => cc.CallTerminated, new PgmEipiVoip(33));
				SetCfgRW(() => cc.CallAutoResponse, new PgmEipiVoip(34));
			}
			else if (c.GetType().Equals(typeof(EipiBackTestConfig)))
			{
				EipiBackTestConfig cc = (EipiBackTestConfig)c;
				SetCfgRW(() => cc.Enabled, new PgmEipiVoip(49));
				SetCfgRW(() => cc.StartHour, new PgmEipiVoip(50));
				SetCfgRW(() => cc.OffsetMinute, new PgmEipiVoip(51));
				SetCfgRW(() => cc.MultiPartD, new PgmEipiVoip(52));
			}
			else if (c.GetType().Equals(typeof(EipiVoicePromptConfig)))
			{
				EipiVoicePromptConfig cc = (EipiVoicePromptConfig)c;
				SetCfgRW(() => cc.Enabled, new PgmEipiVoip(65));
				SetCfgRW(() => cc.ConnSetupEnabled, new PgmEipiVoip(66));
				SetCfgRW(() => cc.ConnFailEnabled, new PgmEipiVoip(67));
			}
			else if (c.GetType().Equals(typeof(EipiPhoneConfig)))
			{
				EipiPhoneConfig cc = (EipiPhoneConfig)c;
				SetCfgRW(() => cc.Enabled, new PgmEipiVoip(97));
				SetCfgRW(() => cc.PhoneName, new PgmEipiVoip(100));

				SetCfgRW(() => cc.ActiveManager, new PgmEipiVoip(98));
				SetCfgRW(() => cc.RtpPort, new PgmEipiVoip(99));
				SetCfgRW(() => cc.OutputChannel, new PgmEipiVoip(86));
				SetCfgRW(() => cc.Volume, new PgmEipiVoip(81));
				SetCfgRW(() => cc.Gain, new PgmEipiVoip(82));
			}
			else
			{
				base.SetConfigRW(c);
			}
		}
	}
}

/*
 * Builds the configuration set of a device by replacing the base temperature and IP entries with
 * its own IP, SNTP, bus and VoIP blocks, then adding four numbered CM blocks. AddCm runs after
 * those blocks and wraps Configs in the list returned by Cm.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
    public class DeviceEipi : DeviceIxnerenIp, ICmList
    {
        private CmList _cm;

        public DeviceEipi()
        {

        }

        public DeviceEipi(int v) : base(v)
        {

        }

        public DeviceEipi(int v, string con) : base(v, con)
        {

        }

        public DeviceEipi(int v, Connection con) : base(v, con)
        {

        }

        protected override void InitConfig()
        {
            base.InitConfig();
            // Single throws unless the base added exactly one entry of each type removed here.
            var tb = Configs.OfType<TemperatureBaseStatus>().Single();
            Configs.Remove(tb);
            var ip = Configs.OfType<IpIxnerenConfig>().Single();
            Configs.Remove(ip);
            var eth = new CfgCreatorIpIxnerenEipi();
            AddFromCreator(eth);
            var sntp = new CfgCreatorSntp();
            AddFromCreator(sntp);
            var bus = new CfgCreatorBusEipi();
            AddFromCreator(bus);
            var voip = new CfgCreatorVoipEipi();
            AddFromCreator(voip);

            AddCm();
        }

        protected void AddCm()
        {
            for (int i = 0; i < 4; i++)
            {
                var c = new CfgCreatorEipiCm(i);
                AddFromCreator(c);
            }
            // _cm is built only after all four CM blocks are in Configs; before InitConfig runs,
            // Cm returns null.
            _cm = new CmList(Configs);
        }

        public CmList Cm => _cm;
    }
}

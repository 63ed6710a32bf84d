/*
 * Adds one DynamicMacListStatus to the base creator's configs and binds its Items to a
 * PgmDynamicMacListUni, which receives the LAG names and the port names with a CPU entry in front.
 * The CPU-prefixed array is built from PortNames on first read and reused after that.
 */
using IXNEREN.Translates;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;


namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorDynamicMacUni : CfgCreator
    {
        private string[] _portNames;
        private string[] _lagNames;
        /// <summary>
        /// Cache for PortNamesWithCpu; while it is null, the getter rebuilds it.
        /// </summary>
        public string[] _portNamesWithCpu;

        public string[] PortNames
        {
            get { return _portNames; }
        }
        public string[] LagNames
        {
            get { return _lagNames; }
        }
        public string[] PortNamesWithCpu
        {
            get
            {
                // Built once: ports {"P1","P2"} give {TM_Text.CpuPort, "P1", "P2"}, and that array
                // is returned on every later read.
                if (_portNamesWithCpu == null)
                {
                    List<string> ls = new List<string>();
                    ls.Add(TM_Text.CpuPort);
                    ls.AddRange(PortNames);
                    _portNamesWithCpu = ls.ToArray();
                }
                return _portNamesWithCpu;
            }
        }

        public CfgCreatorDynamicMacUni(string[] pname)
        {
            _portNames = pname;
            // With no LAGs given, an empty array rather than null is passed on to
            // PgmDynamicMacListUni.
            _lagNames = new string[0];
        }
        public CfgCreatorDynamicMacUni(string[] pname, string[] lname)
        {
            _portNames = pname;
            _lagNames = lname;
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> ret = base.GetConfigs();

            ret.Add(new DynamicMacListStatus());

            return ret;
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(DynamicMacListStatus)))
            {
                DynamicMacListStatus status = (DynamicMacListStatus)c;

                status.SetReadCache(false);
                SetCfgRW(() => status.Items, new PgmDynamicMacListUni(PortNamesWithCpu, LagNames));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}

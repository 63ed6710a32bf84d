/*
 * Models a ten-port switch device with eight PoE-M ports and two combo ports on top of
 * Device2G2S14F. InitConfig runs the base step and then copies the base's RSTP port list and bus
 * list into local fields. The same-named properties here expose these fields for IRstpPortList and
 * IBusList. NewPortCfgCreator picks a creator per port index and firmware version, and from
 * version 73 UseUNI switches PortRemap to the base's UNI map. Subclasses override
 * NewPortCfgCreator and fall back to this one for the ports they leave unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DeviceGenerator;
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Device3Gamma 2G2C08F
    /// </summary>
    public class Device2G2C08FPlus : Device2G2S14F, IRstpPortList, IBusList
    {
        /// <summary>
        /// Set in InitConfig to the base's list, which RstpPorts here hides.
        /// </summary>
        TopologyRstpPortListConfig _rstpPorts = null;

        #region Constructor

        public Device2G2C08FPlus() : base() { }
        public Device2G2C08FPlus(int v) : base(v) { }
        public Device2G2C08FPlus(int v, string con) : base(v, con) { }
        public Device2G2C08FPlus(int v, Connection con) : base(v, con) { }

        #endregion
        public override int TotalPorts{ get { return 10; } }

        /// <summary>
        /// Counts ports 0 to 7, the ones built with PoE-M creators.
        /// </summary>
        public override int TotalPoEPorts { get { return 8; } }

        public override int TotalBuses { get { return 2; } }

        protected override int TotalTampers
        {
            get
            {
                return 0;
            }
        }

        public TopologyRstpPortListConfig RstpPorts
        {
            get
            {
                return _rstpPorts;
            }
        }

        /// <summary>
        /// The copies must happen after base.InitConfig; until then both RstpPorts and Buses return
        /// null.
        /// </summary>
        protected override void InitConfig()
        {
            base.InitConfig();
            _rstpPorts = base.RstpPorts;
            _buses = base.Buses;
        }

        protected override void AddExtension()
        {
            base.AddExtension();
        }

        /// <summary>
        /// Always false, whatever the version.
        /// </summary>
        protected override bool EnabledOamEfm
        {
            get
            {
                int v = Version;
                return false;
            }
        }

        protected override bool UseUNI
        {
            get
            {
                // UNI mode from version 73 changes both PortRemap and the creator chosen for the
                // combo ports.
                if (Version >= 73)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Ports 0 to 7 get PoE-M creators of class PoEM_PlusPlus: V057 below 64, V064 from 64 and
        /// V073 from 73. The combo ports 8 and 9 use a plain SFP creator below 64, combo creators
        /// from 64 and 71, and the UNI combo creator from 73. Other indices return null.
        /// </summary>
        protected override CfgCreatorPort NewPortCfgCreator(int idx)
        {
            CfgCreatorPort result = null;
            switch (idx)
            {
                case 0:  //PoE-M
                case 1:  //PoE-M
                case 2:  //PoE-M
                case 3:  //PoE-M
                case 4:  //PoE-M
                case 5:  //PoE-M
                case 6:  //PoE-M
                case 7:  //PoE-M
                    if (Version >= 73)
                        result = new CfgCreatorPort100TxPoeM6097V073(idx, PortRemap, PortPoeMType.PoEM_PlusPlus);
                    else if (Version >= 64)
                        result = new CfgCreatorPort100TxPoeM6097V064(idx, PortRemap, PortPoeMType.PoEM_PlusPlus);
                    else
                        result = new CfgCreatorPort100TxPoeM6097V057(idx, PortRemap, PortPoeMType.PoEM_PlusPlus);
                    break;
                case 8:  //Combo
                case 9:  //Combo
                    if (Version >= 73)
                        result = new CfgCreatorPortCombo6097V071_UNI(idx, PortRemap);
                    else if( Version >= 71)
                        result = new CfgCreatorPortCombo6097V071(idx, PortRemap);
                    else if(Version >= 64)
                        result = new CfgCreatorPortCombo6097V064(idx, PortRemap);
                    else
                        result = new CfgCreatorPortSFP6097v057(idx, PortRemap);
                    break;
                default:
                    break;
            }
            return result;
        }

        protected override string[] PortNames { get { return new string[] { "P1", "P2", "P3", "P4", "P5", "P6", "P7", "P8", "G1","G2" }; } }

        /// <summary>
        /// Outside UNI mode, indices 0 to 7 keep their numbers while G1 (index 8) goes to switch
        /// port 9 and G2 (index 9) to switch port 8.
        /// </summary>
        protected override int[] PortRemap { get { if (UseUNI) return PortRemapUni; return new int[] { 0,1,2,3,4,5,6,7,9,8}; } }

        /// <summary>
        /// 10 lies outside the non-UNI remap values 0 to 9.
        /// </summary>
        protected override int CpuPortIdx { get { return 10; } }

        /// <summary>
        /// Builds one topology entry per port config, indexed by its position in Configs and named
        /// after that config's port.
        /// </summary>
        protected void AddRstpPorts()
        {
            System.Collections.Generic.IEnumerable<PortAtuBaseConfig> portCfg = Configs.OfType<PortAtuBaseConfig>();
            for (int i = 0; i < portCfg.Count(); i++)
            {
                CfgCreatorTopology topo = new CfgCreatorTopology(i, portCfg.ElementAt(i).PortName);
                AddFromCreator(topo);
            }
        }

        #region IBusList
        /// <summary>
        /// Set in InitConfig to the base's list, which Buses here hides.
        /// </summary>
        BusList _buses = null;
        public BusList Buses { get { return _buses; } }
        #endregion
    }
}

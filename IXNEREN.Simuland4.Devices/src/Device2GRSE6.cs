/*
 * Models a two-port device (P4 and P5) with one output, built on Device2G230E. InitConfig runs the
 * parent's setup, drops the inherited bus config when exactly one exists, and adds a bus status
 * creator chosen by Version. Subclasses that call base.InitConfig inherit these steps. The Version
 * 45 DstIpTrapConfig removal applies only to this exact class.
 */
using IXNEREN.Share;
using System;
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Converter GRS-E700 1GE & SFP Ethernet Gigabit
    /// </summary>
    /// <remarks>
    /// GRS-E700 1GE & SFP Ethernet Gigabit converter
    /// </remarks>
    internal class Device2GRSE6 : Device2G230E
    {
        #region Construction
        public Device2GRSE6() : base() { } //Call parent default constructor
        public Device2GRSE6(int v) : base(v) { }
        public Device2GRSE6(int v, string con) : base(v, con) { }
        public Device2GRSE6(int v, Connection con) : base(v, con) { }
        #endregion

        //---

        #region CrekteCfgObj and ActionConfig
        protected override bool NewRemap
        {
            get
            {
                // Only versions 20, 21 and 22 use the old remap; for example, 19 and 23 both
                // return true.
                int v = Version;
                if ((v >= 20) && (v <= 22))
                {
                    return false;
                }
                return true;
            }
        }
        protected override void InitConfig()
        {
            #region Remove Copy of BusBase and related Mib
            base.InitConfig();
            //Mib related
            if (Configs.OfType<BusBaseConfig>().Count<BusBaseConfig>() == 1)
            {
                // Removed only when exactly one exists, so Single cannot throw here, and zero or
                // several entries are left as they are.
                Configs.Remove(Configs.OfType<BusBaseConfig>().Single<BusBaseConfig>());
            }
            #endregion

            #region New: Bus Status
            // Thresholds 50, 41, 22 and 21 select the bus status creator. For example, Version 45
            // gets V41 and 22 gets V22, while 20 and below fall to V20.
            if (Version >= 50)
            {
                CfgCreatorBusRseV50 ccreator = new CfgCreatorBusRseV50();
                AddFromCreator(ccreator);
            }
            else if (Version >= 41)
            {
                CfgCreatorBusRseV41 ccreator = new CfgCreatorBusRseV41();
                AddFromCreator(ccreator);
            }
            else if (Version >= 22)
            {
                CfgCreatorBusRseV22 ccreator = new CfgCreatorBusRseV22();
                AddFromCreator(ccreator);
            }
            else if (Version >= 21)
            {
                CfgCreatorBusRseV21 ccreator = new CfgCreatorBusRseV21();
                AddFromCreator(ccreator);
            }
            else
            {
                CfgCreatorBusRseV20 ccreator = new CfgCreatorBusRseV20();
                AddFromCreator(ccreator);
            }
            #endregion

            #region Remove DstIp
            // Both checks compare exact types. Subclasses such as Device2GRSE4 skip this step, and
            // entries of classes derived from DstIpTrapConfig are kept.
            if (Version == 45 && this.GetType().Equals(typeof(Device2GRSE6)))
            {
                Configs.RemoveAll(x => x.GetType().Equals(typeof(DstIpTrapConfig)));
            }
            #endregion
        }

        #endregion

        #region Ports/Buses
        #region Outputs
        protected override int TotalOutputsDev { get { return 1; } }
        #endregion
        #region Ports
        public override int TotalPorts { get { return 2; } }
        protected override CfgCreatorPort NewPortCfgCreator(int idx)
        {
            CfgCreatorPort ccreator = null;
            // Indexes 0 and 1 get a 1000X creator chosen by Version (57 and up, 50 to 56, older);
            // other indexes return null.
            if ((idx >= 0) && (idx <= 1))
            {
                if(Version >= 57)
                {
                    ccreator = new CfgCreatorPort1000X6097v057(idx, PortRemap, false);
                }
                else if (Version >= 50)
                {
                    ccreator = new CfgCreatorPort1000X6165v050(idx, PortRemap);
                }
                else
                {
                    ccreator = new CfgCreatorPort1000X6165(idx, PortRemap);
                }                
            }
            return ccreator;
        }
        #endregion
        #endregion

        #region Specific
        protected override string[] PortNames
        {
            get { return new string[] { "P4", "P5" }; }
        }
        protected override int[] PortRemap
        {
            // P4 maps to 4 and P5 to 5.
            get { return new int[] { 4, 5 }; }
        }
        #region Http Ring
        /// <summary>
        /// Both port names are offered for rings.
        /// </summary>
        public override IxnerenRing[] PortsForRing { get { return PopulateRings("P4", "P5"); } }
        #endregion
        #endregion
    }
}

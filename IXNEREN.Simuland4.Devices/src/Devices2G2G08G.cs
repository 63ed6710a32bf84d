/*
 * Defines simulated industrial Ethernet switch and media converter models as subclasses of shared
 * device bases. Each model fixes its port count, port names, PoE port count, buses, rings and
 * temperature sensors through overridden properties. Every model overrides NewPortCfgCreator,
 * which turns a port index into a port configuration creator, often picking the creator class by
 * comparing the device Version against thresholds such as 57, 64 and 73, and returning null for
 * indices outside its switch. PoE models implement IPoePowerPerPortConfig and hand themselves to
 * each PoE creator through PortPoePowerLimits, so the creator and the device share one set of
 * minimum, maximum and per-chip power values. Variants with a 1 or 60 suffix inherit everything
 * and change at most one property.
 */
using System;
using IXNEREN.Share;


#region Device v63 (21F)
namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// MEDIA converter to the Industrial Ethernet Switch Device2G2S14F1uS
    /// </summary>
    public class Device2G2S14F1uS : Device2G2S14FuS
    {
        /// <summary>
        /// All four constructor forms forward their arguments unchanged to the base class, and the
        /// same pattern repeats in every class below, so any setup tied to v or con lives in the
        /// base types.
        /// </summary>
        public Device2G2S14F1uS() : base() { }
        public Device2G2S14F1uS(int v) : base(v) { }
        public Device2G2S14F1uS(int v, string con) : base(v, con) { }
        public Device2G2S14F1uS(int v, Connection con) : base(v, con) { }
    }
}

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// MEDIA converter to the Industrial Ethernet Switch Device2G2S14F1uS60
    /// </summary>
    public class Device2G2S14F1uS60 : Device2G2S14F1uS
    {
        public Device2G2S14F1uS60() : base() { }
        public Device2G2S14F1uS60(int v) : base(v) { }
        public Device2G2S14F1uS60(int v, string con) : base(v, con) { }
        public Device2G2S14F1uS60(int v, Connection con) : base(v, con) { }

        /// <summary>
        /// Lowers the per-port maximum from the 95 W of Device2G2S14FuS to 60 W, while the 170 W
        /// chip budget and the 0 W minimum stay inherited. Four ports at 60 W would together ask
        /// for 240 W, which is still more than the 170 W budget.
        /// </summary>
        public override int MaxPoePowerOnPort
        {
            get { return 60; }
        }
    }
}

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Industrial Ethernet Switch 2G2S14FHP.
    /// </summary>
    public class Device2G2S14FHP : Device2G2S14FPlus
    {
        #region Constructors

        public Device2G2S14FHP() : base() { }
        public Device2G2S14FHP(int v) : base(v) { }
        public Device2G2S14FHP(int v, string con) : base(v, con) { }
        public Device2G2S14FHP(int v, Connection con) : base(v, con) { }
        #endregion
        /// <summary>
        /// Only port 0 gets the high-power PoE-M creator, and only from version 60. Older versions
        /// and all other ports use the PoE-Plus behaviour.
        /// </summary>
        protected override CfgCreatorPort NewPortCfgCreator(int idx)
        {
            // There is no default case, so an index outside 0 to 6 matches nothing and the method
            // returns this initial null.
            CfgCreatorPort cfgPort = null;

            switch (idx)
            {
                case 0:
                    // The ladder is checked from newest to oldest, so the first matching threshold
                    // wins. Version 80 takes the V073 creator, Version 66 the V064 one, and
                    // Versions 60 to 63 the V057 one, all with PoEM_High instead of the
                    // PoEM_PlusPlus the parent uses. Below 60 the call goes to Device2G2S14FPlus,
                    // which for Versions 57 to 59 still yields a V057 creator, but with
                    // PoEM_PlusPlus.
                    if (Version >= 73)
                        cfgPort = new CfgCreatorPort100TxPoeM6097V073(idx, PortRemap, PortPoeMType.PoEM_High);
                    else if (Version >= 64)
                        cfgPort = new CfgCreatorPort100TxPoeM6097V064(idx, PortRemap, PortPoeMType.PoEM_High);
                    else if (Version >= 60)
                    {
                        cfgPort = new CfgCreatorPort100TxPoeM6097V057(idx, PortRemap, PortPoeMType.PoEM_High);
                    }
                    else
                        cfgPort = base.NewPortCfgCreator(idx);
                    break;

                // Ports 1 to 6 keep exactly what Device2G2S14FPlus builds, so ports 1 to 3 stay
                // PoEM_PlusPlus and ports 4 to 6 follow the parent's version rules.
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                    cfgPort = base.NewPortCfgCreator(idx);
                    break;
            }

            return cfgPort;
        }
    }
}

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Industrial Ethernet Switch 2G2S14FPlus.
    /// </summary>
    public class Device2G2S14FPlus : Device2G2S14F
    {
        #region Constructors

        public Device2G2S14FPlus() : base() { }
        public Device2G2S14FPlus(int v) : base(v) { }
        public Device2G2S14FPlus(int v, string con) : base(v, con) { }
        public Device2G2S14FPlus(int v, Connection con) : base(v, con) { }

        #endregion
        /// <summary>
        /// Ports 0 to 3 carry PoE, which matches the PoE creators in NewPortCfgCreator.
        /// </summary>
        public override int TotalPoEPorts { get { return 4; } }
        /// <summary>
        /// Splits the seven ports into four PoE copper ports (0 to 3), one port (4) left entirely
        /// to Device2G2S14F, and two SFP ports (5 and 6). Any other index returns null.
        /// </summary>
        protected override CfgCreatorPort NewPortCfgCreator(int idx)
        {
            CfgCreatorPort cfgPort = null;
            switch (idx)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                    // Uses the same newest-first ladder as the derived classes, but the floor is
                    // 57 rather than 60, and versions below 57 get the v055 creator instead of a
                    // base call, so every Version yields a PoE creator here. For example, Version
                    // 56 gives CfgCreatorPort100TxPoeM6097v055 and Version 57 gives the V057
                    // creator.
                    if (Version >= 73)
                        cfgPort = new CfgCreatorPort100TxPoeM6097V073(idx, PortRemap, PortPoeMType.PoEM_PlusPlus);
                    else if (Version >= 64)
                        cfgPort = new CfgCreatorPort100TxPoeM6097V064(idx, PortRemap, PortPoeMType.PoEM_PlusPlus);
                    else if (Version >= 57)
                    {
                        cfgPort = new CfgCreatorPort100TxPoeM6097V057(idx, PortRemap, PortPoeMType.PoEM_PlusPlus);
                    }
                    else
                    {
                        cfgPort = new CfgCreatorPort100TxPoeM6097v055(idx, PortRemap, PortPoeMType.PoEM_PlusPlus);
                    }
                    break;

                // Port 4 does not depend on Version at this level, and whatever Device2G2S14F
                // builds for it is used unchanged.
                case 4:
                    cfgPort = base.NewPortCfgCreator(idx);
                    break;

                case 5:
                case 6:
                    // From version 57 the SFP ports use the inherited creators. Before that they
                    // use the v055 SFP creator.
                    if (Version >= 57)
                        cfgPort = base.NewPortCfgCreator(idx);
                    else
                        cfgPort = new CfgCreatorPortSFP6097v055(idx, PortRemap);
                    break;
            }

            return cfgPort;
        }
    }
}

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// HiPoE variant. Each port's power limits come from this object through
    /// IPoePowerPerPortConfig.
    /// </summary>
    public class Device2G2S14FuS : Device2G2S14FPlus, IXNEREN.Share.IPoePowerPerPortConfig
    {
        #region Constructors
        public Device2G2S14FuS() : base() { }
        public Device2G2S14FuS(int v) : base(v) { }
        public Device2G2S14FuS(int v, string con) : base(v, con) { }
        public Device2G2S14FuS(int v, Connection con) : base(v, con) { }
        #endregion
        /// <summary>
        /// Only MaxPoePowerOnPort is virtual, which is what lets Device2G2S14F1uS60 lower it. The
        /// minimum and the chip budget are fixed for the whole FuS family.
        /// </summary>
        public int MinPoePowerOnPort { get { return 0; } }
        public virtual int MaxPoePowerOnPort { get { return 95; } }
        /// <summary>
        /// Chip budget of 170 W, shared by all four PoE ports, since all of them map to chip 0. Two
        /// ports at the 95 W maximum (190 W) would go over it.
        /// </summary>
        public int TotalPoePowerOnChip { get { return 170; } }

        /// <summary>
        /// Chip index per PoE port, one entry per PoE port.
        /// </summary>
        protected override int[] UsemiChipIndexPerPort => new int[] { 0, 0, 0, 0 };
        /// <summary>
        /// Ports 4 to 6 come from Device2G2S14FPlus and so follow its rules, with the SFP ports 5
        /// and 6 switching to the v055 SFP creator below Version 57.
        /// </summary>
        protected override CfgCreatorPort NewPortCfgCreator(int idx)
        {
            CfgCreatorPort cfgPort = null;
            switch (idx)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                    // There is no version floor here: any Version below 64, including very old
                    // ones, gets the plain CfgCreatorPort100TxPoeuS6097. The following cast with
                    // as expects the V073 and V064 creators to be CfgCreatorPort100TxPoeuS6097 or
                    // derived from it. If one were not, as would yield null and setting
                    // PortPoePowerLimits would throw.
                    if (Version >= 73)
                        cfgPort = new CfgCreatorPort100TxPoeuS6097V073(idx, PortRemap, PortPoeMType.HiPoE_PlusPlus);
                    else if (Version >= 64)
                        cfgPort = new CfgCreatorPort100TxPoeuS6097V064(idx, PortRemap, PortPoeMType.HiPoE_PlusPlus);
                    else
                        cfgPort = new CfgCreatorPort100TxPoeuS6097(idx, PortRemap, PortPoeMType.HiPoE_PlusPlus);

                    (cfgPort as CfgCreatorPort100TxPoeuS6097).PortPoePowerLimits = this;
                    break;

                case 4:
                case 5:
                case 6:
                    cfgPort = base.NewPortCfgCreator(idx);
                    break;
            }
            return cfgPort;
        }
        /// <summary>
        /// Combines the PCB flag and the first PoE chip flag with OR. All four PoE ports share chip
        /// index 0, so only one PoE chip sensor is listed.
        /// </summary>
        protected override TemperatureSensors AvailableTemperatureSensors { get { return TemperatureSensors.PCB | TemperatureSensors.PoE_Chip_1; } }
    }
}
#endregion

#region Device v64 (21.2F)
namespace IXNEREN.Simuland4.Devices
{
    ///<remark> Device implementation, required for DCP</remark>
    class Device2G2S30F : Device2G2S03F
    {
        #region Constructors

        public Device2G2S30F() : base() { }
        public Device2G2S30F(int v) : base(v) { }
        public Device2G2S30F(int v, string con) : base(v, con) { }
        public Device2G2S30F(int v, Connection con) : base(v, con) { }

        #endregion

        /// <summary>
        /// Adds nothing beyond the base call, so this model's configuration setup is the same as
        /// that of Device2G2S03F.
        /// </summary>
        protected override void InitConfig()
        {
            base.InitConfig();
        }

        /// <summary>
        /// Ports 0 to 2 are 6165 gigabit copper ports. From version 57 the PoE flag is false, and
        /// from 58 it is true, even though TotalPoEPorts stays at 0. Ports 3 and 4 come from the
        /// base class.
        /// </summary>
        protected override CfgCreatorPort NewPortCfgCreator(int idx)
        {
            CfgCreatorPort cfgPort = null;
            switch (idx)
            {
                case 0:
                case 1:
                case 2:
                    // Checked newest first. Version 150 or higher takes
                    // CfgCreatorPort1000T6165v050 with no jumbo or statistics arguments, 73 to 149
                    // the v064_UNI creator, 64 to 72 v064, 58 to 63 v058, 57 v057, 55 and 56 v055,
                    // and anything lower the plain creator. Jumbo frames are on in every
                    // named-argument branch except the one for Version 57.
                    if (Version >= 150)
                        cfgPort = new CfgCreatorPort1000T6165v050(idx, this.PortRemap);
                    else if (Version >= 73)
                        cfgPort = new CfgCreatorPort1000T6165v064_UNI(idx, PortRemap, jumboEna: true, extensionStatistics: true);
                    else if (Version >= 64)
                        cfgPort = new CfgCreatorPort1000T6165v064(idx, PortRemap, jumboEna: true, extensionStatistics: true);
                    else if (Version >= 58)
                        cfgPort = new CfgCreatorPort1000T6165v058(idx, PortRemap, jumboEna: true, extensionStatistics: true);
                    else if (Version >= 57)
                        cfgPort = new CfgCreatorPort1000T6165v057(idx, PortRemap, jumboEna: false, extensionStatistics: true);
                    else if (Version >= 55)
                        cfgPort = new CfgCreatorPort1000T6165v055(idx, PortRemap);
                    else
                    {
                        cfgPort = new CfgCreatorPort1000T6165(idx, PortRemap);
                    }
                    break;
                // Ports 3 and 4 return the Device2G2S03F creator directly instead of going through
                // cfgPort, which gives the same result as assigning it and breaking.
                case 3:
                case 4:
                    return base.NewPortCfgCreator(idx);
            }
            return cfgPort;
        }

        /// <summary>
        /// Fixed at 0 for every Version, and the creators chosen for ports 0 to 2 take no PoE type
        /// or power-limit source.
        /// </summary>
        public override int TotalPoEPorts { get {return 0;} }
    }
}

namespace IXNEREN.Simuland4.Devices
{
    ///<remark> Device implementation, required for DCP</remark>
    class Device2G2S30F1 : Device2G2S30F
    {
        #region Constructors

        /// <summary>
        /// Adds nothing to Device2G2S30F, so it behaves the same, including the whole version
        /// ladder. Like its parent, it is declared without an access modifier and is therefore
        /// internal to its assembly.
        /// </summary>
        public Device2G2S30F1() : base() { }
        public Device2G2S30F1(int v) : base(v) { }
        public Device2G2S30F1(int v, string con) : base(v, con) { }
        public Device2G2S30F1(int v, Connection con) : base(v, con) { }

        #endregion

    }
}
#endregion

#region Device v64 (21.2F)
namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Media converter, required for CluE
    /// </summary>
    public class Device2G1C08GC1uS : Device2G1C08GCuS
    {
        #region Constructors
        /// <summary>
        /// Inherits everything from Device2G1C08GCuS, including its nine ports, zero buses and lack
        /// of rings.
        /// </summary>
        public Device2G1C08GC1uS() : base() { }
        public Device2G1C08GC1uS(int v) : base(v) { }
        public Device2G1C08GC1uS(int v, string con) : base(v, con) { }
        public Device2G1C08GC1uS(int v, Connection con) : base(v, con) { }
        #endregion
    }
}

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Media converter, required for CluE
    /// </summary>
    public class Device2G1C08GCuS : Device2G2C08GuS
    {
        #region Constructors
        public Device2G1C08GCuS() : base() { }
        public Device2G1C08GCuS(int v) : base(v) { }
        public Device2G1C08GCuS(int v, string con) : base(v, con) { }
        public Device2G1C08GCuS(int v, Connection con) : base(v, con) { }
        #endregion
        /// <summary>
        /// Nine ports, so index 9, which the base class maps to a combo port, is never requested.
        /// G2 is dropped.
        /// </summary>
        public override int TotalPorts { get { return 9; } }

        /// <summary>
        /// No buses, where Device2G2C08GuS reports 2. TotalPoEPorts, the PoE limits and the
        /// eight-entry chip index table are inherited unchanged, so ports 0 to 7 remain HiPoE
        /// ports.
        /// </summary>
        public override int TotalBuses
        {
            get { return 0; }
        }
        /// <summary>
        /// No device inputs, no buses and no rings on this converter.
        /// </summary>
        protected override int TotalInputsDev => 0;

        /// <summary>
        /// Nine names for nine ports, so the list length matches TotalPorts. Index 8 is G1, the
        /// port that the inherited NewPortCfgCreator builds as a combo port.
        /// </summary>
        protected override string[] PortNames
        {
            get
            {
                return new string[] { "P1", "P2", "P3", "P4", "P5", "P6", "P7", "P8", "G1" };
            }
        }

        /// <summary>
        /// Zero rings, which agrees with the empty name list passed to PopulateRings below.
        /// </summary>
        public override int RingsCount
        {
            get
            {
                return 0;
            }
        }

        public override IXNEREN.Share.IxnerenRing[] PortsForRing
        {
            get
            {
                // An empty name list means no ring ports.
                return PopulateRings(new string[] { });
            }
        }
    }
}

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Industrial Ethernet Switch 2G2C08G1uS (21.2F)
    /// </summary>
    public class Device2G2C08G1uS : Device2G2C08GuS
    {
        public Device2G2C08G1uS() : base() { }
        public Device2G2C08G1uS(int v) : base(v) { }
        public Device2G2C08G1uS(int v, string con) : base(v, con) { }
        public Device2G2C08G1uS(int v, Connection con) : base(v, con) { }

    }
}

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Industrial Ethernet Switch 2G2C08GuS (21.2F)
    /// </summary>
    public class Device2G2C08GuS : DeviceIxnerenSwitchG, IXNEREN.Share.IPoePowerPerPortConfig
    {
        #region Constructors
        public Device2G2C08GuS() : base() { }
        public Device2G2C08GuS(int v) : base(v) { }
        public Device2G2C08GuS(int v, string con) : base(v, con) { }
        public Device2G2C08GuS(int v, Connection con) : base(v, con) { }
        #endregion

        /// <summary>
        /// Ports 0 to 7 are HiPoE copper ports that take their limits from this object. Ports 8 and
        /// 9 are combo uplinks. Any other index returns null.
        /// </summary>
        protected override CfgCreatorPort NewPortCfgCreator(int idx)
        {
            CfgCreatorPort cfgPort = null;

            switch (idx)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                    // Every copper port uses the same V064_UNI creator whatever the Version,
                    // unlike the 14F family, and each one is given this device as its
                    // PortPoePowerLimits.
                    cfgPort = new CfgCreatorPort100TxPoeuS6097V064_UNI(idx, PortRemap, PortPoeMType.HiPoE_PlusPlus);
                    (cfgPort as CfgCreatorPort100TxPoeuS6097V064_UNI).PortPoePowerLimits = this;
                    break;


                // Both uplinks use the same combo creator. Their names G1 and G2 in PortNames are
                // also the two ring ports.
                case 8:
                case 9:
                    cfgPort = new CfgCreatorPortCombo6097V064_UNI(idx, PortRemap);
                    break;
            }

            return cfgPort;
        }



        /// <summary>
        /// All three limits are virtual, but Device2G1C08GCuS and Device2G2C08G1uS keep them as
        /// they are.
        /// </summary>
        public virtual int MinPoePowerOnPort { get { return 0; } }
        public virtual int MaxPoePowerOnPort { get { return 95; } }
        /// <summary>
        /// One figure is returned for both chip indices, so each group of four ports shares 170 W.
        /// Two ports in a group at 95 W already ask for 190 W.
        /// </summary>
        public virtual int TotalPoePowerOnChip { get { return 170; } }

        /// <summary>
        /// Ports 0 to 3 draw from PoE chip 1 and ports 4 to 7 from chip 0, which matches the two
        /// PoE chip temperature sensors.
        /// </summary>
        protected override int[] UsemiChipIndexPerPort { get { return new int[] { 1, 1, 1, 1, 0, 0, 0, 0 }; } }

        /// <summary>
        /// Ten ports: eight copper (0 to 7) and two combo (8 and 9), which matches the ten names
        /// and the cases in NewPortCfgCreator.
        /// </summary>
        public override int TotalPorts { get { return 10; } }
        public override int TotalPoEPorts { get { return 8; } }
        public override int TotalBuses { get { return 2; } }

        protected override string[] PortNames
        {
            get
            {
                return new string[] { "P1", "P2", "P3", "P4", "P5", "P6", "P7", "P8", "G1", "G2" };
            }
        }

        /// <summary>
        /// One ring, built from the two uplink names G1 and G2.
        /// </summary>
        public override int RingsCount
        {
            get
            {
                return 1;
            }
        }

        public override IXNEREN.Share.IxnerenRing[] PortsForRing
        {
            get
            {
                return PopulateRings(new string[] { "G1", "G2" });
            }
        }
        /// <summary>
        /// Lists two PoE chip sensors plus the PCB sensor, one sensor for each chip index used in
        /// UsemiChipIndexPerPort.
        /// </summary>
        protected override TemperatureSensors AvailableTemperatureSensors { get { return TemperatureSensors.PCB | TemperatureSensors.PoE_Chip_1 | TemperatureSensors.PoE_Chip_2; } }
    }
}
#endregion

#region Device v64 (21.2F)
namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Fiber model with no PoE power properties. Ports 0 to 7 are 100Fx SFP ports and ports 8 and 9
    /// are combo ports, all built with V064_UNI creators for every Version.
    /// </summary>
    public class Device2G2C8S00G : DeviceIxnerenSwitchG
    {
        public Device2G2C8S00G() : base() { }
        public Device2G2C8S00G(int v) : base(v) { }
        public Device2G2C8S00G(int v, string con) : base(v, con) { }
        public Device2G2C8S00G(int v, Connection con) : base(v, con) { }
        /// <summary>
        /// Any index outside 0 to 9 matches no case and returns null.
        /// </summary>
        protected override CfgCreatorPort NewPortCfgCreator(int idx)
        {
            CfgCreatorPort cfgPort = null;

            switch (idx)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                    cfgPort = new CfgCreatorPortSFP100Fx6097v064_UNI(idx, PortRemap);
                    break;


                case 8:
                case 9:
                    cfgPort = new CfgCreatorPortCombo6097V064_UNI(idx, PortRemap);
                    break;
            }

            return cfgPort;
        }
        public override int TotalPorts { get { return 10; } }

        public override int TotalBuses
        {
            get { return 2; }
        }

        /// <summary>
        /// Five rings, where every other switch in this file reports one or zero.
        /// </summary>
        public override int RingsCount
        {
            get
            {
                return 5;
            }
        }
        protected override string[] PortNames { get { return new string[] { "P1", "P2", "P3", "P4", "P5", "P6", "P7", "P8", "G1", "G2" }; } }

        public override IXNEREN.Share.IxnerenRing[] PortsForRing
        {
            get
            {
                // Every port is listed as a ring candidate, with up to 5 rings.
                return PopulateRings(new string[] { "P1", "P2", "P3", "P4", "P5", "P6", "P7", "P8", "G1", "G2" });
            }
        }
    }

}

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Creates the MEDIA converter Device2G2C8S00G1
    /// </summary>
    public class Device2G2C8S00G1 : Device2G2C8S00G
    {
        #region Constructors
        /// <summary>
        /// Identical to Device2G2C8S00G in ports, rings and buses.
        /// </summary>
        public Device2G2C8S00G1() : base() { }
        public Device2G2C8S00G1(int v) : base(v) { }
        public Device2G2C8S00G1(int v, string con) : base(v, con) { }
        public Device2G2C8S00G1(int v, Connection con) : base(v, con) { }
        #endregion
    }
}

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Industrial Ethernet Switch Device2G2S02GuS
    /// </summary>
    class Device2G2S02GuS : DeviceIxnerenSwitchG, IXNEREN.Share.IPoePowerPerPortConfig
    {
        public Device2G2S02GuS() : base() { }
        public Device2G2S02GuS(int v) : base(v) { }
        public Device2G2S02GuS(int v, string con) : base(v, con) { }
        public Device2G2S02GuS(int v, Connection con) : base(v, con) { }
        /// <summary>
        /// Ports 0 and 1 are HiPoE copper ports on the 6165 family, and ports 2 and 3 are SFP
        /// ports. No Version check is made, and other indices return null.
        /// </summary>
        protected override CfgCreatorPort NewPortCfgCreator(int idx)
        {
            CfgCreatorPort cfgPort = null;

            switch (idx)
            {
                case 0:
                case 1:
                    cfgPort = new CfgCreatorPort100TxPoeuS6165V064_UNI(idx, PortRemap, PortPoeMType.HiPoE_PlusPlus);
                    (cfgPort as CfgCreatorPort100TxPoeuS6165V064_UNI).PortPoePowerLimits = this;
                    break;
                case 2:
                case 3:
                    cfgPort = new CfgCreatorPortSFP6165v064_UNI(idx, PortRemap);
                    break;
            }

            return cfgPort;
        }

        public virtual int MinPoePowerOnPort { get { return 0; } }
        public virtual int MaxPoePowerOnPort { get { return 95; } }
        /// <summary>
        /// 120 W for the chip shared by both PoE ports. Two ports at the 95 W maximum would ask for
        /// 190 W, so together they are capped by the budget, not by the per-port limit.
        /// </summary>
        public virtual int TotalPoePowerOnChip { get { return 120; } }

        /// <summary>
        /// Two entries, one per PoE port, both on chip 0. The length matches TotalPoEPorts.
        /// </summary>
        protected override int[] UsemiChipIndexPerPort { get { return new int[] { 0, 0 }; } }

        /// <summary>
        /// Four ports named P1, P2, G1 and G2, so the SFP ports at indices 2 and 3 are the ring
        /// ports.
        /// </summary>
        public override int TotalPorts { get { return 4; } }
        public override int TotalPoEPorts { get { return 2; } }
        public override int TotalBuses { get { return 2; } }

        protected override string[] PortNames
        {
            get
            {
                return new string[] { "P1", "P2", "G1", "G2" };
            }
        }
        public override int RingsCount
        {
            get
            {
                return 1;
            }
        }
        public override IXNEREN.Share.IxnerenRing[] PortsForRing
        {
            get
            {
                return PopulateRings(new string[] { "G1", "G2" });
            }
        }
        protected override TemperatureSensors AvailableTemperatureSensors { get { return TemperatureSensors.PCB | TemperatureSensors.PoE_Chip_1; } }
    }
}

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Industrial Ethernet switch, required for AbnahmetestAH
    /// </summary>
    class Device2G2S03GC : Device2G2S03GuS
    {
        #region Constructors

        public Device2G2S03GC() : base() { }
        public Device2G2S03GC(int v) : base(v) { }
        public Device2G2S03GC(int v, string con) : base(v, con) { }
        public Device2G2S03GC(int v, Connection con) : base(v, con) { }
        #endregion
        /// <summary>
        /// Ports 0 to 2 become plain 100Tx copper ports with no PoE type or power-limit source.
        /// Ports 3 and 4 still come from Device2G2S03GuS as 6165 SFP ports.
        /// </summary>
        protected override CfgCreatorPort NewPortCfgCreator(int idx)
        {
            CfgCreatorPort cfgPort = null;

            switch (idx)
            {
                case 0:
                case 1:
                case 2:
                    cfgPort = new CfgCreatorPort100Tx6165v064_UNI(idx, PortRemap);
                    break;
                case 3:
                case 4:
                    cfgPort = base.NewPortCfgCreator(idx);
                    break;
            }
            return cfgPort;
        }
        /// <summary>
        /// Replaces the three PoE copper ports of the base class with plain copper ports, and also
        /// drops PoE, buses and inputs.
        /// </summary>
        public override int TotalPoEPorts { get { return 0; } }
        /// <summary>
        /// Buses and device inputs are dropped. TotalPorts of 5, the port names, the single ring on
        /// G1 and G2, and the PoE power properties, including the 30 W maximum, are still
        /// inherited.
        /// </summary>
        public override int TotalBuses { get { return 0; } }
        protected override int TotalInputsDev => 0;
        /// <summary>
        /// Only the PCB sensor; the PoE chip sensor of the parent is removed.
        /// </summary>
        protected override TemperatureSensors AvailableTemperatureSensors { get { return TemperatureSensors.PCB; } }
    }
}

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Industrial Ethernet Switch Device2G2S03GuS
    /// </summary>
    class Device2G2S03GuS : DeviceIxnerenSwitchG, IXNEREN.Share.IPoePowerPerPortConfig
    {
        #region Constructors
        public Device2G2S03GuS() : base() { }
        public Device2G2S03GuS(int v) : base(v) { }
        public Device2G2S03GuS(int v, string con) : base(v, con) { }
        public Device2G2S03GuS(int v, Connection con) : base(v, con) { }
        #endregion
        /// <summary>
        /// Three HiPoE copper ports on the 6165 family and two SFP uplinks. Every Version gets the
        /// same creators, and other indices return null.
        /// </summary>
        protected override CfgCreatorPort NewPortCfgCreator(int idx)
        {
            CfgCreatorPort cfgPort = null;

            switch (idx)
            {
                case 0:
                case 1:
                case 2:
                    cfgPort = new CfgCreatorPort100TxPoeuS6165V064_UNI(idx, PortRemap, PortPoeMType.HiPoE_PlusPlus);
                    (cfgPort as CfgCreatorPort100TxPoeuS6165V064_UNI).PortPoePowerLimits = this;
                    break;
                case 3:
                case 4:
                    cfgPort = new CfgCreatorPortSFP6165v064_UNI(idx, PortRemap);
                    break;
            }

            return cfgPort;
        }

        public virtual int MinPoePowerOnPort { get { return 0; } }

        /// <remark> Required for AbnahmetestAH</remark>
        public virtual int MaxPoePowerOnPort { get { return 30; } }

        /// <summary>
        /// The 90 W chip budget equals three ports at 30 W each, so all PoE ports can run at their
        /// maximum together.
        /// </summary>
        public virtual int TotalPoePowerOnChip { get { return 90; } }

        /// <summary>
        /// Three entries, all on chip 0, one for each PoE port counted by TotalPoEPorts.
        /// </summary>
        protected override int[] UsemiChipIndexPerPort { get { return new int[] { 0, 0, 0 }; } }

        public override int TotalPorts { get { return 5; } }
        public override int TotalPoEPorts { get { return 3; } }
        public override int TotalBuses { get { return 2; } }

        protected override string[] PortNames
        {
            get
            {
                return new string[] { "P1", "P2", "P3", "G1", "G2" };
            }
        }

        public override int RingsCount
        {
            get
            {
                return 1;
            }
        }

        public override IXNEREN.Share.IxnerenRing[] PortsForRing
        {
            get
            {
                return PopulateRings(new string[] { "G1", "G2" });
            }
        }

        protected override TemperatureSensors AvailableTemperatureSensors { get { return TemperatureSensors.PCB | TemperatureSensors.PoE_Chip_1; } }
    }
}

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Inherits all behaviour of Device2G2S14GuS, including its 95 W maximum, 170 W budget and
    /// single ring on G1 and G2.
    /// </summary>
    public class Device2G2S14G1uS : Device2G2S14GuS
    {
        public Device2G2S14G1uS() : base() { }
        public Device2G2S14G1uS(int v) : base(v) { }
        public Device2G2S14G1uS(int v, string con) : base(v, con) { }
        public Device2G2S14G1uS(int v, Connection con) : base(v, con) { }

        /// <summary>
        /// Only the names differ from the base class. Index 4 is shown as G3 instead of P5, and the
        /// port creators stay the same.
        /// </summary>
        protected override string[] PortNames { get { return new string[] { "P1", "P2", "P3", "P4", "G3", "G1", "G2" }; } }
    }
}

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Has four HiPoE copper ports on the 6097 family with the same 95 W maximum and 170 W chip
    /// budget as Device2G2S14FuS. It derives directly from DeviceIxnerenSwitchG and builds every
    /// port with a V064_UNI creator whatever the Version.
    /// </summary>
    public class Device2G2S14GuS : DeviceIxnerenSwitchG, IXNEREN.Share.IPoePowerPerPortConfig
    {
        public Device2G2S14GuS() : base() { }
        public Device2G2S14GuS(int v) : base(v) { }
        public Device2G2S14GuS(int v, string con) : base(v, con) { }
        public Device2G2S14GuS(int v, Connection con) : base(v, con) { }

        protected override CfgCreatorPort NewPortCfgCreator(int idx)
        {
            CfgCreatorPort cfgPort = null;

            switch (idx)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                    cfgPort = new CfgCreatorPort100TxPoeuS6097V064_UNI(idx, PortRemap, PortPoeMType.HiPoE_PlusPlus);
                    (cfgPort as CfgCreatorPort100TxPoeuS6097V064_UNI).PortPoePowerLimits = this;
                    break;
                case 4:
                    // Port 4 is a gigabit copper port with no PoE type or power-limit source,
                    // which is why UsemiChipIndexPerPort has only four entries.
                    cfgPort = new CfgCreatorPort1000T6097v064_UNI(idx, PortRemap, true);
                    break;

                case 5:
                case 6:
                    // Ports 5 and 6 are the SFP uplinks named G1 and G2, which are also the ring
                    // ports.
                    cfgPort = new CfgCreatorPortSFP6097v064_UNI(idx, PortRemap);
                    break;
            }

            return cfgPort;
        }



        /// <summary>
        /// Only MaxPoePowerOnPort is virtual here, and Device2G2S14G1uS changes none of the three
        /// power values.
        /// </summary>
        public int MinPoePowerOnPort { get { return 0; } }
        public virtual int MaxPoePowerOnPort { get { return 95; } }
        /// <summary>
        /// 170 W shared by four ports at up to 95 W each, so not all of them can run at their
        /// maximum at once.
        /// </summary>
        public int TotalPoePowerOnChip { get { return 170; } }

        protected override int[] UsemiChipIndexPerPort { get { return new int[] { 0, 0, 0, 0 }; } }

        public override int TotalPorts { get { return 7; } }
        public override int TotalPoEPorts { get { return 4; } }
        public override int TotalBuses { get { return 2; } }

        protected override string[] PortNames
        {
            get
            {
                return new string[] { "P1", "P2", "P3", "P4", "P5", "G1", "G2" };
            }
        }


        public override int RingsCount
        {
            get
            {
                return 1;
            }
        }
        public override IXNEREN.Share.IxnerenRing[] PortsForRing
        {
            get
            {
                return PopulateRings(new string[] { "G1", "G2" });
            }
        }

        protected override TemperatureSensors AvailableTemperatureSensors { get { return TemperatureSensors.PCB | TemperatureSensors.PoE_Chip_1; } }
    }
}
#endregion

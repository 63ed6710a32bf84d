/*
 * Same reduction as the other single-port variant of this parent: one port P5 at remap position 5,
 * mirroring disabled, and the ring configuration removed after the parent's InitConfig. The ring
 * trap table is also removed from Version 40. Both removals use Single, which throws when the
 * parent did not create exactly one such entry.
 */
using IXNEREN.Share;
using System;
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Converter GRS-E700 1PPoE
    /// </summary>
    /// <remarks>
    /// GRS-E700 1PPoE
    /// </remarks>
    class Device2GRSE5 : Device2GRSE6
    {
        #region Construction
        public Device2GRSE5() : base() { } //Call parent default constructor
        public Device2GRSE5(int v) : base(v) { }
        public Device2GRSE5(int v, string con) : base(v, con) { }
        public Device2GRSE5(int v, Connection con) : base(v, con) { }
        #endregion

        //---

        #region CrekteCfgObj and ActionConfig
        protected override bool EnabledMirror { get { return false; } }
        protected override void InitConfig()              
        {
            //Remove Copy of Ring from base
            base.InitConfig();           
            Configs.Remove(Configs.OfType<RingBaseConfig>().Single<RingBaseConfig>());

            // Versions below 40 keep the ring trap table.
            if (Version >= 40)
            { //Remove Trap Table
                Configs.Remove(Configs.OfType<RingTrapTableConfig>().Single<RingTrapTableConfig>());
            }
        }
        #endregion

        #region Ports/Buses
        #region Ports
        public override int TotalPorts { get { return 1; } }
        #endregion
        #endregion

        #region Specific
        protected override string[] PortNames
        {
            get { return new string[] { "P5" }; }
        }
        protected override int[] PortRemap
        {
            // Of the parent's positions 4 and 5, only 5 is kept.
            get { return new int[] { 5 }; }
        }
        #region Http Ring
        /// <summary>
        /// PopulateRings is called with no port names.
        /// </summary>
        public override IxnerenRing[] PortsForRing { get { return PopulateRings(); } }
        #endregion
        #endregion
    }
}

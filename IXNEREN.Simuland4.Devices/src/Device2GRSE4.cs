/*
 * Trims its parent to the single port P5 at remap position 5 and turns mirroring off. InitConfig
 * runs the parent's setup, then removes the ring configuration and, from Version 40, the ring trap
 * table. Single throws unless exactly one matching entry exists, so the parent must have created
 * each of them.
 */
using IXNEREN.Share;
using System;
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Converter GRS-E700 2P
    /// </summary>
    /// <remarks>
    /// GRS-E700 2P
    /// </remarks>
    class Device2GRSE4 : Device2GRSE6
    {
        #region Construction
        public Device2GRSE4() : base() { } //Call parent default constructor
        public Device2GRSE4(int v) : base(v){ }
        public Device2GRSE4(int v, string con) : base(v, con) { }
        public Device2GRSE4(int v, Connection con) : base(v, con) { }
        #endregion

        //---

        #region CrekteCfgObj and ActionConfig
        protected override bool EnabledMirror { get { return false; } }
        protected override void InitConfig()
        {
            //Remove Copy of Ring from base
            base.InitConfig();
            Configs.Remove(Configs.OfType<RingBaseConfig>().Single<RingBaseConfig>());

            // Below Version 40 the ring trap table is left in place.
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
            // Keeps only the second of the parent's two positions (4 and 5).
            get { return new int[] { 5 }; }
        }
        #region Http Ring
        /// <summary>
        /// PopulateRings is called without port names.
        /// </summary>
        public override IxnerenRing[] PortsForRing { get { return PopulateRings(); } }
        #endregion
        #endregion
    }
}

/*
 * Declares switch models that choose a port configuration creator for each port of a five-port
 * identity map. Device200M104E4 gives ports 0–3 one family of 6097 creators and port 4 another.
 * Each family has a v050 variant that is chosen when Version is 50 or more. The Plus model changes
 * only the creators for ports 0–3, and the E5 models add constructors but no behavior of their
 * own.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class Device200M104E4 : Device2G104E4
    {
        public Device200M104E4() { }
        public Device200M104E4(int v) : base(v) { }
        public Device200M104E4(int v, string con) : base(v, con) { }
        public Device200M104E4(int v, Connection con) : base(v, con) { }

        /// <summary>
        /// Identity map over five ports. The expression body builds a new array on every read, so
        /// each creator gets its own array.
        /// </summary>
        protected override int[] PortRemap => new int[] { 0, 1, 2, 3, 4 };
        /// <summary>
        /// Any idx outside 0–4 returns null. Example: with Version 49 and idx 4 the result is
        /// CfgCreatorPort100Fx6097; at Version 50 or above it is CfgCreatorPort100Fx6097v050.
        /// </summary>
        protected override CfgCreatorPort NewPortCfgCreator(int idx)
        {
            CfgCreatorPort cfg = null;
            switch (idx)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                    {
                        if (Version >= 50)
                            cfg = new CfgCreatorPort100Tx6097v050(idx, PortRemap);
                        else
                            cfg = new CfgCreatorPort100Tx6097(idx, PortRemap);
                        break;
                    }
                case 4:
                    {
                        if (Version >= 50)
                            cfg = new CfgCreatorPort100Fx6097v050(idx, PortRemap);
                        else
                            cfg = new CfgCreatorPort100Fx6097(idx, PortRemap);
                        break;
                    }
            }
            return cfg;
        }
    }

    public class Device200M104E4Plus : Device200M104E4
    {
        public Device200M104E4Plus() : base() { }
        public Device200M104E4Plus(int v) : base(v) { }
        public Device200M104E4Plus(int v, string con) : base(v, con) { }
        public Device200M104E4Plus(int v, Connection con) : base(v, con) { }

        /// <summary>
        /// Differs from the parent only for ports 0–3, which get PoePlus creators (v050 from
        /// Version 50, otherwise v024). Port 4 and out-of-range indices behave as in
        /// Device200M104E4.
        /// </summary>
        protected override CfgCreatorPort NewPortCfgCreator(int idx)
        {
            CfgCreatorPort cfg = null;
            switch (idx)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                    {
                        if (Version >= 50)
                            cfg = new CfgCreatorPort100TxPoePlus6097v050(idx, PortRemap);
                        else
                            cfg = new CfgCreatorPort100TxPoePlus6097v024(idx, PortRemap);
                        break;
                    }
                case 4:
                    {
                        if (Version >= 50)
                            cfg = new CfgCreatorPort100Fx6097v050(idx, PortRemap);
                        else
                            cfg = new CfgCreatorPort100Fx6097(idx, PortRemap);
                        break;
                    }
            }
            return cfg;
        }
    }

    /// <summary>
    /// Inherits the port map and creators of Device200M104E4 unchanged.
    /// </summary>
    public class Device200M104E5 : Device200M104E4
    {
        public Device200M104E5() { }
        public Device200M104E5(int v) : base(v) { }
        public Device200M104E5(int v, string con) : base(v, con) { }
        public Device200M104E5(int v, Connection con) : base(v, con) { }
    }

    /// <summary>
    /// Inherits the PoePlus port creators of Device200M104E4Plus unchanged.
    /// </summary>
    public class Device200M104E5Plus : Device200M104E4Plus
    {
        public Device200M104E5Plus() : base() { }
        public Device200M104E5Plus(int v) : base(v) { }
        public Device200M104E5Plus(int v, string con) : base(v, con) { }
        public Device200M104E5Plus(int v, Connection con) : base(v, con) { }
    }
}

/*
 * A device variant that takes all its ports, buses and configuration from Device2G6S116E, because
 * its InitConfig override only calls the base.
 */
using IXNEREN.Share;


#region Device v73/v74 (22F/23)

namespace IXNEREN.Simuland4.Devices
{
    public class Device2G6S116F : Device2G6S116E
    {

        #region Constructors

        public Device2G6S116F() : base() { }
        public Device2G6S116F(int v) : base(v) { }
        public Device2G6S116F(int v, string con) : base(v, con) { }
        public Device2G6S116F(int v, Connection con) : base(v, con) { }

        #endregion

        protected override void InitConfig()
        {
            // Everything is built by the base; nothing is added or replaced here.
            base.InitConfig();
        }
    }
}

#endregion

/*
 * Server row with hostname, port and login. The hostname is limited to 31 characters, and the
 * username and password to 15 each.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    public class DataLoggerServerTableConfig : DataLoggerTableBaseConfig
    {
        [TextValueControlMaxLength(31)]
        public String Hostname
        {
            get { return (String)ReadProperty(() => Hostname); }
            set { WriteProperty(() => Hostname, value); }
        }

        /// <summary>
        /// Unlike CameraBasicTableV4Config.Port, this port declares no range attributes, so no
        /// 1..65535 bounds are attached here.
        /// </summary>
        public int Port
        {
            get { return (int)ReadProperty(() => Port); }
            set { WriteProperty(() => Port, value); }
        }

        [TextValueControlMaxLength(15)]
        public String Username
        {
            get { return (String)ReadProperty(() => Username); }
            set { WriteProperty(() => Username, value); }
        }

        [TextValueControlMaxLength(15)]
        public String Password
        {
            get { return (String)ReadProperty(() => Password); }
            set { WriteProperty(() => Password, value); }
        }
    }
}

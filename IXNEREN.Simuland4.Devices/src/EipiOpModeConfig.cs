/*
 * Holds two independent call handling flags for an Eipi device, each a bool read and written
 * through ReadProperty and WriteProperty under a key from the property named in its lambda.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Call handling mode flags.
    /// </summary>
    public class EipiOpModeConfig : EipiBaseConfig
    {

        public bool CallTerminated
        {
            get { return (bool)ReadProperty(() => this.CallTerminated); }
            set { WriteProperty(() => this.CallTerminated, value); }
        }

        public bool CallAutoResponse
        {
            get { return (bool)ReadProperty(() => this.CallAutoResponse); }
            set { WriteProperty(() => this.CallAutoResponse, value); }
        }

    }
}

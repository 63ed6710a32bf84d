/*
 * Overrides IpManagement only to add ValueDoNotDisplay, keeping the same ReadProperty and
 * WriteProperty storage path.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class IpIxnerenConfigV50 : IpIxnerenConfig
    {
        [ValueDoNotDisplay()]
        public override bool IpManagement
        {
            get => (bool)ReadProperty(() => IpManagement);
            set => WriteProperty(() => IpManagement, value);
        }
    }
}

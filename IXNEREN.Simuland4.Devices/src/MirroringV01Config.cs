/*
 * Holds an ingress and an egress port for mirroring, each stored through ReadProperty and
 * WriteProperty.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class MirroringV01Config : MirroringBaseConfig
    {
        /// <summary>
        /// 0 to 15 allows sixteen port numbers, and PortControl ties each value to a port selector.
        /// </summary>
        [ValueMinValue(0)]
        [ValueMaxValue(15)]
        [PortControl()]
        public int IngressPort
        {
            get => (int)ReadProperty(() => IngressPort);
            set => WriteProperty(() => IngressPort, value);
        }

        [ValueMinValue(0)]
        [ValueMaxValue(15)]
        [PortControl()]
        public int EgressPort
        {
            get => (int)ReadProperty(() => EgressPort);
            set => WriteProperty(() => EgressPort, value);
        }
    }
}

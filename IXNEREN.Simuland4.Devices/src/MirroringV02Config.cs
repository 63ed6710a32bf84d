/*
 * Extends the V01 mirroring ports with CPU ingress and egress flags, all stored through
 * ReadProperty and WriteProperty. Three hidden auto-properties hold port names, a port remap array
 * and an empty value, kept in plain fields rather than through the property store.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class MirroringV02Config : MirroringBaseConfig
    {
        /// <summary>
        /// Sets the auto-properties to empty arrays and zero, so that readers get zero-length
        /// arrays instead of null before any assignment.
        /// </summary>
        public MirroringV02Config()
        {
            PortNames = new string[0];
            PortRemap = new int[0];
            PortValueControlEmptyValue = 0;
        }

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

        public bool CpuIngress
        {
            get => (bool)ReadProperty(() => CpuIngress);
            set => WriteProperty(() => CpuIngress, value);
        }

        public bool CpuEgress
        {
            get => (bool)ReadProperty(() => CpuEgress);
            set => WriteProperty(() => CpuEgress, value);
        }

        /// <summary>
        /// PortNames, PortRemap and PortValueControlEmptyValue are ordinary auto-properties, so
        /// writing them does not pass through WriteProperty.
        /// </summary>
        [ValueDoNotDisplay]
        public string[] PortNames { get; set; }

        [ValueDoNotDisplay]
        public int[] PortRemap { get; set; }

        [ValueDoNotDisplay]
        public int PortValueControlEmptyValue { get; set; }
    }
}

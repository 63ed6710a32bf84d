/*
 * Four priority flags for 8995 ports, each stored through the inherited ReadProperty/WriteProperty
 * keyed by the property in the lambda. Reads unbox to bool, so a stored non-bool throws
 * InvalidCastException.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PortPriority8995Config : PortPriorityBaseConfig
    {
        public bool Rx8021p
        {
            get => (bool)ReadProperty(() => Rx8021p);
            set => WriteProperty(() => Rx8021p, value);
        }

        public bool RxDiffserv
        {
            get => (bool)ReadProperty(() => RxDiffserv);
            set => WriteProperty(() => RxDiffserv, value);
        }

        public bool RxHighPriority
        {
            get => (bool)ReadProperty(() => RxHighPriority);
            set => WriteProperty(() => RxHighPriority, value);
        }

        public bool TxPriorityEnable
        {
            get => (bool)ReadProperty(() => TxPriorityEnable);
            set => WriteProperty(() => TxPriorityEnable, value);
        }
    }
}

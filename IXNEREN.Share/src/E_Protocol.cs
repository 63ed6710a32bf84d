/*
 * Protocol choices with fixed numbers, from NULL at 0 up to Btl at 5.
 */
namespace IXNEREN.Share{
    public enum E_Protocol {
        NULL = 0,
        Auto = 1,
        Pgm = 2,
        Snmp2 = 3,
        Snmp3 = 4,
        Btl = 5
    }
}

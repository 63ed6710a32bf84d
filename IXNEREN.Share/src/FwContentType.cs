/*
 * Kinds of firmware content, with None as the zero default.
 */
namespace IXNEREN.Share{
    public enum FwContentType {
        None = 0,
        Avr,
        AvrFpga,
        S19,
        Cipher,
        Tar,
    }
}

/*
 * Kinds of command-line argument: none, a bare flag, or an option carrying values.
 */
namespace IXNEREN.Share{
    public enum ArgType {
        None = 0,
        Flag,
        OptionWithValues
    }
}

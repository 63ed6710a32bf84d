/*
 * Languages numbered in declared order, starting with English at zero.
 */
namespace IXNEREN.Share{
    public enum E_Language {
        English = 0,
        Czech,
        Polish,
        Ukraine
    }
}

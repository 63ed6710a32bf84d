/*
 * Gives an object a language selection that can be read and set.
 */
namespace IXNEREN.Share
{
    public interface I_Language
    {
        E_Language Language { get; set; }
    }
}

// Stand-in for the outside SimulandFileConverter library, which cannot be had. The archive salt
// belongs to that library; the stand-in verifies no archive, so it carries none.
namespace SimulandFileConverter
{
    public static class HashComputer
    {
        public const string ITALY_SALT = "";
    }
}

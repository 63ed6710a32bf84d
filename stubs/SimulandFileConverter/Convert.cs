// Stand-in for the outside SimulandFileConverter library, which cannot be had. It knows no
// .sim4a archive format, so it converts none.
namespace SimulandFileConverter
{
    public static class Convert
    {
        /// <summary>
        /// Converts a .sim4a archive into a Simuland 4 config file. The stand-in reports every
        /// archive as not convertible (false), which callers turn into InvalidHashException; the
        /// destination file is left as it is.
        /// </summary>
        public static bool ToSim4(string sourceFile, string destinationFile, string salt)
        {
            return false;
        }
    }
}

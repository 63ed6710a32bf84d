using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace IXNEREN.Share
{
    /// <summary>
    /// RecursiveSearchFiles enumerates lazily and matches every file. A missing directory throws,
    /// and an inaccessible subfolder throws during enumeration.
    /// </summary>
    public static class MyDirectory
    {
        /// <summary>
        /// Returns the files (recursive search) in this directory
        /// </summary>
        /// <param name="sDir">Actual path of this dir</param>
        /// <returns>Returns an IEnumerable with the search results</returns>
        public static IEnumerable<string> RecursiveSearchFiles(this string sDir) 
        {
            /* Get the path of this directory. Return all the files (recursive search) from this directory */
            return Directory.EnumerateFiles(sDir, @"*.*", SearchOption.AllDirectories);
        }
    }
}

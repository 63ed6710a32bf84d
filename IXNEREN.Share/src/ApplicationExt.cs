/*
 * Finds a "Firmwares" directory and returns its full path, or null if it is not found. It normally
 * looks in the application base directory. When the VisualStudioEdition environment variable is
 * set, it looks two levels above the base directory instead.
 */
using System;
using System.IO;
using System.Linq;

namespace IXNEREN.Share
{
    public static class ApplicationExt
    {

        public static string GetFirmwaresRootDir()
        {
            string curDir = AppDomain.CurrentDomain.BaseDirectory;
            string res = Path.GetFullPath(Path.Combine(curDir, "Firmwares"));

            string visualStudioEdition = Environment.GetEnvironmentVariable("VisualStudioEdition");
            // Any non-blank value of the variable counts as debugging. The variable's content is
            // never read.
            bool isDebugging = !string.IsNullOrWhiteSpace(visualStudioEdition);

            if (isDebugging)
            {
                //until we add the root directory as a debug application item, search in parent directory 
                string parentDir = Path.GetFullPath(Path.Combine(curDir, @"..\..\"));
                res = Path.GetFullPath(Path.Combine(parentDir, "Firmwares"));

                if (Directory.Exists(parentDir))
                {
                    // Contains compares whole strings exactly. The path from GetDirectories must
                    // therefore match res character for character, including case and separators.
                    if (Directory.GetDirectories(parentDir).Contains(res))
                    {
                        return res;
                    }

                }
            }
            else
            {
                if (Directory.GetDirectories(curDir).Contains(res))
                {
                    return res;
                }
            }


            return null;
        }
    }
}

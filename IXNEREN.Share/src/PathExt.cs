using System;
using System.IO;

namespace IXNEREN.Share
{
    public static class PathExt
    {
        ///
        /// Creates a relative path from one file or folder to another.
        ///
        /// Contains the directory that defines the start of the relative path.
        /// Contains the path that defines the endpoint of the relative path.
        /// The relative path from the start directory to the end path.
        /// These paths don't need to exist, they'll just use them as a reference point.
        public static string GetRelativePath(string fromPath, string toPath)
        {
            // Empty input is rejected along with null, even though the exception type names only
            // null.
            if (string.IsNullOrEmpty(fromPath))
            { throw new ArgumentNullException("fromPath"); }
            if (string.IsNullOrEmpty(toPath))
            { throw new ArgumentNullException("toPath"); }

            // Uri needs absolute paths here. A relative path throws UriFormatException.
            Uri fromUri = new Uri(fromPath);
            Uri toUri = new Uri(toPath);

            // Different schemes, such as a file path against an http address, cannot be made
            // relative, so toPath is returned unchanged.
            if (fromUri.Scheme != toUri.Scheme)
            { return toPath; } // path can't be made relative.

            // MakeRelativeUri escapes characters such as spaces as %20, and this turns them back
            // into plain text.
            string relativeUri = Uri.UnescapeDataString(
                fromUri.MakeRelativeUri(toUri).ToString());

            if (toUri.Scheme.Equals(
                "file", StringComparison.InvariantCultureIgnoreCase))
            {
                relativeUri =
                    relativeUri.Replace(
                        Path.AltDirectorySeparatorChar,
                        Path.DirectorySeparatorChar);
            }

            return relativeUri;
        }




    }
}

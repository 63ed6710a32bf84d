using System.Collections.Generic;
using System.IO;

namespace IXNEREN.Share
{
    /// <summary>
    /// Finds firmware files under a folder, filters them and turns each into a FwBase.
    /// </summary>
    public interface IFwParserHandler
    {
        /// <summary>
        /// Gets all files found in this path (and sub-directories)
        /// </summary>
        /// <param name="path">Root path</param>
        /// <returns>Collection of file info</returns>
        IEnumerable<FileInfo> GetFilesFromPath(string path);

        /// <summary>
        /// Parses multiple firmware <br/>
        /// File parsers should not parse already stated firmware <br/>
        /// Filtering parser's desired file path should be done here
        /// </summary>
        /// <param name="files">File collection</param>
        /// <returns>Parsed firmware list</returns>
        List<FwBase> ParseFiles(IEnumerable<FileInfo> files);

        /// <summary>
        /// Parses a single file
        /// </summary>
        /// <param name="file">File to parse</param>
        /// <param name="ignoreInvalidParse">If failed, after all options has been tried or will a none object be returneds</param>
        FwBase ParseFile(FileInfo file, bool ignoreInvalidParse);
    }

    /// <summary>
    /// A single parser for one format; the handler tries parsers in turn.
    /// </summary>
    public interface IFwParser
    {
        FwBase Parse(FileInfo file);
    }
}

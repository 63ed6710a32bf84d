using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DeviceGenerator;

namespace IXNEREN.Share
{
    /// <summary>
    /// Turns firmware files (the FwFile XML: a clear Header and an ImageData that may be encrypted)
    /// into FwBase. Only the Header and the names of the ImageData sections are read, so an
    /// encrypted payload still parses.
    /// </summary>
    public class FwParserHandler : IFwParserHandler
    {
        private readonly IFwParser[] _parsers = { new FwFileXmlParser() };

        public IEnumerable<FileInfo> GetFilesFromPath(string path)
        {
            if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
                return Enumerable.Empty<FileInfo>();

            return path.RecursiveSearchFiles().Select(f => new FileInfo(f));
        }

        /// <summary>
        /// A file listed twice is parsed once; files that are no firmware are left out.
        /// </summary>
        public List<FwBase> ParseFiles(IEnumerable<FileInfo> files)
        {
            var parsed = new List<FwBase>();
            var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            foreach (var file in files)
            {
                if (!seen.Add(file.FullName))
                    continue;

                var fw = ParseFile(file, true);
                if (fw != null)
                    parsed.Add(fw);
            }
            return parsed;
        }

        /// <summary>
        /// Tries every parser in turn; a parser that throws counts as not reading the file. A file
        /// that no parser reads gives null whatever ignoreInvalidParse says, which is what the
        /// callers test for.
        /// </summary>
        public FwBase ParseFile(FileInfo file, bool ignoreInvalidParse)
        {
            foreach (var parser in _parsers)
            {
                try
                {
                    var fw = parser.Parse(file);
                    if (fw != null)
                        return fw;
                }
                catch (Exception)
                {
                    // next parser
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Reads one FwFile XML. Which FwBase comes out: devices with a ProductMiosID give FwMiosMain,
    /// FwType Application gives FwIxnerenApp (products of the upgrade name that run that AppType),
    /// TargetCPU PoE gives FwIxnerenPoE, a file with ProgramMise sections FwIxnerenMise, anything
    /// else FwIxnerenMain.
    /// </summary>
    internal class FwFileXmlParser : IFwParser
    {
        private const string Header = "Header";
        private const string ProgramMise = "ProgramMise";

        public FwBase Parse(FileInfo file)
        {
            var xml = new FwXmlUtility(file.FullName);
            var header = xml.ReadNodeAsElement(Header).DeserializeNode<FwHeader>();
            if (header?.FwData == null)
                return null;

            var version = GetVersion(header.FwData);
            if (version == null)
                return null;

            var data = header.FwData;
            var devices = header.FwDevices ?? new FwDevice[0];
            var contentType = (FwContentType)data.ContentType;

            if (devices.Any(d => d.ProductMiosID.HasValue))
            {
                var miosProducts = devices.Where(d => d.ProductMiosID.HasValue)
                    .Select(d => d.ProductMiosID.Value.GetProductFromMiosDevicesSelectedType())
                    .Distinct().ToList();
                return new FwMiosMain(file, version, miosProducts, contentType, data.FwType, data.TargetCPU);
            }

            var products = devices.Where(d => !string.IsNullOrEmpty(d.ProductName))
                .SelectMany(d => ProductIxnerenExtensions.GetValuesFromUpgradeName<ProductIxneren>(d.ProductName))
                .Distinct().ToList();

            if (data.FwType == FwType.Application)
            {
                products = products.Where(p => p.GetApplicationEnumFromValue<ProductIxneren>() == data.AppType).ToList();
                return new FwIxnerenApp(file, version, products, data.AppType.ToString(), contentType, data.FwType, data.TargetCPU);
            }
            if (data.TargetCPU == TargetCPU.PoE)
                return new FwIxnerenPoE(file, version, products, contentType, data.FwType, data.TargetCPU);
            if (xml.NodeExists(ProgramMise))
                return new FwIxnerenMise(file, version, products, contentType, data.FwType, data.TargetCPU);

            return new FwIxnerenMain(file, version, products, contentType, data.FwType, data.TargetCPU);
        }

        /// <summary>
        /// FullVersion, the version the upgrade reads from the header; null when it is missing.
        /// </summary>
        private static FwVersion GetVersion(FwData data)
        {
            if (string.IsNullOrWhiteSpace(data.FullVersion))
                return null;

            var full = new FwVersion(data.FullVersion);
            return full.VersionNumerals.Length > 0 ? full : null;
        }
    }
}

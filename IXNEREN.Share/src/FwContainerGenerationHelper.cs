/*
 * Generates C# initializer text for a firmware database and decides whether that text needs to be
 * generated again. GetFwInstancesInitStrings has GetFilteredFwDictionaries clone each found
 * firmware into per-product lists, sort them and flag the first entry of main-firmware lists as
 * latest. TransformFwInstancesToInitString then turns each product group into one dictionary-entry
 * string through a CreateInitString writer. All writers share the _currentIndent field and a
 * StringBuilder that is cleared between groups. ShouldRegenerateDatabase compares SHA-256 hashes
 * stored in generation_metadata.dat with the current firmware files, and GenerateMetadataFile
 * writes that file.
 */
using DeviceGenerator;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;

namespace IXNEREN.Share
{
    /// <summary>
    /// An instance keeps indentation state in a field across writer calls, so each instance runs
    /// one generation at a time.
    /// </summary>
    public class FwContainerGenerationHelper
    {
        /// <summary>
        /// Number of spaces that AppendLineIndented puts before each line. DecreaseIndent clamps it
        /// at zero, and the group writers expect it to be 0 when they start.
        /// </summary>
        int _currentIndent = 0;
        /// <summary>
        /// Base directory for the relative paths written into the generated FileInfo arguments and
        /// for the location of generation_metadata.dat.
        /// </summary>
        readonly string _fwDirPath = string.Empty;

        public FwContainerGenerationHelper(string fwDirPath) => _fwDirPath = fwDirPath;

        /// <summary>
        /// Always returns all five database types as keys, each with a possibly empty list. Each
        /// string in a list is one complete "{ product, new List&lt;...&gt;() { ... } }," entry for
        /// one product.
        /// </summary>
        public Dictionary<FwDatabaseType, List<string>> GetFwInstancesInitStrings(List<FwBase> fwsFound)
        {
            var fwInitStrings = new Dictionary<FwDatabaseType, List<string>>
            {
                { FwDatabaseType.IxnerenMain, new List<string>() },
                { FwDatabaseType.MiosMain, new List<string>() },
                { FwDatabaseType.IxnerenApp, new List<string>() },
                { FwDatabaseType.IxnerenPoe, new List<string>() },
                { FwDatabaseType.IxnerenMise, new List<string>() }
            };

            // The casts below depend on GetFilteredFwDictionaries storing exactly these dictionary
            // types under these keys. A mismatch would throw InvalidCastException.
            var filteredDic = GetFilteredFwDictionaries(fwsFound);

            var met_main = (Dictionary<ProductIxneren, List<FwIxnerenMain>>)filteredDic[FwDatabaseType.IxnerenMain];
            var mio_main = (Dictionary<ProductMios, List<FwMiosMain>>)filteredDic[FwDatabaseType.MiosMain];
            var met_app = (Dictionary<ProductIxneren, List<FwIxnerenApp>>)filteredDic[FwDatabaseType.IxnerenApp];
            var met_poe = (Dictionary<ProductIxneren, List<FwIxnerenPoE>>)filteredDic[FwDatabaseType.IxnerenPoe];
            var met_mise = (Dictionary<ProductIxneren, List<FwIxnerenMise>>)filteredDic[FwDatabaseType.IxnerenMise];

            // Each call picks the overload from the dictionary's key type, ProductIxneren or
            // ProductMios, and the writer from the list's element type.
            fwInitStrings[FwDatabaseType.IxnerenMain].AddRange(TransformFwInstancesToInitString(met_main));
            fwInitStrings[FwDatabaseType.MiosMain].AddRange(TransformFwInstancesToInitString(mio_main));
            fwInitStrings[FwDatabaseType.IxnerenApp].AddRange(TransformFwInstancesToInitString(met_app));
            fwInitStrings[FwDatabaseType.IxnerenPoe].AddRange(TransformFwInstancesToInitString(met_poe));
            fwInitStrings[FwDatabaseType.IxnerenMise].AddRange(TransformFwInstancesToInitString(met_mise));

            return fwInitStrings;
        }

        /// <summary>
        /// Chooses the writer by exact Type equality, so a TFirmware that only derives from one of
        /// the four handled types still reaches the throw. Cast followed by ToList gives each
        /// writer a new list of the concrete type.
        /// </summary>
        public List<string> TransformFwInstancesToInitString<TFirmware>(
            Dictionary<ProductIxneren, List<TFirmware>> fwDb)
            where TFirmware : FwBase
        {
            var generatedFwStrings = new List<string>();
            var sb = new StringBuilder();

            if (typeof(TFirmware).Equals(typeof(FwIxnerenApp)))
            {
                foreach (var (product, fws) in fwDb)
                {
                    CreateInitStringIxnerenApp(product, fws.Cast<FwIxnerenApp>().ToList(), sb);
                    // GetTrimmedResult removes the newline left by the last AppendLine. Clearing
                    // the builder afterwards keeps each string limited to one product group.
                    generatedFwStrings.Add(GetTrimmedResult(sb));
                    sb.Clear();
                }
            }
            else if (typeof(TFirmware).Equals(typeof(FwIxnerenPoE)))
            {
                foreach (var (product, fws) in fwDb)
                {
                    CreateInitStringIxnerenPoE(product, fws.Cast<FwIxnerenPoE>().ToList(), sb);
                    generatedFwStrings.Add(GetTrimmedResult(sb));
                    sb.Clear();
                }
            }
            else if (typeof(TFirmware).Equals(typeof(FwIxnerenMise)))
            {
                foreach (var (product, fws) in fwDb)
                {
                    CreateInitStringIxnerenMise(product, fws.Cast<FwIxnerenMise>().ToList(), sb);
                    generatedFwStrings.Add(GetTrimmedResult(sb));
                    sb.Clear();
                }
            }
            else if (typeof(TFirmware).Equals(typeof(FwIxnerenMain)))
            {
                foreach (var (product, fws) in fwDb)
                {
                    CreateInitStringIxnerenMain(product, fws.Cast<FwIxnerenMain>().ToList(), sb);
                    generatedFwStrings.Add(GetTrimmedResult(sb));
                    sb.Clear();
                }
            }
            else
            {
                // Only the four Ixneren firmware types have a writer. Any other TFirmware fails
                // here instead of producing an empty list.
                throw new NotImplementedException();
            }

            return generatedFwStrings;
        }

        /// <summary>
        /// Same pattern as the Ixneren overload, but keyed by ProductMios. FwMiosMain is the only
        /// element type it accepts; anything else throws NotImplementedException.
        /// </summary>
        public List<string> TransformFwInstancesToInitString<TFirmware>(Dictionary<ProductMios, List<TFirmware>> fwDb)
            where TFirmware : FwBase
        {
            var generatedFwStrings = new List<string>();
            var sb = new StringBuilder();

            if (typeof(TFirmware).Equals(typeof(FwMiosMain)))
            {
                foreach (var (product, fws) in fwDb)
                {
                    CreateInitStringMiosMain(product, fws.Cast<FwMiosMain>().ToList(), sb);
                    generatedFwStrings.Add(GetTrimmedResult(sb));
                    sb.Clear();
                }
            }
            else
            {
                throw new NotImplementedException();
            }

            return generatedFwStrings;
        }

        /// <summary>
        /// Builds the five per-product groupings from one flat list. Items that match none of the
        /// five firmware types are skipped. The result maps each FwDatabaseType to a dictionary
        /// typed as object, which GetFwInstancesInitStrings casts back.
        /// </summary>
        public Dictionary<FwDatabaseType, object> GetFilteredFwDictionaries(List<FwBase> fwsFound)
        {
            var ret = new Dictionary<FwDatabaseType, object>();

            var ixnerenMGroups = new Dictionary<ProductIxneren, List<FwIxnerenMain>>();
            var miosMGroups = new Dictionary<ProductMios, List<FwMiosMain>>();
            var ixnerenAppGroups = new Dictionary<ProductIxneren, List<FwIxnerenApp>>();
            var ixnerenPoEGroups = new Dictionary<ProductIxneren, List<FwIxnerenPoE>>();
            var ixnerenMiseGroups = new Dictionary<ProductIxneren, List<FwIxnerenMise>>();

            // Because `is` also matches derived types, a firmware goes into the group of the first
            // check it passes. The continue statements stop it from also landing in a later group.
            foreach (var fw in fwsFound)
            {
                if (fw is FwIxnerenMise fwMise)
                {
                    // A firmware listed for several products is added once to each product's list.
                    // A product appearing twice in IxnerenProducts gets two entries.
                    foreach (var product in fwMise.IxnerenProducts)
                    {
                        // Both branches add a clone. The first branch only creates the list
                        // beforehand, so every list is created holding one element and is never
                        // empty.
                        if (!ixnerenMiseGroups.ContainsKey(product))
                        {
                            ixnerenMiseGroups.Add(product, new List<FwIxnerenMise>());
                            // A clone is stored for each product instead of the input object.
                            // SortFwVersions later writes IsLatestFound through these stored
                            // entries.
                            ixnerenMiseGroups[product].Add((FwIxnerenMise)fwMise.Clone());
                        }
                        else
                        {
                            ixnerenMiseGroups[product].Add((FwIxnerenMise)fwMise.Clone());
                        }
                    }
                    continue;
                }

                if (fw is FwIxnerenPoE fwPoE)
                {
                    foreach (var product in fwPoE.IxnerenProducts)
                    {
                        if (!ixnerenPoEGroups.ContainsKey(product))
                        {
                            ixnerenPoEGroups.Add(product, new List<FwIxnerenPoE>());
                            ixnerenPoEGroups[product].Add((FwIxnerenPoE)fwPoE.Clone());
                        }
                        else
                        {
                            ixnerenPoEGroups[product].Add((FwIxnerenPoE)fwPoE.Clone());
                        }
                    }

                    continue;
                }

                if (fw is FwIxnerenApp fwApp)
                {
                    foreach (var product in fwApp.IxnerenProducts)
                    {
                        if (!ixnerenAppGroups.ContainsKey(product))
                        {
                            ixnerenAppGroups.Add(product, new List<FwIxnerenApp>());
                            ixnerenAppGroups[product].Add((FwIxnerenApp)fwApp.Clone());
                        }
                        else
                        {
                            ixnerenAppGroups[product].Add((FwIxnerenApp)fwApp.Clone());
                        }
                    }
                    continue;
                }

                if (fw is FwIxnerenMain fwMM)
                {
                    foreach (var product in fwMM.IxnerenProducts)
                    {
                        if (!ixnerenMGroups.ContainsKey(product))
                        {
                            ixnerenMGroups.Add(product, new List<FwIxnerenMain>());
                            ixnerenMGroups[product].Add((FwIxnerenMain)fwMM.Clone());
                        }
                        else
                        {
                            ixnerenMGroups[product].Add((FwIxnerenMain)fwMM.Clone());
                        }
                    }
                    continue;
                }
            }

            // Mios main firmware is collected in a separate pass, keyed by MiosProducts instead of
            // IxnerenProducts.
            foreach (var fw in fwsFound)
            {
                // Collects FwMiosMain items by MiosProducts with the same create-or-append rule as
                // the Ixneren groups.
                if (fw is FwMiosMain fwMioM)
                {
                    foreach (var product in fwMioM.MiosProducts)
                    {
                        if (!miosMGroups.ContainsKey(product))
                        {
                            miosMGroups.Add(product, new List<FwMiosMain>());
                            miosMGroups[product].Add((FwMiosMain)fwMioM.Clone());
                        }
                        else
                        {
                            miosMGroups[product].Add((FwMiosMain)fwMioM.Clone());
                        }
                    }
                    continue;
                }
            }

            // Sorting and latest-flagging happen here, before the dictionaries are returned. The
            // writers therefore emit firmware in sorted order, and the flag set here becomes the
            // IsLatestFound initializer in the generated text.
            SortFwVersions(ixnerenMGroups, miosMGroups, ixnerenAppGroups, ixnerenPoEGroups, ixnerenMiseGroups);

            // These keys must match the ones GetFwInstancesInitStrings reads and casts.
            ret.Add(FwDatabaseType.IxnerenMain, ixnerenMGroups);
            ret.Add(FwDatabaseType.IxnerenApp, ixnerenAppGroups);
            ret.Add(FwDatabaseType.IxnerenPoe, ixnerenPoEGroups);
            ret.Add(FwDatabaseType.IxnerenMise, ixnerenMiseGroups);
            ret.Add(FwDatabaseType.MiosMain, miosMGroups);
            return ret;
        }

        /// <summary>
        /// Sorts FW versions by version number and sets IsLatestFound for 
        /// Main FWs to present the latest version on GUI
        /// </summary>
        /// <param name="metMain"></param>
        /// <param name="mioMain"></param>
        /// <param name="metApp"></param>
        /// <param name="metPoe"></param>
        /// <param name="metMise"></param>
        private void SortFwVersions(Dictionary<ProductIxneren, List<FwIxnerenMain>> metMain,
            Dictionary<ProductMios, List<FwMiosMain>> mioMain,
            Dictionary<ProductIxneren, List<FwIxnerenApp>> metApp,
            Dictionary<ProductIxneren, List<FwIxnerenPoE>> metPoe,
            Dictionary<ProductIxneren, List<FwIxnerenMise>> metMise)
        {
            // SetLatestFwVersion flags the first element, so it must run after the sort. Lists
            // from GetFilteredFwDictionaries always hold at least one firmware, so its empty-list
            // throw does not fire on this path.
            foreach (var fwList in metMain.Values)
            {
                SortFwsListByVersion(fwList);
                SetLatestFwVersion(fwList);
            }

            foreach (var fwList in mioMain.Values)
            {
                SortFwsListByVersion(fwList);
                SetLatestFwVersion(fwList);
            }

            // App, PoE and Mise lists are sorted only. None of their entries gets IsLatestFound
            // set here.
            foreach (var fwList in metApp.Values)
                SortFwsListByVersion(fwList);

            foreach (var fwList in metPoe.Values)
                SortFwsListByVersion(fwList);

            foreach (var fwList in metMise.Values)
                SortFwsListByVersion(fwList);
        }

        /// <summary>
        /// Sorts in place with FwVersionComparer.Default and then reverses, which gives the
        /// opposite of the comparer's order. Element 0 of the result is what SetLatestFwVersion
        /// treats as latest. List.Sort is not stable, so firmware whose versions compare equal may
        /// end up in either order.
        /// </summary>
        public static void SortFwsListByVersion<TFirmware>(List<TFirmware> fws)
            where TFirmware : FwBase
        {
            fws.Sort((x, y) => FwVersionComparer.Default.Compare(x, y));
            // Because list.Sort starts with -1.[1.2 vs 1.1], do not change!
            fws.Reverse();
        }

        /// <summary>
        /// Acts only when TFirmware is exactly FwIxnerenMain or FwMiosMain; for any other type it
        /// returns without changes. It flags only the first element and does not clear the flag on
        /// the others. An empty list, or a null first element, throws ArgumentNullException named
        /// after the type parameter.
        /// </summary>
        void SetLatestFwVersion<TFirmware>(List<TFirmware> fws)
            where TFirmware : FwBase
        {
            if (typeof(TFirmware) == typeof(FwIxnerenMain))
            {
                var latestFw = fws.FirstOrDefault() ??
                    throw new ArgumentNullException(nameof(TFirmware));

                latestFw.Version.IsLatestFound = true;
                return;
            }

            if (typeof(TFirmware) == typeof(FwMiosMain))
            {
                var latestFw = fws.FirstOrDefault() ??
                    throw new ArgumentNullException(nameof(TFirmware));

                latestFw.Version.IsLatestFound = true;
                return;
            }
        }

        /// <summary>
        /// Writes one dictionary entry: "{", the product key, "new List&lt;FwIxnerenMain&gt;()", an
        /// inner "{", one constructor call per firmware, the inner "}", and finally "},". Output
        /// goes into the caller's StringBuilder, and indentation comes from _currentIndent.
        /// </summary>
        void CreateInitStringIxnerenMain(ProductIxneren product,
            List<FwIxnerenMain> fws,
            StringBuilder sb)
        {
            // Emits the constructor arguments in this order: FileInfo, FwVersion with an optional
            // initializer, product list, content type, firmware type, target CPU. The generated
            // code only compiles if this order matches the FwIxnerenMain constructor.
            void AddFirmware(FwIxnerenMain fw)
            {
                AppendLineIndented(sb, $@"new FwIxnerenMain(");
                // Arguments are indented by the length of the constructor text. For "new
                // FwIxnerenMain(" that is 18 spaces, which lines them up under the opening
                // parenthesis. The matching DecreaseIndent must use the same length.
                IncreaseIndent("new FwIxnerenMain(".Length);
                // The path text comes back from GetFwFileInfoPath already quoted as a verbatim
                // literal, so it is inserted as is.
                AppendLineIndented(sb, $@"new {nameof(FileInfo)}({GetFwFileInfoPath(fw.File.FullName)}),");
                AppendLineIndented(sb, $@"new FwVersion(new int[]");
                AppendLineIndented(sb, $@"{{");
                CreateFwVersionNumerals(sb, fw.Version.VersionNumerals);
                AppendLineIndented(sb, $@"}},");
                // bool.ToString gives "True" or "False". Lowercasing turns it into the C# literal
                // true or false for the release-candidate argument.
                AppendLineIndented(sb, $@"{fw.Version.IsRCVersion.ToString().ToLower()}");
                AppendLineIndented(sb, $@")");
                // Closes the FwVersion argument. This writes either a bare "," or an object
                // initializer that sets IsLatestFound, followed by ",".
                CreateIsLatestFound(sb, fw.Version.IsLatestFound);
                AppendLineIndented(sb, $@"new List<{nameof(ProductIxneren)}>()");
                AppendLineIndented(sb, $@"{{");
                CreateIxnerenProducts(sb, fw.IxnerenProducts);
                AppendLineIndented(sb, $@"}},");
                // Enum values are written as TypeName.Member from the value's ToString, with no
                // comma after TargetCPU because it is the last argument.
                AppendLineIndented(sb, @$"FwContentType.{fw.FwContentType},");
                AppendLineIndented(sb, @$"FwType.{fw.FwType},");
                AppendLineIndented(sb, @$"TargetCPU.{fw.TargetCPU}");
                AppendLineIndented(sb, $@"),");
                DecreaseIndent("new FwIxnerenMain(".Length);
            }

            // Indent trace starting from 0: the outer "{" is at 0, the key and list header at 4,
            // the inner "{" at 4, constructors at 8 with arguments at 26, and the inner "}" at 4.
            OpenBlock(sb);
            AppendLineIndented(sb, @$"{nameof(ProductIxneren)}.{product},");
            AppendLineIndented(sb, $@"new List<{nameof(FwIxnerenMain)}>()");
            OpenBlock(sb);

            foreach (var fw in fws)
            {
                AddFirmware(fw);
            }

            CloseBlock(sb);
            // The first decrease brings the indent from 4 to 0, and the second is clamped at 0, so
            // "}," lands under the outer "{" at 0. From a start of 8, the outer "{" would be at 8
            // but "}," at 4, and the indent would end at 0. This is why the writers are called
            // with the indent at 0.
            DecreaseIndent(4);
            DecreaseIndent(4);
            AppendLineIndented(sb, $@"}},");
            // Clamped again when starting from 0, so the next product group also starts at indent
            // 0.
            DecreaseIndent(4);
        }

        /// <summary>
        /// Same layout as the IxnerenMain writer, plus the Application value emitted as a quoted
        /// string between the product list and the content type.
        /// </summary>
        void CreateInitStringIxnerenApp(ProductIxneren product,
            List<FwIxnerenApp> fws,
            StringBuilder sb)
        {
            void AddFirmware(FwIxnerenApp fw)
            {
                AppendLineIndented(sb, $@"new FwIxnerenApp(");
                IncreaseIndent("new FwIxnerenApp(".Length);
                AppendLineIndented(sb, $@"new {nameof(FileInfo)}({GetFwFileInfoPath(fw.File.FullName)}),");
                AppendLineIndented(sb, $@"new FwVersion(new int[]");
                AppendLineIndented(sb, $@"{{");
                CreateFwVersionNumerals(sb, fw.Version.VersionNumerals);
                AppendLineIndented(sb, $@"}},");
                AppendLineIndented(sb, $@"{fw.Version.IsRCVersion.ToString().ToLower()}");
                AppendLineIndented(sb, $@")");
                CreateIsLatestFound(sb, fw.Version.IsLatestFound);
                AppendLineIndented(sb, $@"new List<{nameof(ProductIxneren)}>()");
                AppendLineIndented(sb, $@"{{");
                CreateIxnerenProducts(sb, fw.IxnerenProducts);
                AppendLineIndented(sb, $@"}},");
                // The value is placed between plain double quotes with no escaping.
                AppendLineIndented(sb, @$"""{fw.Application}"",");
                AppendLineIndented(sb, @$"FwContentType.{fw.FwContentType},");
                AppendLineIndented(sb, @$"FwType.{fw.FwType},");
                AppendLineIndented(sb, @$"TargetCPU.{fw.TargetCPU}");
                AppendLineIndented(sb, $@"),");
                DecreaseIndent("new FwIxnerenApp(".Length);
            }

            OpenBlock(sb);
            AppendLineIndented(sb, @$"{nameof(ProductIxneren)}.{product},");
            AppendLineIndented(sb, $@"new List<{nameof(FwIxnerenApp)}>()");
            OpenBlock(sb);

            foreach (var fw in fws)
            {
                AddFirmware(fw);
            }

            CloseBlock(sb);
            DecreaseIndent(4);
            DecreaseIndent(4);
            AppendLineIndented(sb, $@"}},");
            DecreaseIndent(4);
        }

        /// <summary>
        /// Same layout and indent handling as the IxnerenMain writer, but for FwIxnerenPoE
        /// constructor calls.
        /// </summary>
        void CreateInitStringIxnerenPoE(ProductIxneren product,
            List<FwIxnerenPoE> fws,
            StringBuilder sb)
        {
            void AddFirmware(FwIxnerenPoE fw)
            {

                AppendLineIndented(sb, $@"new FwIxnerenPoE(");
                IncreaseIndent("new FwIxnerenPoE(".Length);
                AppendLineIndented(sb, $@"new {nameof(FileInfo)}({GetFwFileInfoPath(fw.File.FullName)}),");
                AppendLineIndented(sb, $@"new FwVersion(new int[]");
                AppendLineIndented(sb, $@"{{");
                CreateFwVersionNumerals(sb, fw.Version.VersionNumerals);
                AppendLineIndented(sb, $@"}},");
                AppendLineIndented(sb, $@"{fw.Version.IsRCVersion.ToString().ToLower()}");
                AppendLineIndented(sb, $@")");
                CreateIsLatestFound(sb, fw.Version.IsLatestFound);
                AppendLineIndented(sb, $@"new List<{nameof(ProductIxneren)}>()");
                AppendLineIndented(sb, $@"{{");
                CreateIxnerenProducts(sb, fw.IxnerenProducts);
                AppendLineIndented(sb, $@"}},");
                AppendLineIndented(sb, @$"FwContentType.{fw.FwContentType},");
                AppendLineIndented(sb, @$"FwType.{fw.FwType},");
                AppendLineIndented(sb, @$"TargetCPU.{fw.TargetCPU}");
                AppendLineIndented(sb, $@"),");
                DecreaseIndent("new FwIxnerenPoE(".Length);

            }

            OpenBlock(sb);
            AppendLineIndented(sb, @$"{nameof(ProductIxneren)}.{product},");
            AppendLineIndented(sb, $@"new List<{nameof(FwIxnerenPoE)}>()");
            OpenBlock(sb);

            foreach (var fw in fws)
            {
                AddFirmware(fw);
            }

            CloseBlock(sb);
            DecreaseIndent(4);
            DecreaseIndent(4);
            AppendLineIndented(sb, $@"}},");
            DecreaseIndent(4);
        }

        /// <summary>
        /// Same layout and indent handling as the IxnerenMain writer, but for FwIxnerenMise
        /// constructor calls.
        /// </summary>
        void CreateInitStringIxnerenMise(ProductIxneren product,
            List<FwIxnerenMise> fws,
            StringBuilder sb)
        {
            void AddFirmware(FwIxnerenMise fw)

            {
                AppendLineIndented(sb, $@"new FwIxnerenMise(");
                IncreaseIndent("new FwIxnerenMise(".Length);
                AppendLineIndented(sb, $@"new {nameof(FileInfo)}({GetFwFileInfoPath(fw.File.FullName)}),");
                AppendLineIndented(sb, $@"new FwVersion(new int[]");
                AppendLineIndented(sb, $@"{{");
                CreateFwVersionNumerals(sb, fw.Version.VersionNumerals);
                AppendLineIndented(sb, $@"}},");
                AppendLineIndented(sb, $@"{fw.Version.IsRCVersion.ToString().ToLower()}");
                AppendLineIndented(sb, $@")");
                CreateIsLatestFound(sb, fw.Version.IsLatestFound);
                AppendLineIndented(sb, $@"new List<{nameof(ProductIxneren)}>()");
                AppendLineIndented(sb, $@"{{");
                CreateIxnerenProducts(sb, fw.IxnerenProducts);
                AppendLineIndented(sb, $@"}},");
                AppendLineIndented(sb, @$"FwContentType.{fw.FwContentType},");
                AppendLineIndented(sb, @$"FwType.{fw.FwType},");
                AppendLineIndented(sb, @$"TargetCPU.{fw.TargetCPU}");
                AppendLineIndented(sb, $@"),");
                DecreaseIndent("new FwIxnerenMise(".Length);
            }

            OpenBlock(sb);
            AppendLineIndented(sb, @$"{nameof(ProductIxneren)}.{product},");
            AppendLineIndented(sb, $@"new List<{nameof(FwIxnerenMise)}>()");
            OpenBlock(sb);

            foreach (var fw in fws)
            {
                AddFirmware(fw);
            }

            CloseBlock(sb);
            DecreaseIndent(4);
            DecreaseIndent(4);
            AppendLineIndented(sb, $@"}},");
            DecreaseIndent(4);
        }

        /// <summary>
        /// Same layout as the Ixneren writers, but the key and the product list use ProductMios,
        /// and CreateMiosProducts writes the list entries.
        /// </summary>
        void CreateInitStringMiosMain(ProductMios product,
            List<FwMiosMain> fws,
            StringBuilder sb)
        {
            void AddFirmware(FwMiosMain fw)
            {
                AppendLineIndented(sb, $@"new FwMiosMain(");
                IncreaseIndent("new FwMiosMain(".Length);
                AppendLineIndented(sb, $@"new {nameof(FileInfo)}({GetFwFileInfoPath(fw.File.FullName)}),");
                AppendLineIndented(sb, $@"new FwVersion(new int[]");
                AppendLineIndented(sb, $@"{{");
                CreateFwVersionNumerals(sb, fw.Version.VersionNumerals);
                AppendLineIndented(sb, $@"}},");
                AppendLineIndented(sb, $@"{fw.Version.IsRCVersion.ToString().ToLower()}");
                AppendLineIndented(sb, $@")");
                CreateIsLatestFound(sb, fw.Version.IsLatestFound);
                AppendLineIndented(sb, $@"new List<{nameof(ProductMios)}>()");
                AppendLineIndented(sb, $@"{{");
                CreateMiosProducts(sb, fw.MiosProducts);
                AppendLineIndented(sb, $@"}},");
                AppendLineIndented(sb, @$"FwContentType.{fw.FwContentType},");
                AppendLineIndented(sb, @$"FwType.{fw.FwType},");
                AppendLineIndented(sb, @$"TargetCPU.{fw.TargetCPU}");
                AppendLineIndented(sb, $@"),");
                DecreaseIndent("new FwMiosMain(".Length);

            }

            OpenBlock(sb);
            AppendLineIndented(sb, @$"{nameof(ProductMios)}.{product},");
            AppendLineIndented(sb, $@"new List<{nameof(FwMiosMain)}>()");
            OpenBlock(sb);

            foreach (var fw in fws)
            {
                AddFirmware(fw);
            }

            CloseBlock(sb);
            DecreaseIndent(4);
            DecreaseIndent(4);
            AppendLineIndented(sb, $@"}},");
            DecreaseIndent(4);
        }

        /// <summary>
        /// Writes the brace at the current level before indenting, so the block body sits 4 spaces
        /// deeper than its brace.
        /// </summary>
        void OpenBlock(StringBuilder sb)
        {
            AppendLineIndented(sb, $"{{");
            IncreaseIndent(4);
        }

        /// <summary>
        /// Unindents before writing the brace, so it lines up with the brace from the matching
        /// OpenBlock.
        /// </summary>
        void CloseBlock(StringBuilder sb)
        {
            DecreaseIndent(4);
            AppendLineIndented(sb, $"}}");
        }

        /// <summary>
        /// Builds a fresh padding string for each emitted line. Only spaces are used, never tabs.
        /// </summary>
        string GetIndentPadding() => new string(' ', _currentIndent);

        void IncreaseIndent(int value = 4) => _currentIndent += value;

        /// <summary>
        /// Clamps at zero instead of going negative. For example, an indent of 0 minus 4 stays 0. A
        /// negative count would make GetIndentPadding's new string(' ', n) throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        void DecreaseIndent(int value = 4)
        {
            if (_currentIndent - value < 0)
            {
                _currentIndent = 0;
            }
            else
            {
                _currentIndent -= value;
            }
        }

        void AppendLineIndented(StringBuilder sb, string lineToAdd) =>
            sb.AppendLine(GetIndentPadding() + lineToAdd);

        /// <summary>
        /// Same as AppendLineIndented but without the line terminator.
        /// </summary>
        void AppendIndented(StringBuilder sb, string lineToAdd) =>
            sb.Append(GetIndentPadding() + lineToAdd);

        /// <summary>
        /// Wraps the relative path of the firmware against _fwDirPath as the text
        /// @".\&lt;relative&gt;", with the @ and both quotes included. This lets it be pasted
        /// straight into generated code as a verbatim string, where backslashes need no escaping.
        /// </summary>
        string GetFwFileInfoPath(string fullFwPath)
        {
            var relativePath = '@' + "\".\\" + PathExt.GetRelativePath(_fwDirPath, fullFwPath) + '\"';
            return relativePath;
        }

        /// <summary>
        /// TrimEnd removes all trailing whitespace, including the newline from the last
        /// AppendLineIndented, so joined entries don't carry blank lines.
        /// </summary>
        string GetTrimmedResult(StringBuilder sb) =>
            sb.ToString().TrimEnd();

        /// <summary>
        /// Every numeral gets a trailing comma, including the last one, which C# array initializers
        /// accept. An empty array produces nothing between the braces.
        /// </summary>
        void CreateFwVersionNumerals(StringBuilder sb, int[] versionNumerals)
        {
            foreach (var vNumeral in versionNumerals)
            {
                AppendLineIndented(sb, $@"{vNumeral},");
            }
        }

        /// <summary>
        /// The caller has already written the closing ")" of the FwVersion call. When false, only
        /// "," is added. When true, an object initializer setting IsLatestFound follows the call,
        /// then "},".
        /// </summary>
        void CreateIsLatestFound(StringBuilder sb, bool isLatestFound)
        {
            if (isLatestFound == false)
            {
                AppendLineIndented(sb, ",");
                return;
            }

            AppendLineIndented(sb, "{");
            AppendLineIndented(sb, $"{nameof(FwVersion.IsLatestFound)} = true");
            AppendLineIndented(sb, "},");
        }
        /// <summary>
        /// One enum member per line, each with a trailing comma, which collection initializers
        /// accept. An empty list leaves the braces empty.
        /// </summary>
        void CreateMiosProducts(StringBuilder sb, List<ProductMios> pms)
        {
            foreach (var pm in pms)
            {
                AppendLineIndented(sb, @$"{nameof(ProductMios)}.{pm},");
            }
        }

        void CreateIxnerenProducts(StringBuilder sb, List<ProductIxneren> pms)
        {
            foreach (var pm in pms)
            {
                AppendLineIndented(sb, @$"{nameof(ProductIxneren)}.{pm},");
            }
        }

        /// <summary>
        /// Returns false whenever no firmware files are given, even if the generated file is
        /// missing. Otherwise it regenerates for any of these: a missing or empty database file, a
        /// first line that does not start with "using", a missing or unparsable metadata file, a
        /// hash mismatch, or a different file count.
        /// </summary>
        public bool ShouldRegenerateDatabase(List<FileInfo> currentFwFilesInProject,
            string generatedFirwmareDbFilePath)
        {
            if (currentFwFilesInProject.Count == 0)
                return false;

            if (!File.Exists(generatedFirwmareDbFilePath))
            {
                return true;
            }

            int fileLineCounter = 0;

            // Only the first line is examined: the loop either breaks on it or returns true. If
            // the file has no lines, the counter stays 0.
            foreach (var line in File.ReadLines(generatedFirwmareDbFilePath))
            {
                fileLineCounter++;

                if (line.StartsWith("using"))
                {
                    break;
                }

                return true;
            }

            // File is empty
            if (fileLineCounter == 0)
            {
                return true;
            }

            var genMetadataFilePath = Path.Combine(_fwDirPath, "generation_metadata.dat");

            if (!File.Exists(genMetadataFilePath))
            {
                return true;
            }

            // A null result means the metadata could not be read or had a malformed line, which
            // forces regeneration.
            var fwDict = ParseMetadataFile(genMetadataFilePath);

            if (fwDict == null)
            {
                return true;
            }

            int shouldNotBeRegen = 0;

            // Every current file must appear in the metadata under its exact FullName text with an
            // equal hash. The first file that fails any check returns true at once.
            foreach (var fwFile in currentFwFilesInProject)
            {
                if (fwDict.TryGetValue(fwFile.FullName, out var hash))
                {
                    if (HashUtils.CalculateSHA256(fwFile.FullName, out var fwFileHash))
                    {
                        // Compares with string.Equals, which is ordinal and case-sensitive, so the
                        // hash must match exactly as GenerateMetadataFile wrote it.
                        if (hash.Equals(fwFileHash))
                        {
                            shouldNotBeRegen++;
                            continue;
                        }

                        // Has changes, new changes were added
                        return true;
                    }

                    // Either we could not calckulate hash or file does not exists anymore
                    return true;
                }

                // File was not found in generation metadata, new fw included
                return true;
            }

            // Number of files in generation metadata file is not the same as currently
            // found fw files in project. 
            if (shouldNotBeRegen != fwDict.Values.Count)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Expects one "path;hash" pair per line. Empty pieces are dropped, so an empty line or a
        /// path containing ';' gives a count other than 2, and the whole file yields null. A
        /// repeated path makes Add throw, which the catch also turns into null. An empty file
        /// returns an empty dictionary, not null.
        /// </summary>
        Dictionary<string, string>? ParseMetadataFile(string genMetadataFilePath)
        {
            try
            {
                Dictionary<string, string> fwHashes = new Dictionary<string, string>();
                var lines = File.ReadAllLines(genMetadataFilePath);

                foreach (var line in lines)
                {
                    var splitted = line.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                    if (splitted.Length != 2)
                    {
                        return null;
                    }

                    fwHashes.Add(splitted[0], splitted[1]);
                }

                return fwHashes;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Writes one "fullpath;hash" line per firmware file, overwriting any previous file through
        /// File.WriteAllLines. If any hash cannot be computed, or the list is empty, it returns
        /// without writing and leaves any existing metadata file unchanged. Any exception is
        /// swallowed.
        /// </summary>
        public void GenerateMetadataFile(List<FileInfo> currentFwFilesInProject)
        {
            List<string> generatedMetadataLines = new List<string>();
            StringBuilder sb = new StringBuilder();
            var genMetadataFilePath = Path.Combine(_fwDirPath, "generation_metadata.dat");

            try
            {
                foreach (var fwFile in currentFwFilesInProject)
                {
                    sb.Append(fwFile.FullName); // path
                    sb.Append(';');

                    // CalculateSHA256 reports success through its return value and passes the hash
                    // out. A failure stops the whole write, so no partial metadata file is
                    // produced.
                    if (HashUtils.CalculateSHA256(fwFile.FullName, out var hashedFirmware))
                    {
                        sb.Append(hashedFirmware);
                    }
                    else
                    {
                        // Will be regenerated ether way
                        // No need for Metadata file
                        return;
                    }

                    generatedMetadataLines.Add(sb.ToString());
                    sb.Clear();
                }

                if (generatedMetadataLines.Count == 0)
                {
                    // Will be regenerated ether way
                    // No need for Metadata file
                    return;
                }

                File.WriteAllLines(genMetadataFilePath, generatedMetadataLines);
            }
            catch (Exception)
            {
                // No need to care, next build it will be regenerated ether way
            }
        }
    }
}

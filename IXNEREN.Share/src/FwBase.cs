/*
 * Models parsed firmware files as a small class tree. FwBase holds what every file has: its
 * FileInfo, FwVersion, content type, firmware type and target CPU, all fixed by the constructor
 * except FwParsedFrom. FwIxneren and FwMios add the list of products the file serves. The concrete
 * leaf types carry no data of their own apart from FwIxnerenApp's application name, so the runtime
 * type is what tells a main, app, PoE or Mise image apart. Clone copies the whole object but gives
 * the copy a new FwVersion.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DeviceGenerator;

namespace IXNEREN.Share
{
    /// <summary>
    /// One firmware file and what it holds. FwContainerGenerationHelper writes the constructors of
    /// the concrete types as generated source (FwGeneratedData).
    /// </summary>
    public abstract class FwBase : IFirmware, ICloneable
    {
        protected FwBase(FileInfo file, FwVersion version, FwContentType fwContentType, FwType fwType, TargetCPU targetCPU)
        {
            File = file;
            Version = version;
            FwContentType = fwContentType;
            FwType = fwType;
            TargetCPU = targetCPU;
        }

        public FileInfo File { get; private set; }
        public FwVersion Version { get; private set; }
        /// <summary>
        /// No constructor here sets it, so it keeps its default until a caller assigns it;
        /// MemberwiseClone carries it into copies.
        /// </summary>
        public FwParsedFrom FwParsedFrom { get; set; }
        public FwContentType FwContentType { get; private set; }
        public FwType FwType { get; private set; }
        public TargetCPU TargetCPU { get; private set; }

        /// <summary>
        /// The copy has its own FwVersion, so flags set on it (IsLatestFound) leave the original alone.
        /// </summary>
        public virtual object Clone()
        {
            // MemberwiseClone is shallow: the copy shares the same FileInfo and product list
            // objects with the original.
            var copy = (FwBase)MemberwiseClone();
            // The numerals array is cloned as well, so the copy's version shares no array with the
            // original. IsLatestFound is copied by hand because the constructor does not take it.
            copy.Version = new FwVersion((int[])Version.VersionNumerals.Clone(), Version.IsRCVersion) { IsLatestFound = Version.IsLatestFound };
            return copy;
        }
    }

    /// <summary>
    /// Firmware for Ixneren products.
    /// </summary>
    public abstract class FwIxneren : FwBase
    {
        protected FwIxneren(FileInfo file, FwVersion version, List<ProductIxneren> ixnerenProducts, FwContentType fwContentType, FwType fwType, TargetCPU targetCPU)
            : base(file, version, fwContentType, fwType, targetCPU)
        {
            // The list is stored by reference, so later changes the caller makes to it show
            // through IxnerenProducts.
            IxnerenProducts = ixnerenProducts;
        }

        public List<ProductIxneren> IxnerenProducts { get; private set; }
    }

    /// <summary>
    /// Firmware for Mios products.
    /// </summary>
    public abstract class FwMios : FwBase
    {
        protected FwMios(FileInfo file, FwVersion version, List<ProductMios> miosProducts, FwContentType fwContentType, FwType fwType, TargetCPU targetCPU)
            : base(file, version, fwContentType, fwType, targetCPU)
        {
            MiosProducts = miosProducts;
        }

        public List<ProductMios> MiosProducts { get; private set; }
    }

    /// <summary>
    /// FwComparer counts two firmwares as equal only when their types match, so one path parsed as
    /// FwIxnerenMain and as FwIxnerenMise counts as two firmwares.
    /// </summary>
    public class FwIxnerenMain : FwIxneren
    {
        public FwIxnerenMain(FileInfo file, FwVersion version, List<ProductIxneren> ixnerenProducts, FwContentType fwContentType, FwType fwType, TargetCPU targetCPU)
            : base(file, version, ixnerenProducts, fwContentType, fwType, targetCPU)
        {
        }
    }

    public class FwIxnerenApp : FwIxneren
    {
        public FwIxnerenApp(FileInfo file, FwVersion version, List<ProductIxneren> ixnerenProducts, string application, FwContentType fwContentType, FwType fwType, TargetCPU targetCPU)
            : base(file, version, ixnerenProducts, fwContentType, fwType, targetCPU)
        {
            // FwFileXmlParser fills this with the header's AppType as text.
            Application = application;
        }

        public string Application { get; private set; }
    }

    public class FwIxnerenPoE : FwIxneren
    {
        public FwIxnerenPoE(FileInfo file, FwVersion version, List<ProductIxneren> ixnerenProducts, FwContentType fwContentType, FwType fwType, TargetCPU targetCPU)
            : base(file, version, ixnerenProducts, fwContentType, fwType, targetCPU)
        {
        }
    }

    public class FwIxnerenMise : FwIxneren
    {
        public FwIxnerenMise(FileInfo file, FwVersion version, List<ProductIxneren> ixnerenProducts, FwContentType fwContentType, FwType fwType, TargetCPU targetCPU)
            : base(file, version, ixnerenProducts, fwContentType, fwType, targetCPU)
        {
        }
    }

    public class FwMiosMain : FwMios
    {
        public FwMiosMain(FileInfo file, FwVersion version, List<ProductMios> miosProducts, FwContentType fwContentType, FwType fwType, TargetCPU targetCPU)
            : base(file, version, miosProducts, fwContentType, fwType, targetCPU)
        {
        }
    }
}

/*
 * Holds the firmware catalogue as five dictionaries keyed by product enum, four for Ixneren kinds
 * and one for Mios, and answers lookups over them. The first read of Instance builds the single
 * object and fills the dictionaries from FwGeneratedData. The Found properties flatten the
 * dictionaries into a fresh list on every read. GetFirmwaresForProduct instead gathers the lists
 * stored under one product.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DeviceGenerator;

namespace IXNEREN.Share
{
    public class FwContainer
    {
        private static FwContainer s_instance;

        /// <summary>
        /// Flattens Main, App, PoE and Mise in that order, removes duplicates within each with
        /// FwComparer, then removes duplicates across the joined list. Distinct keeps the first
        /// match, so when an App entry equals a Main entry, the Main one is kept. A new list is
        /// built on every read.
        /// </summary>
        public List<FwIxneren> FwsIxnerenFound
        {
            get
            {
                var l = new List<FwIxneren>();
                var itemComparer = new FwComparer();
                IEnumerable<FwIxneren> r0 = FwIxnerenMainDB.Values.SelectMany(list => list).Distinct(itemComparer).Cast<FwIxneren>();
                IEnumerable<FwIxneren> r1 = FwIxnerenAppDB.Values.SelectMany(list => list).Distinct(itemComparer).Cast<FwIxneren>();
                IEnumerable<FwIxneren> r2 = FwIxnerenPoEDB.Values.SelectMany(list => list).Distinct(itemComparer).Cast<FwIxneren>();
                IEnumerable<FwIxneren> r3 = FwIxnerenMiseDB.Values.SelectMany(list => list).Distinct(itemComparer).Cast<FwIxneren>();

                l.AddRange(r0);
                l.AddRange(r1);
                l.AddRange(r2);
                l.AddRange(r3);
                return l.Distinct(itemComparer).Cast<FwIxneren>().ToList();
            }
        }
        public List<FwMios> FwsMiosFound
        {
            get
            {
                var l = new List<FwMios>();
                var itemComparer = new FwComparer();
                IEnumerable<FwMios> r0 = FwMiosMainDB.Values.SelectMany(list => list).Distinct(itemComparer).Cast<FwMios>();
                l.AddRange(r0);
                return l.Distinct(itemComparer).Cast<FwMios>().ToList();
            }
        }
        /// <summary>
        /// Ixneren entries come first and Mios entries follow; the two lists are joined without a
        /// further duplicate check.
        /// </summary>
        public List<FwBase> FirmwaresFound
        {
            get
            {
                var l = new List<FwBase>();
                l.AddRange(FwsIxnerenFound);
                l.AddRange(FwsMiosFound);
                return l;
            }
        }
        public Dictionary<ProductMios, List<FwMiosMain>> FwMiosMainDB { get; set; }
        public Dictionary<ProductIxneren, List<FwIxnerenMain>> FwIxnerenMainDB { get; set; }
        public Dictionary<ProductIxneren, List<FwIxnerenApp>> FwIxnerenAppDB { get; set; }
        public Dictionary<ProductIxneren, List<FwIxnerenPoE>> FwIxnerenPoEDB { get; set; }
        public Dictionary<ProductIxneren, List<FwIxnerenMise>> FwIxnerenMiseDB { get; set; }
        /// <summary>
        /// Creates the object on first access and fills its dictionaries before returning it, so
        /// the DB properties are set whenever the container is reached through this property.
        /// </summary>
        public static FwContainer Instance
        {
            get
            {
                if (s_instance == null)
                {
                    s_instance = new FwContainer();
                    s_instance.SetupLocalDB();
                }
                return s_instance;
            }
        }

        private FwContainer()
        {
        }
        /// <summary>
        /// Returns null for an enum that is neither ProductIxneren nor ProductMios, and an empty
        /// list when a known product has no entries.
        /// </summary>
        public List<FwBase> GetFirmwaresForProduct(Enum product)
        {
            List<FwBase> results = null;
            // Ixneren lists are appended in the order Main, Mise, PoE, App, which differs from
            // FwsIxnerenFound, and duplicates are not removed. A dictionary with no key for the
            // product adds nothing.
            if (product is ProductIxneren pmetel)
            {
                results = new List<FwBase>();
                if (FwIxnerenMainDB.TryGetValue(pmetel, out var lst)) results.AddRange(lst);
                if (FwIxnerenMiseDB.TryGetValue(pmetel, out var lst_mise)) results.AddRange(lst_mise);
                if (FwIxnerenPoEDB.TryGetValue(pmetel, out var lst_poe)) results.AddRange(lst_poe);
                if (FwIxnerenAppDB.TryGetValue(pmetel, out var lst_app)) results.AddRange(lst_app);
                return results;
            }
            else if (product is ProductMios pmios)
            {
                results = new List<FwBase>();
                if (FwMiosMainDB.TryGetValue(pmios, out var lst)) results.AddRange(lst);
                return results;
            }
            return results;
        }

        /// <summary>
        /// Assigns the five dictionaries from one FwGeneratedData object; the setters are public,
        /// so callers can replace any of them later.
        /// </summary>
        private void SetupLocalDB()
        {
            var p13 = new FwGeneratedData();

            FwMiosMainDB = p13.FwMiosMainDB;
            FwIxnerenMainDB = p13.FwIxnerenMainDB;
            FwIxnerenAppDB = p13.FwIxnerenAppDB;
            FwIxnerenPoEDB = p13.FwIxnerenPoEDB;
            FwIxnerenMiseDB = p13.FwIxnerenMiseDB;
        }
    }
}

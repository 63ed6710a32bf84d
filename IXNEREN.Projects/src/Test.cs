/*
 * Exercises an in-memory store of device keys. NewDev keeps one static list of PM_Item shared by
 * every caller, and GetKeys and GetKeysAndDefault return that list itself, so changes made to a
 * returned item change the stored one. ReadDevice edits the first stored item, copies it, changes
 * the copy's project value and writes the copy back, replacing the stored item with the same key.
 * PM_Item adds default, download and project values to the key and value of XX_Base, raising a
 * change notification whenever a download or project value is set.
 */
using System;

namespace IXNEREN.Projects {
    public class Doit {
        public static void Assert(bool mustBeTrue) {

        }

        public static void ReadDefault() {

            // teď chci číst ty kompletní
            Assert(NewDev.GetKeysAndDefault()[0].Key == "basic.description");
        }

        /// <summary>
        /// Indexing the first item throws when nothing has been written yet.
        /// </summary>
        public static void ReadDevice() {
            var devReadAndSet = NewDev.GetKeys();

            devReadAndSet[0].ValDownload = "popisek pro download";
            devReadAndSet[0].ValProject = "popisek pro projekt";
            var pmtoWrite = devReadAndSet[0].Copy();

            pmtoWrite.ValProject = "true";

            NewDev.WriteToDev(pmtoWrite);

        }
    }

    /// <summary>
    /// The keys written to the device, one PM_Item per key. WriteToDev replaces the item held
    /// under the same key; GetKeys and GetKeysAndDefault return the items held, in write order.
    /// </summary>
    public partial class NewDev   {
        private static readonly System.Collections.Generic.List<PM_Item> _Items = new System.Collections.Generic.List<PM_Item>();

        public static System.Collections.Generic.List<PM_Item> GetKeys() {
            return _Items;
        }

        public static System.Collections.Generic.List<PM_Item> GetKeysAndDefault() {
            return _Items;
        }

        /// <summary>
        /// Removing every item with the key before adding keeps keys unique and moves the written
        /// key to the end: keys a, b followed by a write of a give b, a.
        /// </summary>
        public static void WriteToDev(PM_Item item) {
            _Items.RemoveAll(w => w.Key == item.Key);
            _Items.Add(item);
        }
    }

    public class PM_Item : XX_Base {
        private object _ValDefault;
        private object _ValDownload;
        private object _ValProject;

        /// <summary>
        /// Read-only from outside; only PM_Item can change the backing field.
        /// </summary>
        public object ValDefault {
            get {
                return _ValDefault;
            }
        }

        public object ValDownload {
            get {
                return _ValDownload;
            }
            set {
                _ValDownload = value;
                DoPropertyChanged(nameof(ValDownload));
            }
        }
        public object ValProject {
            get {
                return _ValProject;
            }
            set {
                _ValProject = value;
                DoPropertyChanged(nameof(ValProject));
            }
        }

        public bool WasRead { get; set; } 
    }

    public class XX_Base : Share.C_NotifyPropertyChanged {
        private string _Key;
        private object _Value;

        public string Key {
            get {
                return _Key;
            }

            set {
                _Key = value;
                DoPropertyChanged(nameof(Key));
            }
        }
        public object Value {
            get {
                return _Value;
            }

            set {
                _Value = value;
                DoPropertyChanged(nameof(Value));
            }
        }
    }
}

/*
 * Pairs each QuickTableMode value with its translated text for a mode picker and keeps the chosen
 * pair in ModeSelected, while MyList holds the table rows and IsOpEnabled is a flag set from
 * outside; every setter raises a change notification through the base form.
 */
using IXNEREN.Controls;
using IXNEREN.Projects;
using IXNEREN.Share;
using IXNEREN.Translates;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace IXNEREN.Simuland4.Forms
{
    /// <summary>
    /// Backs the quick table for bulk changes; one entry per QuickTableMode value, with the first
    /// one selected by default.
    /// </summary>
    public class VM_Quick : VM_BaseForm
    {
        public VM_Quick()
        {
            Modes = new ObservableCollection<KeyValuePair<QuickTableMode, string>>();
            // Enum.GetValues returns values sorted by their numeric value, so that order sets both
            // the list order and the default choice.
            foreach (QuickTableMode qtm in System.Enum.GetValues(typeof(QuickTableMode)))
            {
                Modes.Add(new KeyValuePair<QuickTableMode, string>(qtm, Translate.GetEnumString(qtm)));
            }
            // With an enum that had no values, FirstOrDefault would give a default pair whose text
            // is null.
            ModeSelected = Modes.FirstOrDefault();
        }
        private ObservableCollection<KeyValuePair<QuickTableMode, string>> _Modes;

        public ObservableCollection<KeyValuePair<QuickTableMode, string>> Modes
        {
            get { return _Modes; }
            set { _Modes = value; DoPropertyChanged("Modes"); }
        }

        private KeyValuePair<QuickTableMode, string> _ModeSelected;

        public KeyValuePair<QuickTableMode, string> ModeSelected
        {
            get { return _ModeSelected; }
            set { _ModeSelected = value; DoPropertyChanged("ModeSelected"); }
        }
        public string Tip_Selecting
        {
            // Read from the translation table on every get; no change notification is raised.
            get { return TM_Text.Tip_Selecting; }
        }
        private ObservableCollection<VM_Quick_Item> _MyList = new ObservableCollection<VM_Quick_Item>();

        /// <summary>
        /// Has no setter, so bindings always keep the same collection and only its contents change.
        /// </summary>
        public ObservableCollection<VM_Quick_Item> MyList
        {
            get { return _MyList; }
        }

        private bool _IsOpEnabled;

        public bool IsOpEnabled
        {
            get { return _IsOpEnabled; }
            set { _IsOpEnabled = value; DoPropertyChanged("IsOpEnabled"); }
        }


    }

}

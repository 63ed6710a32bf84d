/*
 * Prepares the language-choice dialog: one list item per E_Language value with its translated text
 * and an enabled flag, plus translated captions for the form and its buttons. SelectedLanguage
 * raises a change notification when set; Languages and IsClosed are plain properties.
 */
using IXNEREN.Controls;
using IXNEREN.Share;
using IXNEREN.Translates;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;



namespace IXNEREN.Simuland4.Forms
{
    public class VM_Language : INotifyPropertyChanged
    {
        public VM_Language()
        {
            Languages = new List<Label_Language_Item>();
            foreach (E_Language em in typeof(E_Language).GetEnumValues())
            {
                Label_Language_Item item = new Label_Language_Item();
                item.Lang = em;
                item.Text = Translate.GetEnumString(em);
                Languages.Add(item);
                // A value without the Selectable attribute stays enabled; when it has one or more,
                // only the first instance's Selectable decides.
                var valueType = em.GetAttributeValue<SelectableAttribute>();
                if (valueType ==null || valueType.Count()==0|| valueType[0].Selectable)
                {
                    item.Enabled = true;
                }
                else
                {
                    item.Enabled = false;
                }
            }
            // IsClosed raises no notification, so a view does not see later changes to it through
            // binding.
            IsClosed = false;
        }
        public string Label_FormName
        {
            get
            {
                return TM_Text.Label_Language;
            }
        }
        public string Ok
        {
            get
            {
                return TM_Text.Ok;
            }
        }
        public string Cancel
        {
            get
            {
                return TM_Text.Cancel;
            }
        }
        /// <summary>
        /// True - Ha bezártuk az ablakot
        /// </summary>
        public bool IsClosed { get; set; }

        /// <summary>
        /// Starts at the enum's zero value until the view assigns one; the constructor does not
        /// pick it.
        /// </summary>
        private E_Language _SelectedLanguage;
        public E_Language SelectedLanguage
        {
            get { return _SelectedLanguage; }
            set
            {
                _SelectedLanguage = value;
                DoPropertyChanged("SelectedLanguage");
            }
        }
        public List<Label_Language_Item> Languages { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
        private void DoPropertyChanged(String pn)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(pn));
        }

    }
    /// <summary>
    /// Enabled defaults to true, so an item built outside VM_Language is selectable unless set
    /// otherwise.
    /// </summary>
    public class Label_Language_Item
    {
        public Label_Language_Item()
        {
            Enabled = true;
        }
        public string Text { get; set; }
        public E_Language Lang { get; set; }
        public bool Enabled { get; set; }
    }

}

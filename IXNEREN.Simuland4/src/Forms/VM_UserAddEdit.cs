/*
 * View model for creating or editing a Login: without a source it creates a new Login, otherwise
 * it edits the given one. Password and PasswordAgain exist only here, and whenever either changes
 * while both match, their Base64 SHA-256 hash is written to Source.PasswordHash. IDataErrorInfo
 * reports an empty username and mismatched passwords. IEditableObject edits a copy in editing mode
 * and merges it back on EndEdit. The access-level list offered to the UI omits enum values marked
 * ValueDoNotDisplay and shows translated names.
 */
using IXNEREN.Controls;
using IXNEREN.Share;
using IXNEREN.Simuland4.Forms;
using IXNEREN.Translates;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Dynamic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Simuland4.Forms
{
    public class VM_UserAddEdit : VM_BaseForm, IDataErrorInfo, IEditableObject
    {
        private bool _IsInEditingMode;
        /// <summary>
        /// Holds the original Login during an edit. It is set only in BeginEdit and read by
        /// CancelEdit and EndEdit, so those expect BeginEdit to have run first.
        /// </summary>
        private Login prevSource = null;
        private string _Password = string.Empty;
        private string _PasswordAgain = string.Empty;
        private string _TitleOfForm = TM_Text.Simuland;

        public VM_UserAddEdit(Login source = null)
        {
            // pr dodajanju
            if (source == null)
            {
                this.Source = new();
                this.IsInEditingMode = false;
                // A new user starts with the hash of the empty password, because _Password starts
                // as an empty string.
                this.Source.PasswordHash = this.PasswordSHA256String;
            }
            // pri urejanju
            else
            {
                this.Source = source;
                this.IsInEditingMode = true;
            }
            // Null means undecided; EndEdit restores the previous hash only when this is
            // explicitly false.
            this.PasswordChanged = null;

            this.PropertyChanged += VM_UserAdd_PropertyChanged;
        }
        private void VM_UserAdd_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(this.Password)
                || e.PropertyName == nameof(this.PasswordAgain))
            {
                // The hash is updated only while both fields match. With Password "abc" and
                // PasswordAgain "" nothing changes; once PasswordAgain becomes "abc", the hash of
                // "abc" is stored.
                if (this.PasswordsAreTheSame)
                {
                    this.Source.PasswordHash = this.PasswordSHA256String;
                }
            }
        }


        public Login Source { get; set; }
        public string Username
        {
            get => this.Source.Username;
            set
            {
                // Null is stored as an empty string, so the indexer's empty-string check also
                // catches a cleared field.
                if (value == null)
                    this.Source.Username = string.Empty;
                else
                    this.Source.Username = value;
                this.DoPropertyChanged();
            }
        }
        public string Password
        {
            get => _Password;
            set
            {
                _Password = value;

                this.DoPropertyChanged();
            }
        }
        public string PasswordAgain
        {
            get => _PasswordAgain;
            set
            {
                _PasswordAgain = value;

                this.DoPropertyChanged();
            }
        }

        private byte[] PasswordSHA256
        {
            get
            {
                // Hashes the UTF-8 bytes of Password and is computed afresh on every access.
                return SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(this.Password));
            }
        }
        public string PasswordSHA256String
        {
            get => Convert.ToBase64String(PasswordSHA256);
        }
        public bool PasswordsAreTheSame
        {
            // Ordinal, case-sensitive comparison; two empty fields count as the same.
            get => string.Equals(this.Password, this.PasswordAgain);
        }
        public IEnumerable AccessLevelsValues
        {
            // Rebuilt on every read. Keys are the boxed enum values and values are display text,
            // falling back to the description key when the resource lookup returns null or empty.
            get
            {
                var dict = new Dictionary<object, string>();

                foreach (var value in typeof(PermissionsLevels).GetEnumValues())
                {
                    // Preveri, ali vrednost nima atributa DoNotDisplayAttribute
                    bool hasDoNotDisplayAttribute = value.GetAttributeValue<ValueDoNotDisplayAttribute>().Count() > 0;

                    if (!hasDoNotDisplayAttribute)
                    {
                        // Pridobi string iz enuma in preprost prevod
                        string keyString = EnumExtensions.GetDescriptionFromValue<PermissionsLevels>(value);
                        string translateValue = Translates.TM_Text.ResourceManager.GetString(keyString);
                        dict[value] = string.IsNullOrEmpty(translateValue) ? keyString : translateValue;
                    }
                }

                return dict;
            }
        }
        public PermissionsLevels Level
        {
            get
            {
                // Reading Level while the stored level is Level4 rewrites it to Level1 through the
                // setter, which raises a change notification, before returning.
                if (this.Source.Permission.Level == PermissionsLevels.Level4)
                {
                    this.Level = PermissionsLevels.Level1;
                }
                return this.Source.Permission.Level;
            }
            set
            {
                 this.Source.Permission.Level = value;
                 this.DoPropertyChanged();
            }
        }
        public bool UseOwnPermissions
        {
            get => this.Source.UseOwnPermissions;
            set
            {
                this.Source.UseOwnPermissions = value;
                this.DoPropertyChanged();
            }
        }
        public string OwnPermissionsFile
        {
            get => this.Source.OwnPermissionsFile;
            set
            {
                this.Source.OwnPermissionsFile = value;
                this.DoPropertyChanged();
            }
        }


        /// <summary>
        /// Also notifies TitleOfForm, because the title is derived from this flag.
        /// </summary>
        public bool IsInEditingMode
        {
            get => _IsInEditingMode;
            set
            {
                _IsInEditingMode = value;
                this.DoPropertyChanged();
                this.DoPropertyChanged(nameof(this.TitleOfForm));
            }
        }
        public string TitleOfForm
        {
            get
            {
                if (this.IsInEditingMode)
                    return TM_Text.UserEdit;
                else
                    return TM_Text.UserCreate;
            }
        }


        public string Error { get => string.Empty; }

        /// <summary>
        /// Returns an empty string for valid or unchecked columns. Password and PasswordAgain share
        /// one rule, so both fields show the mismatch at the same time.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                string message = string.Empty;

                switch (columnName)
                {
                    case nameof(this.Username):
                        if (string.Equals(this.Username, ""))
                            message = TM_Text.UsernameIsRequred;
                        break;
                    case nameof(this.Password):
                    case nameof(this.PasswordAgain):
                        if (!string.Equals(this.Password, this.PasswordAgain))
                            message = TM_Text.PasswordsAreDifferent;
                        break;
                }

                return message;
            }
        }


        /// <summary>
        /// Later edits go to a copy while the original is kept in prevSource. Outside editing mode
        /// nothing is copied, so edits to a new user apply directly.
        /// </summary>
        public void BeginEdit()
        {
            if (this.IsInEditingMode)
            {
                this.prevSource = this.Source;
                this.Source = this.Source.Copy();
            }
        }

        /// <summary>
        /// Points Source back at the original; the edited copy is discarded.
        /// </summary>
        public void CancelEdit()
        {
            if (this.IsInEditingMode)
            {
                this.Source = this.prevSource;
            }
        }

        /// <summary>
        /// Merges the copy into the original with ImportFrom. Only when that returns true does
        /// Source point back to the original. If PasswordChanged is false, the hash captured before
        /// the merge is put back so the merge cannot change the password. When ImportFrom returns
        /// false, Source stays the copy.
        /// </summary>
        public void EndEdit()
        {
            if (this.IsInEditingMode)
            {
                string prevPasswordHash = this.prevSource.PasswordHash;
                if (this.prevSource.ImportFrom(this.Source))
                {
                    this.Source = this.prevSource;
                    if (this.PasswordChanged == false)
                    {
                        this.Source.PasswordHash = prevPasswordHash;
                    }
                }
            }
        }
        public bool? PasswordChanged { get; set; }
    }
}

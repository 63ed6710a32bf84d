/*
 * Holds the access state of one configuration entry for WPF binding: Key names the entry,
 * Permissions supplies the rules, and CalcAccess turns the matching UserPermission into
 * Visibility, IsReadable and IsEditable. The work is lazy: assigning Key or Permissions clears a
 * flag, and the next read of any of the three access properties recalculates once and raises their
 * change notifications. Each access property can be pinned by a nullable override that wins over
 * the calculated value. ShowKeys is a dependency property whose change tells bindings to re-read
 * the text properties.
 */
using System;
using IXNEREN.Share;
using IXNEREN.Simuland4.Devices;
using System.Windows;

namespace IXNEREN.Projects
{
    public class PermissionsObject : DependencyObject, System.ComponentModel.INotifyPropertyChanged
    {
        public PermissionsObject()
        { 
        }

        #region Key
        private string _Key;
        public string Key
        {
            get
            {
                return _Key;
            }
            set
            {
                if (value != null)
                {
                    // Clearing the flag makes the next Visibility, IsReadable or IsEditable read
                    // look the new key up again; a null value leaves both the key and the flag
                    // untouched but still raises the notification.
                    _isCalculated = false;
                    int pos1 = value.IndexOf('[');
                    int pos2 = value.IndexOf(']');
                    // Anything from the first '[' on is dropped, so "Dimmer[2]" gives pos1 6 and
                    // stores "Dimmer"; only the presence of both brackets is checked, not their
                    // order.
                    if (pos1 != -1 && pos2 != -1)
                    {
                        _Key = value.Substring(0, pos1);
                    }
                    else
                    {
                        _Key = value;
                    }
                }
                DoPropertyChanged("Key");

            }
        }
        #region DependencyProperty ShowKeys
        public bool ShowKeys
        {
            get { return (bool)GetValue(ShowKeysProperty); }
            set { SetValue(ShowKeysProperty, value); }
        }
        public static readonly DependencyProperty ShowKeysProperty =
           DependencyProperty.Register("ShowKeys", typeof(bool), typeof(PermissionsObject), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(ShowKeysPropertyChanged)));

        /// <summary>
        /// Raised so bindings re-read the text properties that depend on ShowKeys;
        /// VM_Val_Item.ItemText, for one, returns Key while ShowKeys is true.
        /// </summary>
        private static void ShowKeysPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            (sender as PermissionsObject).DoPropertyChanged("GroupText");
            (sender as PermissionsObject).DoPropertyChanged("ItemText");
            (sender as PermissionsObject).DoPropertyChanged("GroupTextIsEditable");
        }
        #endregion DependencyProperty ShowKeys

        #endregion Key

        #region Visibility and Access
        protected Visibility _Visibility = Visibility.Visible;
        public Visibility Visibility
        {
            get
            {
                // Runs the lazy calculation first, so the stored value is current before the
                // override is considered.
                CalcAccess();

                if (OverrideVisibility != null)
                {
                    return (Visibility)_overrideVisibility;
                }
                return _Visibility;
            }
            set
            {
                // A value set here holds only until the next recalculation, which follows a new
                // Key or Permissions assignment.
                _Visibility = value;
                DoPropertyChanged("Visibility");
            }
        }
        /// <summary>
        /// When not null, this replaces the calculated Visibility; setting it back to null returns
        /// to the calculated value.
        /// </summary>
        Visibility? _overrideVisibility = null;
        public Visibility? OverrideVisibility
        {
            get
            {
                return _overrideVisibility;
            }
            set
            {
                // Notifies under the name of the public property, and only when the value really
                // changes.
                if (_overrideVisibility != value)
                {
                    _overrideVisibility = value;
                    DoPropertyChanged("Visibility");
                }
            }
        }

        protected bool _IsEditable = true;
        public bool IsEditable
        {
            get
            {
                CalcAccess();

                if (OverrideIsEditable != null)
                {
                    return (bool)_overrideIsEditable;
                }
                return _IsEditable;
            }
            set
            {
                _IsEditable = value;
                DoPropertyChanged("IsEditable");

            }
        }
        bool? _overrideIsEditable = null;
        public bool? OverrideIsEditable
        {
            get
            {
                return _overrideIsEditable;
            }
            set
            {
                if (_overrideIsEditable != value)
                {
                    _overrideIsEditable = value;
                    DoPropertyChanged("IsEditable");
                }
            }
        }


        protected bool _IsReadable = true;
        public bool IsReadable
        {
            get
            {
                CalcAccess();

                if (OverrideIsReadable != null)
                {
                    return (bool)_overrideIsReadable;
                }
                return _IsReadable;
            }
            set
            {
                _IsReadable = value;
                DoPropertyChanged("IsReadable");
            }
        }
        bool? _overrideIsReadable = null;
        public bool? OverrideIsReadable
        {
            get
            {
                return _overrideIsReadable;
            }
            set
            {
                if (_overrideIsReadable != value)
                {
                    _overrideIsReadable = value;
                    DoPropertyChanged("IsReadable");
                }
            }
        }
        #endregion Visibility and Access

        #region Permissions
        PermissionSettings _Permissions;
        public PermissionSettings Permissions
        {
            get
            {
                // An empty PermissionSettings is created on demand so CalcAccess always has one to
                // query; creating it clears the flag so the access is worked out again.
                if (_Permissions == null)
                {
                    _Permissions = new PermissionSettings();
                    _isCalculated = false;
                }
                return _Permissions;
            }
            set
            {
                _Permissions = value;
                _isCalculated = false;
                DoPropertyChanged("Permissions");
            }
        }
        /// <summary>
        /// True once the access values match the current Key and Permissions; assigning either of
        /// them resets it.
        /// </summary>
        private bool _isCalculated = false;
        /// <summary>
        /// With no Key it returns without setting the flag, so the values keep their defaults and
        /// every later read tries again. If Permissions was still null, its getter creates an empty
        /// one and clears the flag again, so the next read recalculates once more.
        /// </summary>
        protected virtual void CalcAccess()
        {
            try
            {
                if (_isCalculated == false)
                {
                    if (Key == null)
                    {
                        return;
                    }
                    // The flag is set before the notifications below, so handlers that read the
                    // access properties again get the stored values instead of starting another
                    // calculation.
                    _isCalculated = true;
                    // An entry for the key wins over the blanket AllowAll and DenyAll settings.
                    if (Permissions.FilteredList.ContainsKey(Key))
                    {
                        UserPermission aup = Permissions.FilteredList[Key];
                        if (aup != null)
                        {
                            //Set the visibility of this item base on the current permissions
                            if (aup.CanRead == true || aup.CanWrite == true)
                            {
                                _Visibility = System.Windows.Visibility.Visible;
                            }
                            else
                            {
                                _Visibility = System.Windows.Visibility.Collapsed;
                            }
                            //Set the readability of this item base on the current permissions
                            if (aup.CanRead == true)
                            {
                                _IsReadable = true;
                            }
                            else
                            {
                                _IsReadable = false;
                            }
                            //Set the enabled of this item base on the current permissions
                            if (aup.CanWrite == true)
                            {
                                _IsEditable = true;
                            }
                            else
                            {
                                _IsEditable = false;
                            }
                        }
                    }
                    else
                    {
                        // AllowAll is checked before DenyAll; if neither is set, the three values
                        // stay as they were, which for a new object is visible, readable and
                        // editable.
                        if (Permissions.AllowAll == true)
                        {
                            _Visibility = System.Windows.Visibility.Visible;
                            _IsReadable = true;
                            _IsEditable = true;
                        }
                        else if (Permissions.DenyAll == true)
                        {
                            _Visibility = System.Windows.Visibility.Collapsed;
                            _IsReadable = false;
                            _IsEditable = false;
                        }
                    }
                    // These notifications are raised even when nothing changed, including when the
                    // entry is found but is null.
                    DoPropertyChanged("Visibility");
                    DoPropertyChanged("IsReadable");
                    DoPropertyChanged("IsEditable");
                }
            }
            catch (Exception)
            {
                // Breaks only under a debugger; clearing the flag makes the next read try the
                // calculation again.
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    System.Diagnostics.Debugger.Break();
                }
                _isCalculated = false;
            }
        }
        #endregion Permissions

        #region PropertyChanged DoPropertyChanged
        /// <summary>
        /// The on property changed event
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Do the property changed event to notify the world
        /// </summary>
        /// <param name="pn">The property name</param>
        protected void DoPropertyChanged(string pn)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(pn));
            }
        }
        #endregion PropertyChanged DoPropertyChanged
    }
}

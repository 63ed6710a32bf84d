/*
 * Describes one config item identified by a string key, with up to three values of the same type:
 * a default, a download value and a project value. Each setter raises a change notification. The
 * value setters also raise flags telling whether that value has been set, since the value alone
 * can't tell an unset value from one set to the type's default. CI_Bool and CI_String close the
 * generic item over bool and string without adding members.
 */
using IXNEREN.Share;
using System;

namespace IXNEREN.Projects
{
    public class CK_Base : C_NotifyPropertyChanged
    {
        string _StringKey;
        public string StringKey
        {
            get
            {
                return _StringKey;
            }
            set
            {
                _StringKey = value;
                DoPropertyChanged("StringKey");
            }
        }
    }

    public class CI_Base : C_NotifyPropertyChanged
    {
        CK_Base _MyKey;
        public CK_Base MyKey
        {
            get
            {
                return _MyKey;
            }
            set
            {
                _MyKey = value;
                DoPropertyChanged("MyKey");
            }
        }
    }

    public class CI_Gen<TValue> : CI_Base
    {
        TValue _DefaultValue;
        TValue _DownloadValue;
        TValue _ProjectValue;
        bool _IsLockedDefault;
        bool _HasDownloadValue;
        bool _HasProjectValue;

        public TValue DefaultValue
        {
            get
            {
                return _DefaultValue;
            }
            set
            {
                // The default can be set once: the first assignment sets IsLockedDefault, and a
                // second throws unless IsLockedDefault has been set back to false.
                if (IsLockedDefault)
                {
                    throw new Exception("TODO: IsLockedDefault");
                }
                _DefaultValue = value;
                DoPropertyChanged("DefaultValue");
                IsLockedDefault = true;
            }
        }

        public TValue DownloadValue
        {
            get
            {
                return _DownloadValue;
            }
            set
            {
                _DownloadValue = value;
                // The flag is raised before the value's own notification, so a listener on
                // DownloadValue already sees HasDownloadValue true. Nothing here clears the flag,
                // even when the value is set to its type default.
                HasDownloadValue = true;
                DoPropertyChanged("DownloadValue");
            }
        }

        public TValue ProjectValue
        {
            get
            {
                return _ProjectValue;
            }
            set
            {
                _ProjectValue = value;
                // Same order as DownloadValue: HasProjectValue is true before ProjectValue's
                // notification fires.
                HasProjectValue = true;
                DoPropertyChanged("ProjectValue");
            }
        }

        public bool IsLockedDefault
        {
            get
            {
                return _IsLockedDefault;
            }
            set
            {
                _IsLockedDefault = value;
                DoPropertyChanged("IsLockedDefault");
            }
        }

        public bool HasDownloadValue
        {
            get
            {
                return _HasDownloadValue;
            }
            set
            {
                _HasDownloadValue = value;
                DoPropertyChanged("HasDownloadValue");
            }
        }

        public bool HasProjectValue
        {
            get
            {
                return _HasProjectValue;
            }
            set
            {
                _HasProjectValue = value;
                DoPropertyChanged("HasProjectValue");
            }
        }
    }

    public class CI_Bool : CI_Gen<bool>
    {
    }

    public class CI_String : CI_Gen<string>
    {
    }
}

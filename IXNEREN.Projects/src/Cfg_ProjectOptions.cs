/*
 * Holds project-level options: a Cfg_ProjectOptions owns one Cfg_UserViewDevice, whose three
 * visibility flags all start true. Every setter stores the value first and then passes the
 * property name to DoPropertyChanged from Cfg_Base, whether or not the value changed.
 */
using System.Xml.Serialization;
using ShareIxneren;

namespace IXNEREN.Projects
{
    public class Cfg_ProjectOptions : Cfg_Base
    {
        /// <summary>
        /// Starts as a fresh instance, so UserViewDevice is non-null until a caller assigns null.
        /// </summary>
        private Cfg_UserViewDevice _UserViewDevice = new Cfg_UserViewDevice();
        public Cfg_UserViewDevice UserViewDevice
        {
            get { return _UserViewDevice; }
            set
            {
                // The name is a string literal, not nameof, so it has to be updated by hand if the
                // property is renamed.
                _UserViewDevice = value; DoPropertyChanged("UserViewDevice");
            }
        }
    }

    /// <summary>
    /// Three flags with no MAC flag, unlike DeviceLabel, which keeps a separate IsMACVisible.
    /// </summary>
    public class Cfg_UserViewDevice : Cfg_Base
    {
        private bool _IsProductVisible      = true;
        public bool IsProductVisible
        {
            get { return _IsProductVisible; }
            set { _IsProductVisible = value; DoPropertyChanged(nameof(IsProductVisible)); }
        }

        private bool _IsIpVisible           = true;
        public bool IsIpVisible
        {
            get { return _IsIpVisible; }
            set { _IsIpVisible = value; DoPropertyChanged(nameof(IsIpVisible)); }
        }

        private bool _IsDescriptionVisible  = true;
        public bool IsDescriptionVisible
        {
            get { return _IsDescriptionVisible; }
            set { _IsDescriptionVisible = value; DoPropertyChanged(nameof(IsDescriptionVisible)); }
        }
    }
}

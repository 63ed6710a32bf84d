using IXNEREN.Simuland4.Properties;
using System;
using IXNEREN.Share;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Projects;

namespace IXNEREN.Simuland4
{
    #region program settings

    /// <summary>
    /// Settings pro user device = Device po nacteni simsave
    /// </summary>
    [Serializable]
    public class ProgramDeviceSettings
    {
        #region members

        private bool _checkObsoleteFirmwares;

        #endregion members

        #region constructors

        /// <summary>
        /// Starts from the stored application setting so a new instance reflects the persisted
        /// value.
        /// </summary>
        public ProgramDeviceSettings()
        {
            _checkObsoleteFirmwares = Projects.Properties.Settings.Default.CheckObsoleteFirmwares;
        }

        #endregion constructors

        #region public properties

        /// <summary>
        /// The setter writes through to the application settings immediately; the value is
        /// persisted only when those settings are saved.
        /// </summary>
        public bool CheckObsoleteFirmwares
        {
            get { return _checkObsoleteFirmwares; }
            set
            {
                _checkObsoleteFirmwares = value;
                Projects.Properties.Settings.Default.CheckObsoleteFirmwares = _checkObsoleteFirmwares;
            }
        }

        #endregion public properties
    }

    /// <summary>
    /// Settings programu.
    /// </summary>
    [Serializable]
    public class ProgramSettings
    {
        #region constructors

        public ProgramSettings()
        {
            Device = new ProgramDeviceSettings();
        }

        #endregion constructors

        #region public properties

        public ProgramDeviceSettings Device { get; set; }

        #endregion public properties
    }

    #endregion program settings

    /// <summary>
    /// Settings jednotlivých pohledů.
    /// </summary>
    [Serializable]
    public class ViewSettings
    {
        #region members

        private DeviceLabel _deviceLabel;

        #endregion members

        #region constructors

        /// <summary>
        /// Initialised from the stored DeviceLabel setting.
        /// </summary>
        public ViewSettings()
        {
            DeviceLabel = Projects.Properties.Settings.Default.DeviceLabel;
        }

        #endregion constructors

        #region public properties

        /// <summary>
        /// The setter writes the four flags through to the application settings' DeviceLabel, which
        /// the device labels read, and then holds that object, so later edits of its flags reach
        /// the labels at once; they are persisted only when the settings are saved.
        /// </summary>
        public DeviceLabel DeviceLabel
        {
            get { return _deviceLabel; }
            set
            {
                _deviceLabel = Projects.Properties.Settings.Default.DeviceLabel;
                _deviceLabel.IsProductVisible = value.IsProductVisible;
                _deviceLabel.IsIPVisible = value.IsIPVisible;
                _deviceLabel.IsMACVisible = value.IsMACVisible;
                _deviceLabel.IsDescriptionVisible = value.IsDescriptionVisible;
            }
        }
        #endregion
    }

    /// <summary>
    /// Nadřazené settings programu a pohledů.
    /// </summary>
    [Serializable]
    public class SettingsBase
    {
        #region constructors

        public SettingsBase()
        {
            Program = new ProgramSettings();
            View = new ViewSettings();
        }

        #endregion constructors

        #region public properties

        public ProgramSettings Program { get; set; }
        public ViewSettings View { get; set; }

        #endregion public properties
    }
}

using System;
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Stav SFP modulu - bazova trida
    /// </summary>
    public class SfpBaseStatus : BaseStatus
    {
    }

    /// <summary>
    /// Holds the raw EEPROM contents of an SFP module and whether a module is present; both values
    /// go through the shared ReadProperty and WriteProperty store of BaseStatus.
    /// </summary>
    public class SfpEepromStatus : SfpBaseStatus
    {
        /// <summary>
        /// Data EEPROM SFP modulu
        /// </summary>
        [ValueMemo]
        public String EeData
        {
            // The getter casts the stored object to String, so a value of any other type stored
            // under this name would throw on read.
            get { return (String)ReadProperty(() => this.EeData); }
            set { WriteProperty(() => this.EeData, value); }
        }

        /// <summary>
        /// Detekce SFP modulu
        /// </summary>
        public bool Detected
        {
            // The cast to bool unboxes the stored value, so reading the property when nothing of
            // type bool is stored under this name throws.
            get { return (bool)ReadProperty(() => Detected); }
            set { WriteProperty(() => Detected, value); }
        }
    }
}

/*
 * Holds one row of the EZA unit table: an enabled flag, a bus address and a short description.
 * Each is read and written through the inherited property store, and attributes bound the address
 * and the description length.
 */
using IXNEREN.Share;
using System;

namespace IXNEREN.Simuland4.Devices
{
    //-----------------------------------------------------------------------------
    /// <summary>EZA ユニットテーブル設定クラス</summary>
    public class AppEzaUnitsTableConfig : AppEzaBaseConfig
    {
        /// <summary>有効</summary>
        public Boolean Enabled
        {
            get { return (Boolean)ReadProperty(() => Enabled); }
            set { WriteProperty(() => Enabled, value); }
        }

        /// <summary>アドレス値</summary>
        [ValueMinValue(0), ValueMaxValue(255)]
        public Int32 Address
        {
            // The attributes limit the address to 0 through 255, the range of one byte, so 256
            // lies above the maximum.
            get { return (Int32)ReadProperty(() => Address); }
            set { WriteProperty(() => Address, value); }
        }

        /// <summary>デバイス説明</summary>
        [TextValueControlMaxLength(16)]
        public String Description
        {
            // The text control attribute caps the description at 16 characters.
            get { return (String)ReadProperty(() => Description); }
            set { WriteProperty(() => Description, value); }
        }
    }

    //-----------------------------------------------------------------------------
}

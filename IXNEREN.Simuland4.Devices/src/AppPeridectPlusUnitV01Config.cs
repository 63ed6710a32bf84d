/*
 * Holds the connection settings of one PeridectPlus unit: an enable flag, the unit's IP address,
 * login credentials and a negotiation key. Each value goes through ReadProperty and WriteProperty
 * into the inherited property store. The text length caps come from the attributes, and the hidden
 * name and index come from AppPeridectPlusUnitBaseConfig.
 */
using System;

using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>PeridectPlusUnit設定クラス</summary>
    public class AppPeridectPlusUnitV01Config : AppPeridectPlusUnitBaseConfig
    {
        /// <summary>有効化</summary>
        public Boolean Enable
        {
            get { return (Boolean)ReadProperty(() => Enable); }
            set { WriteProperty(() => Enable, value); }
        }

        /// <summary>IPアドレス</summary>
        public IpAddr IpAddress
        {
            // The cast from object lets a null pass through, but a stored value of any type other
            // than IpAddr throws.
            get { return (IpAddr)ReadProperty(() => IpAddress); }
            set { WriteProperty(() => IpAddress, value); }
        }

        /// <summary>ユーザ名</summary>
        /// <remarks>PeridectPlus側のオブジェクトは20文字制限だが、Simuland3仕様に従い32文字とした</remarks>
        [TextValueControlMaxLength(32)]
        public String Username
        {
            get { return (String)ReadProperty(() => Username); }
            set { WriteProperty(() => Username, value); }
        }

        /// <summary>パスワード</summary>
        /// <remarks>PeridectPlus側のオブジェクトに記述がなかったので、Simuland3仕様に従い32文字とした</remarks>
        [TextValueControlMaxLength(32)]
        public String Password
        {
            // The password is stored and returned as a plain String through the same property
            // store as the other fields.
            get { return (String)ReadProperty(() => Password); }
            set { WriteProperty(() => Password, value); }
        }

        /// <summary>折衝キー</summary>
        [TextValueControlMaxLength(39)]
        public String RtuKey
        {
            // The text control attribute caps the key at 39 characters.
            get { return (String)ReadProperty(() => RtuKey); }
            set { WriteProperty(() => RtuKey, value); }
        }
    }

    //-----------------------------------------------------------------------------
}

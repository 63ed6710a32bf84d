/*
 * Terminal settings holding an enable password plus a property that stores nothing. Its get yields
 * null and its set discards the value, so it only carries its password-change button attribute.
 */
using System;
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    public class CliTerminalSettingsV02Config : CliTerminalSettingsBaseConfig
    {
        /// <summary>
        /// Declares SHA-384 hashing, a 1024-character limit, visibility by default and WPF text
        /// wrapping for this field.
        /// </summary>
        [PasswordValue(HashType = CryptGenerator_PasswordHashType.Sha384, IsPasswordVisibleByDefault = true, MaxLength = 1024, PasswordWrapping = System.Windows.TextWrapping.Wrap)]
        [ValueReadOnly("EnablePassword", true)]
        public String EnablePassword
        {
            get { return (String)ReadProperty(() => EnablePassword); }
            set { WriteProperty(() => EnablePassword, value); }
        }

        [ValueButton(ValueButtonEnum.PasswordChange)]
        [ValueDoNotDisplay]
        public object PasswordChangeButtonDummyVal
        {
            get { return null; }
            set { return; }
        }
    }
}

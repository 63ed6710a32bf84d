/*
 * Declares the abstract user table base, which is labelled through ILabel_AaaUserTable and marked
 * with IEditableTable, and the V02 user row. A row stores a username and a password string in the
 * inherited property store. A dummy property carries the button used to change the password on the
 * settings screen.
 */
using IXNEREN.Share;
using System;

namespace IXNEREN.Simuland4.Devices
{
    //-----------------------------------------------------------------------------
    public abstract class UsersTableBaseConfig : IndexConfig, ILabel_AaaUserTable, IEditableTable
    {
    }

    //-----------------------------------------------------------------------------
    /// <summary>認可ユーザテーブル設定クラス</summary>
    public class UsersTableV02Config : UsersTableBaseConfig
    {
        /// <summary>ユーザ名</summary>
        [TextValueControlMaxLength(32)]
        public String Username
        {
            get { return (String)ReadProperty(() => Username); }
            set { WriteProperty(() => Username, value); }
        }

        /// <summary>ユーザパスワードを表す文字列</summary>
        [PasswordValue(HashType = CryptGenerator_PasswordHashType.AES256, PasswordWrapping = System.Windows.TextWrapping.Wrap,
            MaxLength = 1024, IsPasswordVisibleByDefault = true)]
        [ValueReadOnly(nameof(Password), true)]
        public String Password
        {
            // The PasswordValue attribute sets the AES256 type, wrapping, a 1024-character maximum
            // and visibility by default, and ValueReadOnly is applied with true. Under these
            // attributes the value is changed from the button below rather than typed in directly.
            get { return (String)ReadProperty(() => Password); }
            set { WriteProperty(() => Password, value); }
        }

        /// <summary>設定画面上でパスワード変更をするための、ダミー変数、表示専用。</summary>
        [ValueButton(ValueButtonEnum.PasswordChange)]
        [ValueDoNotDisplay]
        public Object PasswordChangeButtonDummyVal
        {
            // The getter always returns null and the setter discards its input, so nothing is
            // stored in the property store; the property exists only to carry the PasswordChange
            // button attribute.
            get { return null; }
            set { }
        }
    }
    //-----------------------------------------------------------------------------
}

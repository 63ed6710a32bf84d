/*
 * Holds one user account: name, password hash and permissions, serialized as the Login data
 * contract. Two logins are equal when their username and password hash both match exactly, and the
 * permission fields take no part in equality. ImportFrom copies another account's values into this
 * one.
 */
using System.Runtime.Serialization;
namespace IXNEREN.Simuland4
{

    [DataContractAttribute(Name="Login")]
    public class Login
    {
        #region Get/Set

        [DataMemberAttribute]
        public string Username { get; set; }
        [DataMemberAttribute]
        public string PasswordHash { get; set; }

        /// <summary>
        /// Not a data member, so it is never serialized; the getter replaces null with an empty
        /// array.
        /// </summary>
        private byte[] _CryptHashBytes;
        public byte[] CryptHashBytes { get { if (_CryptHashBytes == null) _CryptHashBytes = new byte[0]; return _CryptHashBytes; } set { _CryptHashBytes = value; } }
        
        [DataMemberAttribute]
        public UserPermission Permission { get; set; }
        [DataMemberAttribute]
        public bool UseOwnPermissions { get; set; }
        [DataMemberAttribute]
        public string OwnPermissionsFile { get; set; }

        #endregion


        #region Constructor

        public Login()
        {
            // Leaves Permission and PasswordHash non-null; Username stays null unless the other
            // constructor sets it.
            Permission = new UserPermission();
            PasswordHash = string.Empty;
        }

        public Login(string username, string passwordHash)
            : this()
        {
            this.Username = username;
            this.PasswordHash = passwordHash;
        }


        #endregion


        #region Functions

        public override int GetHashCode()
        {
            return Username.GetHashCode() + PasswordHash.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (!(obj is Login))
            {
                return false;
            }

            Login login = (Login)obj;
            if (string.Equals(login.Username, Username) && string.Equals(login.PasswordHash, PasswordHash))
            {
                return true;
            }
            return false;
        }

        public bool ImportFrom(Login source)
        {
            if (source == null) return false;
            try
            {
                this.Username = source.Username;
                this.PasswordHash = source.PasswordHash;

                if (this.Permission != null)
                {
                    // Permission is imported only when this login already has one; if the source
                    // has none the import fails and Permission becomes null.
                    if (!this.Permission.ImportFrom(source.Permission))
                    {
                        this.Permission = null;
                    }
                }
                this.UseOwnPermissions = source.UseOwnPermissions;
                this.OwnPermissionsFile = source.OwnPermissionsFile;

                // Returns true even when Permission was set to null above; only an exception while
                // copying makes it false.
                return true;
            }
            catch
            {

            }
            return false;
        }


        #endregion

    }
}

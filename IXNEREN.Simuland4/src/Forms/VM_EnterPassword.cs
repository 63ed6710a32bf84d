/*
 * Holds a password typed into a form and offers its SHA-256 hash taken over the password's UTF-8
 * bytes.
 */
using IXNEREN.Controls;
using IXNEREN.Projects;
using IXNEREN.Share;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Translates;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Controls;



namespace IXNEREN.Simuland4.Forms
{
    public class VM_EnterPassword : VM_BaseForm
    {
        public VM_EnterPassword()
        {
        }
        private string _Password;
        public string Password
        {
            get { return _Password; }
            set
            {
                _Password = value;
                DoPropertyChanged("Password");
            }
        }

        /// <summary>
        /// Recomputed on each read as a new 32-byte array; reading it while Password is null throws
        /// from GetBytes.
        /// </summary>
        public byte[] PasswordSHA256
        {
            get
            {
                var sha256 = SHA256.Create();
                return sha256.ComputeHash(Encoding.UTF8.GetBytes(this.Password));
            }
        }
    }
}

/*
 * Gates access behind a password. ShowPasswordPrompt first tries a value cached in a static field,
 * or one read from a per-user file encrypted with the Windows data protection API. If neither is
 * accepted, it shows a modal window hosting ArgPasswordBox. When that window closes, the typed
 * text is checked by deriving a PBKDF2 hash with a fixed salt and iteration count and comparing it
 * byte for byte with a stored hash. The result goes back to the caller, and a failed check also
 * shows an error box.
 */
using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Security.Cryptography;
using System.Collections;
using IXNEREN.Share.MessageBox;

namespace IXNEREN.Share
{
    public class ArgProtector
    {
        /// <summary>
        /// Process-wide cache. It is set only from the saved file, never from the prompt, and the
        /// early return accepts it only when it equals the HASH text exactly.
        /// </summary>
        private static string _sessionPassword;

        private const string SALT = "0lkZFT4bE2j+wq7FUKcGhkDvUY9A+wc7/Y97m5Uxs7Y=";
        private const int SALT_LENGTH = 32;
        private const string HASH = "EIw0vIydGXQOau8IG1ha3rlPprfC8uMHehIWjE6a5tAlBWLRYIBpwXeXN/xFqr7V2HHOUVtjOwtt3biwWDO1KA==";
        private const int HASH_LENGTH = 64;
        private const int ITER_COUNT = 100000;

        private static readonly byte[] HASH_BYTES = Convert.FromBase64String(HASH);
        public static bool ShowPasswordPrompt()
        {
            // Check if the password has already been entered
            if (!string.IsNullOrWhiteSpace(_sessionPassword))
            {
                if (_sessionPassword.Equals(HASH))
                    return true; // Password has already been entered
            }
            else
            {
                // Password was saved in file so check it
                if (TryRetrievePassword(out string savedPassword))
                {
                    _sessionPassword = savedPassword;
                    if (_sessionPassword.Equals(HASH))
                        return true;
                }
            }

            // Password has not been entered
            var retRes = true;
            // Any exception while building or showing the window makes the method return false.
            try
            {
                var pwdPromptWindow = new Window
                {
                    Title = "Password Required",
                    Width = 260,
                    Height = 160,
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    ShowActivated = true
                };

                var pwdBox = new ArgPasswordBox();

                // Enter closes the window, which runs the same verification as closing it any
                // other way.
                pwdPromptWindow.KeyDown += (s, e) =>
                {
                    if (e.Key == Key.Return)
                    {
                        pwdPromptWindow.Close();
                        e.Handled = true;
                    }
                };

                pwdPromptWindow.Content = pwdBox;
                // Verification runs in Closed, so closing from the title bar also checks whatever
                // was typed, including an empty string. ShowDialog returns only after this handler
                // has run, so retRes is already final when it is returned below.
                pwdPromptWindow.Closed += (s, e) =>
                {
                    if (!VerifyPassword(pwdBox.Password))
                    {
                        retRes = false;
                        WPFMessageBox.Show("Bad password.", "Acces denied", IXNEREN.Share.MessageBox.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                    }
                };

                pwdPromptWindow.ShowDialog();
            }
            catch (Exception)
            {
                return false;
            }

            return retRes;
        }

        #region crypt
        /// <summary>
        /// PBKDF2 through Rfc2898DeriveBytes with that constructor's default hash algorithm. The
        /// first hashLength bytes of the derived stream are returned.
        /// </summary>
        private static byte[] HashPassword(string password, byte[] salt, int iterations, int hashLength)
        {
            using var pbkdf2 = new Rfc2898DeriveBytes(password, salt, iterations);
            return pbkdf2.GetBytes(hashLength);
        }

        /// <summary>
        /// Derives HASH_LENGTH (64) bytes from the decoded SALT using ITER_COUNT rounds, then
        /// compares them element by element with HASH_BYTES. Any exception during derivation yields
        /// false instead of propagating.
        /// </summary>
        private static bool VerifyPassword(string password)
        {
            try
            {
                var hash = HashPassword(password, Convert.FromBase64String(SALT), ITER_COUNT, HASH_LENGTH);
                return StructuralComparisons.StructuralEqualityComparer.Equals(hash, HASH_BYTES);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads pwd.dat from a fixed subfolder of the roaming application data folder and decrypts
        /// it with CurrentUser scope and no extra entropy, then decodes the result as UTF-8. A
        /// missing file, undecryptable data or any other failure returns false with password left
        /// null.
        /// </summary>
        private static bool TryRetrievePassword(out string password)
        {
            password = null;
            string ixnerenFolder = null;

            try
            {
                ixnerenFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Rensatix.v4");
                var encriptedData = File.ReadAllBytes(Path.Combine(ixnerenFolder, "pwd.dat"));
                var decryptedData = ProtectedData.Unprotect(encriptedData, null, DataProtectionScope.CurrentUser);
                password = Encoding.UTF8.GetString(decryptedData);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
        #endregion
    }
}

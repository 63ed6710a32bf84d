/*
 * Keeps the list of user accounts and the rules for adding, removing and checking them, and loads
 * the table from an XML file with DataContractSerializer. Deserialization hands the stored list to
 * the ListXML setter, and List adopts it the first time it is read; serialization writes List back
 * through the ListXML getter. An account named admin gets special handling: it is created with a
 * fixed default hash, counted apart for single-user mode and compared with that hash to tell
 * whether its password was changed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;

namespace IXNEREN.Simuland4
{
    [DataContractAttribute]
    public class LoginTable
    {
        #region Errors
        public class EmptyUsername : Exception
        {
            public EmptyUsername()
            {
            }
        }

        public class UsernameExists : Exception
        {
            public UsernameExists()
            {
            }
        }

        #endregion


        #region Get/Set

        private ObservableCollection<Login> _list;

        public ObservableCollection<Login> List
        {
            get
            {
                // Built lazily, once: if List is read before listXML is set, a new empty
                // collection is kept and a later listXML value is not picked up.
                if (_list == null)
                {
                    if (listXML != null)
                        _list = listXML;
                    else
                        _list = new ObservableCollection<Login>();
                }
                return _list;
            }
            
        }

        private ObservableCollection<Login> listXML;
        [DataMemberAttribute]
        public ObservableCollection<Login> ListXML { get { return List;} set { listXML = value; } }


        #endregion


        #region Functions

        public void CreateNewUser(Login login)
        {
            if (login.Username == string.Empty)
                throw new EmptyUsername();

            // The duplicate check compares usernames ordinally and case-sensitively, so 'Bob' and
            // 'bob' can both exist.
            if (List.Any(x => string.Equals(x.Username, login.Username)))
                throw new UsernameExists();

            List.Add(login);
        }

        public void CheckAndCreateAdminAccount()
        {
            if (!List.Any(x => x.Username == "admin"))
            {
                // Added only when no admin account exists, so an admin whose password was changed
                // keeps it.
                Login login = new Login("admin", "47FGKsj8DDKg+/TDfP+7ICjfArItf1KQbQHTN9iEnDZ=");
                login.Permission.Level = PermissionsLevels.Level3;
                List.Add(login);
            }
        }

        public bool RemoveUser(Login login)
        {
            string dir = string.Format(@"{0}\users", App_Global.Config.RootDir) + @"\" + login.Username;
            if (Directory.Exists(dir) && string.Equals(Path.GetDirectoryName(Path.GetFullPath(dir).TrimEnd('\\')),
                    Path.GetFullPath(string.Format(@"{0}\users", App_Global.Config.RootDir)).TrimEnd('\\'), StringComparison.OrdinalIgnoreCase))
                Directory.Delete(dir, true);

            return List.Remove(login);
        }

        /// <summary>
        /// Gets login class with permission level from current users list
        /// </summary>
        public bool CheckCredentials(string username, string passHash, out Login login)
        {
            // The out value is never null: on a miss the caller gets a fresh Login for the given
            // credentials at Level1, on a match the stored account with its own permissions.
            login = new Login(username, passHash)
            {
                Permission = new UserPermission() { Level = PermissionsLevels.Level1 }
            };
            foreach (var user in List)
            {
                if (user.Equals(login))
                {
                    login = user;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Read current login list from XML file
        /// </summary>
        /// <param name="filePath">XML source file path</param>
        /// <returns>List with userloginspassword</returns>
        public static LoginTable ReadFromXmlFile(string filePath)
        {
            FileStream reader = null;
            try
            {
                var serializer = new DataContractSerializer(typeof(LoginTable));
                reader = new FileStream(filePath, FileMode.Open);
                XmlDictionaryReader xmlReader = XmlDictionaryReader.CreateTextReader(reader, new XmlDictionaryReaderQuotas());
                LoginTable login = (LoginTable)serializer.ReadObject(xmlReader);
                if (login != null)
                    return login;
                return null;
            }
            catch
            {
                return null;
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }


        #endregion




        public bool IsSingleuserMode
        {
            // Except compares by Login.Equals, so this is true when every login is named admin,
            // including an empty list.
            get { return List.Except(List.Where(x => x.Username == "admin")).Count() == 0; }
        }

        public bool HasAdminPassword
        {
            get
            {
                Login l = List.FirstOrDefault(x => x.Username == "admin");

                // True only when an admin account exists and its hash differs from the default
                // that CheckAndCreateAdminAccount assigns.
                if (l != null && !string.Equals(l.PasswordHash, "47FGKsj8DDKg+/TDfP+7ICjfArItf1KQbQHTN9iEnDZ="))
                {
                    return true;
                }

                return false;
            }
        }

        public Login GetAdminAccount()
        {
            return List.FirstOrDefault(x => x.Username == "admin");
        }
    }
}

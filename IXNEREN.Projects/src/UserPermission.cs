/*
 * Holds one user's read and write rights. The constructor defaults both to true, but
 * PermissionSettings.Parse starts both at false and then sets them.
 */
namespace IXNEREN.Projects
{
    public class UserPermission
    {
        public UserPermission(string userName, bool canRead = true, bool canWrite = true)
        {
            Username = userName;
            CanRead = canRead;
            CanWrite = canWrite;
        }

        public string Username { get; set; }
        public bool CanRead { get; set; }
        public bool CanWrite { get; set; }
    }
}

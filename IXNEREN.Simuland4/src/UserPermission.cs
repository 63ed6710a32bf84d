namespace IXNEREN.Simuland4
{
    /// <summary>
    /// main class that is used to init and write user permissions levels
    /// </summary>
    public class UserPermission
    {
        public PermissionsLevels Level { get; set; }
        /// <summary>
        /// These are reference copies on import; source and target share the same objects.
        /// </summary>
        public object AccessibleItems { get; set; }
        public object DeniedItems { get; set; }

        public bool ImportFrom(UserPermission source)
        {

            if (source == null) return false;
            try
            {
                this.Level = source.Level;
                this.AccessibleItems = source.AccessibleItems;
                this.DeniedItems = source.DeniedItems;
                return true;
            }
            catch
            {

            }
            return false;
        }
    }
}

using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// A MAC table entry: the ports it appears on, its age and its entry type. These are plain
    /// auto-properties and do not use the ReadProperty store.
    /// </summary>
    public class DynamicMac6097Status : DynamicMacBaseStatus
    {
        /// <summary>
        /// Na kterych portech se adresa vyskytuje
        /// </summary>
        public MultiBools Items { get; set; }

        /// <summary>
        /// Age
        /// </summary>
        public int Age { get; set; }

        /// <summary>
        /// Age, -1 turned to "-"
        /// </summary>
        public string AgeString
        {
            get
            {
                // An age of -1 is shown as "-". Any other value, including 0, is shown as a
                // number.
                if (Age != -1)
                    return Age.ToString();


                return "-";
            }
        }

        /// <summary>
        /// MAC entry types
        /// </summary>
        public IXNEREN.Share.ATU_EntryState EntryType { get; set; }
    }
}

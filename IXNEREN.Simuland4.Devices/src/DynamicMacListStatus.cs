/*
 * Holds a list of MAC table entries as a DynamicMacBaseStatus array stored through
 * ReadProperty/WriteProperty, plus a ListType instance naming the entry type to convert to.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class DynamicMacListStatus : BaseStatus
    {
        public DynamicMacListStatus()
        {
            // ListType starts as a DynamicMac6097Status, so it is non-null after construction
            // unless later set otherwise.
            ListType = new DynamicMac6097Status();
        }


        /// <summary>
        /// Polozky typu DynamicMacBaseStatus
        /// </summary>
        public DynamicMacBaseStatus[] Items
        {
            get { return (DynamicMacBaseStatus[])ReadProperty(() => this.Items); }
            set { WriteProperty(() => this.Items, value); }
        }

        /// <summary>
        /// Konvertovat na tento typ
        /// </summary>
        public DynamicMacBaseStatus ListType { get; set; }
    }
}

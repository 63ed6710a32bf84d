namespace IXNEREN.Share
{
    /// <summary>
    /// Use this for VMs that are no SnmpValues
    /// </summary>
    public class VM_BaseControl : VM_Base
    {
        /// <summary>
        /// Adds nothing to VM_Base; it keeps non-value view-models apart from VM_BaseVal.
        /// </summary>
        public VM_BaseControl()
        {

        }
    }
}

/*
 * Defines the ATU entry states with numeric codes 0, 2, 3 and 5, and GetName maps each state to a
 * fixed display label.
 */
using System.ComponentModel;

namespace IXNEREN.Share
{
    public enum ATU_EntryState
    {
        [Description("None")]
        None = 0,
        [Description("Static Unicast")]
        StaticUnicast = 2,
        [Description("Dynamic Unicast")]
        DynamicUnicast = 3,
        [Description("Static Multicast")]
        StaticMulticast = 5
    }

    public static class ATU_EntryStateExt
    {
        public static string GetName(this ATU_EntryState atuEntryState)
        {
            switch (atuEntryState)
            {
                // GetName returns its own strings and does not read the Description attributes.
                case ATU_EntryState.StaticUnicast:
                    return "Static Unicast";
                case ATU_EntryState.DynamicUnicast:
                    return "Dynamic Unicast";
                case ATU_EntryState.StaticMulticast:
                    return "Static Multicast";
                // None and any undefined cast value, such as 1 or 4, display as "-".
                default:
                    return "-";
            }
        }
    }
}

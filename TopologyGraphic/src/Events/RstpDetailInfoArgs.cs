/*
 * Declares RSTP port role and state enums. Role values are character codes, so casting a role to
 * char gives a letter, for example Root gives 'R'.
 */
using IXNEREN.Translates;

namespace TopologyGraphic.Events
{
    public enum RstpRole
    {
        Alternate = 'A',
        Backup = 'B',
        Designated = 'D',
        Root = 'R',
        NonStp = '-',
        Disabled = ' ',
        Unknown = '?'
    }

    public enum RstpState
    {
        Unknown,
        Disabled,
        Blocking,
        Listening,
        Learning,
        Forwarding,
        Broken,
        Enabled
    }
}

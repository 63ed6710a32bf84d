/*
 * Alarm mode choice with implicit numbers: User 0, Galaxy 1, Paradox 2.
 */
using System.Net.Sockets;
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    public enum E_AlarmMode
    {
        User,
        Galaxy,
        Paradox,
    }
}

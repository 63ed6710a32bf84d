/*
 * Derives from Em_Module without adding any members.
 */
using System.Net.Sockets;
namespace IXNEREN.Projects
{
    public class Em_Module_Eth : Em_Module
    {
    }
}

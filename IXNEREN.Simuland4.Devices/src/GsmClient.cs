using System.Net.Sockets;
using IXNEREN.Share;
using Serilog;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Implicit values: sim_pin is 1 and so on up to sim_fail, which is 17. Inserting a member
    /// shifts everything after it.
    /// </summary>
    public enum GsmSimPin
    {
        unknown = 0,
        sim_pin,
        sim_puk,
        sim_not_insert,
        sim_puk2,
        sim_busy,
        ready,
        sim_personalization_pin,
        sim_personalization_puk,
        pn_personalization_pin,
        pn_personalization_puk,
        pu_personalization_pin,
        pu_personalization_puk,
        pp_personalization_pin,
        pp_personalization_puk,
        pc_personalization_pin,
        pc_personalization_puk,
        sim_fail,
    }

    /// <summary>
    /// Definice statusu aktivního TCP klienta.
    /// </summary>
    public enum GsmTcpState
    {
        /// <summary>
        /// TCP není aktivní.
        /// </summary>
        NoActive = 0,

        /// <summary>
        /// V provozu.
        /// </summary>
        TCPActive,

        /// <summary>
        /// Životnost aktivního TCP vypršela.
        /// </summary>
        TCPClosed = 3,
    }

    /// <summary>
    /// Stavy internetové aplikace na základě APN.
    /// </summary>
    public enum GsmApnState
    {
        /// <summary>
        /// Neaktivní.
        /// </summary>
        NoActive = 0,

        /// <summary>
        /// Probíhá hovor.
        /// </summary>
        CallActive,

    }
}

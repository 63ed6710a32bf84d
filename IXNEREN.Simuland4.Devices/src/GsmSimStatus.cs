/*
 * Holds a SIM card's signal value and PIN state, both stored through ReadProperty/WriteProperty
 * under a lambda naming the property and cast back on read.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Stav SIM karty
    /// </summary>
    public class GsmSimStatus : BaseStatus
    {
        public int Signal
        {
            get { return (int)ReadProperty(() => Signal); }
            set { WriteProperty(() => Signal, value); }
        }

        public GsmSimPin PinStatus
        {
            get { return (GsmSimPin)ReadProperty(() => this.PinStatus); }
            set { WriteProperty(() => this.PinStatus, value); }
        }
    }
}

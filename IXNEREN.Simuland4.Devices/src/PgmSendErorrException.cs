/*
 * An exception pairing a message with a PgmSendError value, which only the constructor can set.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    public class PgmSendErorrException : System.Exception
    {
        public PgmSendError Error { get; private set; }
        public PgmSendErorrException(string message, PgmSendError error) : base(message)
        {
            Error = error;
        }
    }
}

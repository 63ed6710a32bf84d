/*
 * An exception whose Message property returns the same fixed literal string for every instance.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    public class InvalidIpException : System.Exception
    {
        public override string Message
        {
            get
            {
                return "ErrorStrings.InvalidIp";
            }
        }

    }
}

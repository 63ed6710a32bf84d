/*
 * Carries a Revision string that BaseError.Description shows in its version message.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    public class RevisionNotSameError :BaseError
    {
        public String Revision { get; set; }
    }
}

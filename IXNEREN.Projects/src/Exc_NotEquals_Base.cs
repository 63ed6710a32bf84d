/*
 * Abstract base for the mismatch exceptions. Each subclass replaces its fixed Message, and the
 * protected constructor leaves creation to subclasses.
 */
using IXNEREN;
using System;
namespace IXNEREN.Projects
{
    public abstract class Exc_NotEquals_Base : Exception
    {
        public override string Message
        {
            get { return "ErrorStrings.InvalidIp"; }
        }
        protected Exc_NotEquals_Base()
        {
        }
    }
}

/*
 * Exception type with the standard constructor set, including the protected constructor used when
 * restoring the exception from serialized data.
 */
using System;

namespace IXNEREN.Share
{
    [Serializable]
    public class ProjectAlreadyRunningException : Exception
    {
        public ProjectAlreadyRunningException() { }
        public ProjectAlreadyRunningException(string message) : base(message) { }
        public ProjectAlreadyRunningException(string message, Exception inner) : base(message, inner) { }
        protected ProjectAlreadyRunningException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        { }
    }
}

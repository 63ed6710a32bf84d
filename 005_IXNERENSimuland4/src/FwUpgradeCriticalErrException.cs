using IXNEREN.Projects;
using System;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace IXNEREN.Simuland4
{
    public class FwUpgradeCriticalErrException : Exception
    {
        public FwUpgradeCriticalErrException() { }

        public FwUpgradeCriticalErrException(string message, Exception innerException) : base(message, innerException) { }

        protected FwUpgradeCriticalErrException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        private static string GetNullStringIfNull(object property)
        {
            if (property is string pStr)
            {
                if (!string.IsNullOrEmpty(pStr))
                    return pStr;
                else
                    return "null";
            }
            else
            {
                if (property != null)
                    return property.ToString();
                else
                    return "null"; 
            }
        }
    }
}

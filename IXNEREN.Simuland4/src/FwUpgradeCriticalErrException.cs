/*
 * An exception for a firmware upgrade that cannot go on, with the standard exception constructors.
 * It also has one constructor that builds its message from the firmware file and version, the
 * device product and serial, and the user firmware folder. Each of those values passes through
 * GetNullStringIfNull, so a missing object still leaves a readable message.
 */
using IXNEREN.Projects;
using IXNEREN.Share;
using System;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace IXNEREN.Simuland4
{
    public class FwUpgradeCriticalErrException : Exception
    {
        public FwUpgradeCriticalErrException() { }

        /// <summary>
        /// Thrown when the chosen firmware file does not fit a device it was offered for.
        /// </summary>
        public FwUpgradeCriticalErrException(FwBase firmware, Cfg_DeviceIxnerenFound device, string userFwFolderPath)
            : base($"Firmware {GetNullStringIfNull(firmware?.File?.FullName)} ({GetNullStringIfNull(firmware?.Version)}) does not fit device {GetNullStringIfNull(device?.Product)} {GetNullStringIfNull(device?.Serial)}; user firmware folder: {GetNullStringIfNull(userFwFolderPath)}")
        { }

        public FwUpgradeCriticalErrException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// Lets runtime serialization rebuild the exception from its stored data.
        /// </summary>
        protected FwUpgradeCriticalErrException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// Null and empty strings both become the text null, and any other non-null value uses
        /// ToString. For example, a null firmware gives null for both the file name and the
        /// version, because of the ?. chain.
        /// </summary>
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

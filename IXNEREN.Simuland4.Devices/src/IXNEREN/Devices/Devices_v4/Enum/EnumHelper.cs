using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace IXNEREN.Devices.Devices_v4.Enum
{
    /// <summary>
    /// Enum Helper contains a method to return a description from any enumerable (IXNEREN Constructed)
    /// </summary>
    public class EnumHelper
    {
        /// <summary>
        /// Method to return a description of any enumerable provided.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetEnumDescription(System.Enum value)
        {
            // GetField finds nothing for a value that is not a named member, such as combined
            // flags or an undefined number. The call then fails on null.
            System.ComponentModel.DescriptionAttribute[] attributes = (System.ComponentModel.DescriptionAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes != null && attributes.Length > 0)
            {
                return attributes[0].Description;
            }
            // With no Description attribute, the member name is returned instead.
            return value.ToString();
        }
    }


}

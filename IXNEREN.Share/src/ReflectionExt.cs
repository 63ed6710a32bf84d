using System;
using System.Linq;
using System.Reflection;

namespace IXNEREN.Share
{
    public static class ReflectionExt
    {
        // Returns true if the member has the specified attribute
        public static bool HasAttribute<T>(this MemberInfo member) where T : Attribute
        {
            // inherit true also counts attributes declared on base members.
            return member.GetCustomAttributes(typeof(T), true).Any();
        }

        // Returns the first instance of the attribute, or null if not found
        public static T? GetAttribute<T>(this MemberInfo member) where T : Attribute
        {
            return member.GetCustomAttributes(typeof(T), true).FirstOrDefault() as T;
        }

        // Returns all attributes of the specified type
        public static T[] GetAttributes<T>(this MemberInfo member) where T : Attribute
        {
            // Cast cannot fail, because GetCustomAttributes returns only T or types derived from
            // T.
            return member.GetCustomAttributes(typeof(T), true).Cast<T>().ToArray();
        }
    }
}

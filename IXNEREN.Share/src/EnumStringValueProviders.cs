/*
 * Reflection helpers for enums and types. Enum members are mapped to and from display strings,
 * with StringNameAttribute taking the place of the member name. Other helpers read attributes,
 * filter out members marked ValueDoNotDisplay, read a type-level attribute through a selector, and
 * look for subclasses across all loaded assemblies by simple name.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;

namespace IXNEREN.Share
{
    public static class EnumExtensions
    {
        public static T GetValueFromDescription<T>(string stringName)
        {
            var type = typeof(T);
            if (!type.IsEnum) throw new InvalidOperationException();
            // A member with StringName matches only on that string, not its identifier. A member
            // without one matches on its identifier. The comparison is exact and case-sensitive,
            // and the first matching field wins. For a member Fast marked [StringName("High
            // speed")], only "High speed" finds it.
            foreach (var field in type.GetFields())
            {
                var attribute = Attribute.GetCustomAttribute(field, typeof(StringNameAttribute)) as StringNameAttribute;
                if (attribute != null)
                {
                    if (attribute.StringName == stringName)
                    {
                        return (T)field.GetValue(null);
                    }
                }
                else
                {
                    if (field.Name == stringName)
                        return (T)field.GetValue(null);
                }
            }

            // No match throws; the parameter name given is "description".
            throw new ArgumentException("Not found.", "description");
        }

        public static string GetDescriptionFromValue<T>(object value)
        {
            var type = typeof(T);
            if (!type.IsEnum)
                throw new InvalidOperationException();

            // A value with no single named member, such as an undefined number or a combination of
            // flags, gives no field and falls through to ToString: undefined 7 returns "7".
            System.Reflection.FieldInfo field = type.GetField(((T)value).ToString());

            if (field != null)
            {
                var customAttributes = (StringNameAttribute[])field.GetCustomAttributes(typeof(StringNameAttribute), false);

                return customAttributes?.Length > 0 ? customAttributes[0].StringName : field.Name;
            }

            return value.ToString();
        }

        /// <summary>
        /// Works on any boxed enum value and throws for non-enum objects. It returns that member's
        /// TAttribute instances, not inherited ones, as an empty array when there are none, or null
        /// when the value has no single named member.
        /// </summary>
        public static TAttribute[] GetAttributeValue<TAttribute>(this object value) where TAttribute : Attribute
        {
            var type = value.GetType();

            if (!type.IsEnum)
                throw new InvalidOperationException();

            System.Reflection.FieldInfo field = type.GetField(value.ToString());

            if (field != null)
            {
                return (TAttribute[])field.GetCustomAttributes(typeof(TAttribute), false);
            }
            else return default;
        }

        /// <summary>
        /// The IsEnum check can only fail when T is System.Enum itself. The returned array's
        /// element type is System.Enum, not T.
        /// </summary>
        public static Array GetDisplayedValues<T>() where T : System.Enum
        {
            var type = typeof(T);

            List<System.Enum> displayedEnums = new List<System.Enum>();

            if (!type.IsEnum)
                throw new InvalidOperationException();


            foreach (var enumValue in Enum.GetValues(typeof(T)).Cast<T>())
            {
                // Looks up the member by the value's name, so members are filtered one by one in
                // Enum.GetValues order.
                var attributes = type.GetMember(enumValue.ToString())[0].GetCustomAttributes(typeof(ValueDoNotDisplayAttribute), false);

                if (attributes.Length == 0)
                    displayedEnums.Add(enumValue);
            }

            return displayedEnums.ToArray(); 
        }
    }

    public static class AttributeExtensions
    {
        /// <summary>
        /// Takes the first TAttribute on the type, searching inherited attributes too, and applies
        /// the selector. It returns default(TValue) when the type has none, for example a null key
        /// when DefaultTranslateKeyAttribute is absent.
        /// </summary>
        public static TValue GetAttributeValue<TAttribute, TValue>(this Type type, Func<TAttribute, TValue> valueSelector) where TAttribute : Attribute
        {
            var attribute = type.GetCustomAttributes(typeof(TAttribute), true).FirstOrDefault() as TAttribute;
            if (attribute != null)
            {
                return valueSelector(attribute);
            }
            return default;
        }
    }

    public static class TypeExtensions
    {
        /// <summary>
        /// Lazily scans every loaded assembly. IsSubclassOf excludes parent itself and mere
        /// interface implementations, and an exception from any assembly's GetTypes reaches the
        /// caller during enumeration.
        /// </summary>
        public static IEnumerable<Type> GetAllSubclassOf(this Type parent)
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                foreach (var type in assembly.GetTypes())
                {
                    if (type.IsSubclassOf(parent))
                        yield return type;
                }
            }
        }

        /// <summary>
        /// Takes a string, so it does not clash with Type.IsAssignableFrom(Type). It compares only
        /// simple names without namespace, so same-named classes in different namespaces all match;
        /// null or empty gives false.
        /// </summary>
        public static bool IsAssignableFrom(this Type this_type, string strPartQualifiedName)
        {
            if (string.IsNullOrEmpty(strPartQualifiedName))
                return false;

            if (this_type.Name.Equals(strPartQualifiedName))
                return true;

            foreach (var subType in GetAllSubclassOf(this_type))
            {
                if (subType.Name.Equals(strPartQualifiedName))
                    return true;
            }

            return false;
        }
    }
}

/*
 * Enumerates an object's properties through TypeDescriptor and wraps each one as a PropertyInfoExt
 * or, for dependency properties, as a DependencyPropertyInfo. GetProperties reaches the generic
 * GetPropertiesOf through reflection, so the type parameter becomes the object's runtime type
 * rather than its compile-time type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Reflection;

namespace IXNEREN.Controls
{
    internal static class TypeHelper
    {
        internal static IEnumerable<DependencyPropertyInfo> GetDependencyProperties<T>(DependencyObject element)
        {
            // The filter keeps every valid property, whether or not a value is set on it.
            foreach (PropertyDescriptor descriptor in TypeDescriptor.GetProperties(typeof(T), new Attribute[] { new PropertyFilterAttribute(PropertyFilterOptions.Valid | PropertyFilterOptions.SetValues | PropertyFilterOptions.UnsetValues) }))
            {
                // FromProperty returns null for plain CLR properties, and these are skipped.
                DependencyPropertyDescriptor dependencyProperty = DependencyPropertyDescriptor.FromProperty(descriptor);
                if (dependencyProperty != null)
                {
                    yield return new DependencyPropertyInfo(dependencyProperty, element);
                }
            }
            yield break;
        }

        internal static IEnumerable<PropertyInfoExt> GetPropertiesOf<TSource>(this Object element)
        {
            foreach (PropertyDescriptor descriptor in TypeDescriptor.GetProperties(typeof(TSource), new Attribute[] { new PropertyFilterAttribute(PropertyFilterOptions.Valid | PropertyFilterOptions.SetValues | PropertyFilterOptions.UnsetValues) }))
            {
                yield return new PropertyInfoExt(descriptor, element);
            }
            yield break;
        }

        internal static IEnumerable<PropertyInfoExt> GetProperties(Object element)
        {
            // The lookup by name needs GetPropertiesOf to stay non-public and static; renaming it
            // or changing its access breaks this call.
            MethodInfo methodInfo = typeof(TypeHelper).GetMethod("GetPropertiesOf", BindingFlags.NonPublic | BindingFlags.Static).MakeGenericMethod(element.GetType());
            var objs = methodInfo.Invoke(null, new Object[] { element });
            return (IEnumerable<PropertyInfoExt>)objs;
        }

        internal static PropertyInfoExt GetProperty(this Object element, string name)
        {
            // Looks the property up by name on the instance's own descriptors, so the name must
            // match a property that TypeDescriptor exposes for this object.
            return new PropertyInfoExt(TypeDescriptor.GetProperties(element)[name], element);
        }
    }
}

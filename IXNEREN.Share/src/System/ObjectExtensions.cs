using System.ArrayExtensions;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace System
{
    /// <summary>
    /// Deep copy by reflection: every field of the object graph is copied, shared references and
    /// cycles stay shared within the copy; strings and primitives are kept, delegates become null.
    /// </summary>
    public static class ObjectExtensions
    {
        private static readonly MethodInfo CloneMethod = typeof(object).GetMethod("MemberwiseClone", BindingFlags.NonPublic | BindingFlags.Instance);

        public static T Copy<T>(this T original)
        {
            return (T)InternalCopy(original, new Dictionary<object, object>(new ReferenceComparer()));
        }

        private static object InternalCopy(object original, IDictionary<object, object> visited)
        {
            if (original == null) return null;
            var type = original.GetType();
            if (type.IsPrimitive || type == typeof(string)) return original;
            if (visited.TryGetValue(original, out var done)) return done;
            if (typeof(Delegate).IsAssignableFrom(type)) return null;

            var copy = CloneMethod.Invoke(original, null);
            visited.Add(original, copy);
            if (type.IsArray)
            {
                var elementType = type.GetElementType();
                if (!elementType.IsPrimitive && elementType != typeof(string))
                {
                    var array = (Array)copy;
                    if (array.LongLength > 0)
                    {
                        var walker = new ArrayTraverse(array);
                        do
                        {
                            array.SetValue(InternalCopy(array.GetValue(walker.Position), visited), walker.Position);
                        }
                        while (walker.Step());
                    }
                }
            }
            // Fields of the type and of each base type, private ones included.
            for (var t = type; t != null; t = t.BaseType)
            {
                foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    if (field.FieldType.IsPrimitive) continue;
                    field.SetValue(copy, InternalCopy(field.GetValue(original), visited));
                }
            }
            return copy;
        }

        private class ReferenceComparer : IEqualityComparer<object>
        {
            public new bool Equals(object x, object y) => ReferenceEquals(x, y);
            public int GetHashCode(object obj) => RuntimeHelpers.GetHashCode(obj);
        }
    }
}

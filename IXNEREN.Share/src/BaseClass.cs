/*
 * Finds the most derived non-interface class shared by a set of types. It folds the set pairwise,
 * intersecting each type's chain of base classes, and also exposes that chain as extension methods
 * on Type and on object.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Share
{
    public static class BaseClass
    {
        public static Type FindBaseClass(Type[] types)
        {
            if (types == null)
                throw new ArgumentNullException(nameof(types));

            if(types.Count() == 0)
                throw new ArgumentException(nameof(types));

            // The first pass compares types[0] with itself, which leaves it unchanged; each later
            // type narrows the result.
            var baseType = types[0];
            foreach (var type in types)
                baseType = BaseClass.FindBaseClass(baseType, type);

            return baseType;
        }

        public static Type FindBaseClass(Type type1, Type type2)
        {
            // Intersect keeps the order of the first chain, which runs from the type itself up to
            // object, so the first hit is the nearest common class. For Button and TextBox that is
            // Control.
            return type1.GetClassHierarchy().Intersect(type2.GetClassHierarchy()).FirstOrDefault(x => !x.IsInterface);
        }

        public static List<Type> GetClassHierarchy(this Object obj)
        {
            if (obj == null)
                throw new ArgumentNullException(nameof(obj));

            // Called with a Type argument, the Type overload below is chosen instead of this one,
            // so this yields the chain of the runtime type of obj.
            return obj.GetType().GetClassHierarchy();
        }

        public static List<Type> GetClassHierarchy(this Type t)
        {
            var types = new List<Type>();

            types.Add(t);
            while (t.BaseType != null)
            {
                types.Add(t.BaseType);
                t = t.BaseType;
            }

            return types;
        }
    }
}

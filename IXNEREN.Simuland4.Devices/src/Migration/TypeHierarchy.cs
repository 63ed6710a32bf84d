/*
 * Class-hierarchy helpers for pairing config types. They give a type's base-class chain, the
 * nearest shared base class, strict descent, and whether a shared base is more specific than the
 * generic config bases.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Simuland4.Devices.Migration
{
    internal static class TypeHierarchy
    {
        public static IReadOnlyList<Type> GetInheritanceChain(Type t)
        {
            var chain = new List<Type>();
            // Collects the type and its base classes, most derived first, stopping before object;
            // null gives an empty list.
            while (t != null && t != typeof(object))
            {
                chain.Add(t);
                t = t.BaseType;
            }
            return chain;
        }

        public static Type FindCommonAncestor(Type a, Type b)
        {
            if (a == b) return a;
            var aChain = GetInheritanceChain(a);
            var bChain = new HashSet<Type>(GetInheritanceChain(b));
            // Walking a's chain from the most derived end makes the first hit the nearest shared
            // class; object is returned when none is shared.
            foreach (var t in aChain)
            {
                if (bChain.Contains(t)) return t;
            }
            return typeof(object);
        }

        public static bool IsDescendantOf(Type candidate, Type ancestor)
        {
            if (candidate == null || ancestor == null) return false;
            // A type is not its own descendant.
            return ancestor.IsAssignableFrom(candidate) && candidate != ancestor;
        }

        public static bool ShareMeaningfulAncestor(Type a, Type b)
        {
            var common = FindCommonAncestor(a, b);
            return common != typeof(BaseConfig) &&
                   common != typeof(PortBaseConfig) &&
                   common != typeof(IndexConfig) &&
                   common != typeof(object);
        }
    }
}

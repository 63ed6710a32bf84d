/*
 * General extension helpers: dictionary-to-text formatting, a walk up the WPF visual tree,
 * distinct-by-key and symmetric-difference sequence operators, deep copy through binary
 * serialization, removal of one array element, and extraction of the text between two markers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Media;
using System.Collections;

namespace IXNEREN.Share
{
    public static class Extensions
    {
        public static string DictionaryToString<TKey, TValue>(this IDictionary<TKey, TValue> dictionary)
        {
            // Pairs are joined by commas with no spaces, e.g. {a=1,b=2}; a null value prints as
            // nothing because string concatenation treats null as empty.
            return "{" + string
                .Join(",", dictionary.Select(kv => kv.Key + "=" + kv.Value).ToArray()) +
                "}";
        }

        public static string DictionaryToString(this IDictionary dictionary)
        {   
            string str = "{ ";
            // No separator is added between pairs, so a=1 and b=2 give "{ a=1b=2 }". Each value's
            // ToString is called directly.
            foreach (var key in dictionary.Keys)
                str += key.ToString() + "=" + dictionary[key].ToString();
            
            str += " }";

            return str;
        }

        /// <summary>
        /// Returns the nearest parent of type T, never element itself, walking up recursively until
        /// GetParent returns null and the next call returns null. Each element walked must be a
        /// Visual or Visual3D for VisualTreeHelper.
        /// </summary>
        public static T? FindAncestor<T>(this DependencyObject element) where T : DependencyObject
        {
            if (element is null)
                return null;

            var parent = VisualTreeHelper.GetParent(element);
            if (parent is T)
                return (T)parent;
            else
                return FindAncestor<T>(parent);
        }

        // KeySelector extension

        public static IEnumerable<TSource> DistinctBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            HashSet<TKey> knownKeys = new HashSet<TKey>();
            foreach (TSource element in source)
            {
                // Lazy and streaming: the first element for each key, by TKey's default equality,
                // is yielded and later ones are skipped.
                if (knownKeys.Add(keySelector(element)))
                    yield return element;
            }
        }

        // Not-intersection Extension

        public static IEnumerable<TSource> NotIntersection<TSource>(this IEnumerable<TSource> source, IEnumerable<TSource> second)
        {
            // Symmetric difference with duplicates removed, in source-only then second-only order:
            // {1,2,2,3} and {3,4} give {1,2,4}. Both sequences are enumerated more than once.
            return source.Except(second).Union(second.Except(source));
        }

        // Deep copy
        public static T DeepClone<T>(T source)
        {
            // Only the static type T is checked for the serializable flag. Any object in the graph
            // that cannot be serialized still makes Serialize throw.
            if (!typeof(T).IsSerializable)
            {
                throw new ArgumentException("The type must be serializable.", "source");
            }

            // Don't serialize a null object, simply return the default for that object
            if (ReferenceEquals(source, null))
            {
                return default(T);
            }

            // The round trip through a MemoryStream produces an independent copy of the whole
            // object graph.
            IFormatter formatter = new BinaryFormatter();
            Stream stream = new MemoryStream();
            using (stream)
            {
                formatter.Serialize(stream, source);
                stream.Seek(0, SeekOrigin.Begin);
                return (T)formatter.Deserialize(stream);
            }
        }

        /// <summary>
        /// index must be a valid position: otherwise every element is copied into the shorter array
        /// and the copy overruns it, and an empty array cannot even be allocated at length -1.
        /// </summary>
        public static T[] RemoveArrayElement<T>(this T[] data, int index)
        {
            var destination = new T[data.Length - 1];

            // Copy the elements that are before the specified index.
            for (int source = 0, rest = 0; source < data.Length; ++source)
                if (source != index)
                    destination[rest++] = data[source];

            // Return the concatenated result.
            return destination;
        }
        /// <summary>
        /// Takes the first strStart, then the first strEnd after it. "a[b]c" with "[" and "]" gives
        /// "b". It returns "" when either marker is absent or strEnd occurs only before strStart.
        /// </summary>
        public static string GetBetween(this string strSource, string strStart, string strEnd)
        {
            if (strSource.Contains(strStart) && strSource.Contains(strEnd))
            {
                int Start = strSource.IndexOf(strStart, 0) + strStart.Length;
                int End = strSource.IndexOf(strEnd, Start);
                if (End < 0)
                    return "";
                return strSource.Substring(Start, End - Start);
            }

            return "";
        }

    }
    
}

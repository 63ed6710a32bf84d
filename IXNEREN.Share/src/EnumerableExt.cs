/*
 * Runs an action eagerly on each element of a sequence, with or without the element's index, and
 * stops after a set maximum number of elements. Arrays and List<T> are walked by index. Any other
 * source goes through its enumerator. Both overloads return the same source object they received,
 * not a copy.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Share
{
    public static class EnumerableExt
    {
        /// <summary>
        /// Executes an action for each element of the enumerable.
        /// Automatically detects infinite sequences.
        /// </summary>
        public static IEnumerable<T> ForEach<T>(
            this IEnumerable<T> source,
            Action<T> action,
            int maxIterations = 10000,
            bool throwOnMaxIteration = true,
            bool continueOnError = false)
        {
            // All argument checks run before any element is touched. This includes rejecting a
            // maxIterations of zero or less.
            if (source == null)
                throw new ArgumentNullException(nameof(source));
            if (action == null)
                throw new ArgumentNullException(nameof(action));
            if (maxIterations <= 0)
                throw new ArgumentOutOfRangeException(nameof(maxIterations), "Max iterations must be greater than zero.");

            // Fast path for finite collections
            if (source is ICollection<T> collection)
            {
                // For any ICollection, an oversized count throws before a single action runs. With
                // throwOnMaxIteration false, arrays and lists are instead cut to their first
                // maxIterations elements.
                if (collection.Count > maxIterations && throwOnMaxIteration)
                {
                    throw new InvalidOperationException($"Collection contains {collection.Count} items which exceeds maximum iteration count of {maxIterations}.");
                }

                // For arrays and lists, avoid enumerator allocation
                if (source is T[] array)
                {
                    int count = Math.Min(array.Length, maxIterations);
                    for (int i = 0; i < count; i++)
                    {
                        // When continueOnError is false the filter does not match, and the
                        // action's exception propagates and ends the loop. When it is true, every
                        // exception from the action is swallowed.
                        try { action(array[i]); }
                        catch when (continueOnError) { /* ignore */ }
                    }
                    return source;
                }

                // Collections other than arrays and List<T> pass the count check above and then
                // fall through to the enumerator loop below.
                if (source is List<T> list)
                {
                    int count = Math.Min(list.Count, maxIterations);
                    for (int i = 0; i < count; i++)
                    {
                        try { action(list[i]); }
                        catch when (continueOnError) { /* ignore */ }
                    }
                    return source;
                }
            }

            // Generic path that works for any IEnumerable<T>
            int iterations = 0;
            foreach (var item in source)
            {
                // The limit is checked after the next element has been pulled. Exactly
                // maxIterations actions therefore run, and the method throws only if a further
                // element exists. Example: maxIterations 3 with 3 items succeeds, while 4 items
                // throws before the fourth action.
                if (iterations >= maxIterations)
                {
                    if (throwOnMaxIteration)
                    {
                        throw new InvalidOperationException(
                            $"Maximum iteration count of {maxIterations} was reached. " +
                            $"This could indicate an infinite sequence.");
                    }
                    break;
                }

                try { action(item); }
                catch when (continueOnError) { /* ignore */ }
                // The counter advances even when an error was swallowed, so it always equals the
                // number of elements consumed.
                iterations++;
            }

            return source;
        }

        /// <summary>
        /// Executes an action with index for each element of the enumerable.
        /// Automatically detects infinite sequences.
        /// </summary>
        public static IEnumerable<T> ForEach<T>(
            this IEnumerable<T> source,
            Action<T, int> action,
            int maxIterations = 10000,
            bool throwOnMaxIteration = true,
            bool continueOnError = false)
        {
            if (source == null)
                throw new ArgumentNullException(nameof(source));
            if (action == null)
                throw new ArgumentNullException(nameof(action));
            if (maxIterations <= 0)
                throw new ArgumentOutOfRangeException(nameof(maxIterations), "Max iterations must be greater than zero.");

            // Fast path for finite collections
            if (source is ICollection<T> collection)
            {
                // Same rules as the first overload. The only difference is that the action also
                // receives the element's zero-based position.
                if (collection.Count > maxIterations && throwOnMaxIteration)
                {
                    throw new InvalidOperationException($"Collection contains {collection.Count} items which exceeds maximum iteration count of {maxIterations}.");
                }

                // For arrays and lists, avoid enumerator allocation
                if (source is T[] array)
                {
                    int count = Math.Min(array.Length, maxIterations);
                    for (int i = 0; i < count; i++)
                    {
                        try { action(array[i], i); }
                        catch when (continueOnError) { /* ignore */ }
                    }
                    return source;
                }

                if (source is List<T> list)
                {
                    int count = Math.Min(list.Count, maxIterations);
                    for (int i = 0; i < count; i++)
                    {
                        try { action(list[i], i); }
                        catch when (continueOnError) { /* ignore */ }
                    }
                    return source;
                }
            }

            // Generic path that works for any IEnumerable<T>
            int iterations = 0;
            foreach (var item in source)
            {
                if (iterations >= maxIterations)
                {
                    if (throwOnMaxIteration)
                    {
                        throw new InvalidOperationException(
                            $"Maximum iteration count of {maxIterations} was reached. " +
                            $"This could indicate an infinite sequence.");
                    }
                    break;
                }

                // The index passed is the count of elements processed so far. It matches the
                // element's position in the sequence, just as i does in the array and list loops.
                try { action(item, iterations); }
                catch when (continueOnError) { /* ignore */ }
                iterations++;
            }

            return source;
        }
    }
}

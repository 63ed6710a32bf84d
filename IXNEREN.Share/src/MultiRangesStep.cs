/*
 * Holds ranges of T, each paired with a step size, and lists them in ascending order of minimum
 * regardless of insertion order. Callers can look up a range's step and move to the range after a
 * given one. Populate builds a preset table of double ranges.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Share
{
    public class MultiRangesStep<T> where T : IComparable<T>
    {
        /// <summary>
        /// Keyed by Range; adding a range equal to an existing key makes Dictionary.Add throw.
        /// </summary>
        protected Dictionary<Range<T>, T> ranges;

        public MultiRangesStep()
        {
            this.ranges = new Dictionary<Range<T>, T>();
        }

        private IOrderedEnumerable<KeyValuePair<Range<T>, T>> GetOrderedRanges()
        {
            // Sorted on each call, so the order does not depend on the order of AddRange calls.
            return this.ranges.OrderBy(x => x.Key.Minimum);
        }

        public void AddRange(T minimum, T maximum, T step)
        {
            this.ranges.Add(new Range<T> { Minimum = minimum, Maximum = maximum }, step);
        }

        /// <summary>
        /// Returns default(T), zero for numbers, both for null and for a range that is not a key.
        /// </summary>
        public T GetStepValue(Range<T> range)
        {
            if (range == null)
            {
                return default;
            }
            if (this.ranges.ContainsKey(range))
            {
                return this.ranges[range];
            }
            return default;
        }

        public IEnumerable<Range<T>> GetRanges()
        {
            return this.GetOrderedRanges().Select(x => x.Key);
        }

        public Range<T> GetNextRange(Range<T> range)
        {
            var isPassedCurrent = false;
            if (range == null)
            {
                return null;
            }
            foreach (var item in this.GetOrderedRanges())
            {
                if (isPassedCurrent)
                {
                    return item.Key;
                }
                // Compares by reference, so range must be the same instance returned by GetRanges.
                // An equal but distinct instance, or the last range, yields null.
                if ((object)range == (object)item.Key)
                {
                    isPassedCurrent = true;
                }
            }
            return null;
        }

        /// <summary>
        /// Added out of order, but listed as 0–4 (step 1), 4–10 (step 2), 10–30 (step 5) and 30
        /// upward (step 10).
        /// </summary>
        public static MultiRangesStep<double> Populate()
        {
            var telegramCountMultiRange = new MultiRangesStep<double>();
            telegramCountMultiRange.AddRange(0, 4, 1);
            telegramCountMultiRange.AddRange(10, 30, 5);
            telegramCountMultiRange.AddRange(4, 10, 2);
            telegramCountMultiRange.AddRange(30, double.MaxValue, 10);
            return telegramCountMultiRange;
        }
    }
}

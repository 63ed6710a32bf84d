using System;
using System.Collections.Generic;

namespace IXNEREN.Share
{
    /// <summary>
    /// A value range; two ranges with the same bounds are equal (MultiRangesStep keys on it).
    /// </summary>
    public class Range<T> where T : IComparable<T>
    {
        public T Minimum { get; set; }
        public T Maximum { get; set; }

        public override bool Equals(object obj)
        {
            return obj is Range<T> other
                && EqualityComparer<T>.Default.Equals(Minimum, other.Minimum)
                && EqualityComparer<T>.Default.Equals(Maximum, other.Maximum);
        }

        public override int GetHashCode()
        {
            return EqualityComparer<T>.Default.GetHashCode(Minimum) * 31 + EqualityComparer<T>.Default.GetHashCode(Maximum);
        }
    }
}

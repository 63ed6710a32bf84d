/*
 * Visits every index tuple of an array of any rank, like an odometer with dimension 0 turning
 * fastest. Position starts at all zeros; each Step advances it and returns false once every index
 * is at its maximum.
 */
namespace System.ArrayExtensions
{
    using System;


    class ArrayTraverse
    {
        public int[] Position;
        private int[] maxLengths;

        public ArrayTraverse(Array array)
        {
            maxLengths = new int[array.Rank];
            for (int i = 0; i < array.Rank; ++i)
            {
                maxLengths[i] = array.GetLength(i) - 1;
            }
            Position = new int[array.Rank];
        }

        public bool Step()
        {
            for (int i = 0; i < Position.Length; ++i)
            {
                if (Position[i] < maxLengths[i])
                {
                    Position[i]++;
                    // For a 2x3 array at [1,0], dimension 0 is at its limit, so dimension 1
                    // becomes 1 and dimension 0 resets, giving [0,1].
                    for (int j = 0; j < i; j++)
                    {
                        Position[j] = 0;
                    }
                    return true;
                }
            }
            return false;
        }
    }
}

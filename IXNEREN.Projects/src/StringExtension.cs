/*
 * Whole-word test: splits on space, '=' and ',' and compares tokens exactly, so "a=b, c" contains
 * "b" but "abc" does not.
 */
using System;

namespace IXNEREN.Projects
{
    static class StringExtension
    {
        

        public static bool ContainsWord(this string s, string word)
        {
            string[] s1 = s.Split(new char[] { ' ','=',',' });
            foreach (var sx in s1)
            {
                if (sx.Equals(word)) return true;
            }

            return false;
        }

    }
}

/*
 * Adds a string extension that counts words split on spaces, periods and question marks, skipping
 * empty pieces.
 */
using System;

namespace TopologyGraphic.Global
{
    public static  class Except
    {
        public static int WordCount(this string str)
        {
            return str.Split(new char[] { ' ', '.', '?' }, 
                             StringSplitOptions.RemoveEmptyEntries).Length;
        }
    }
}

/*
 * Sorts port names made of one letter followed by an integer. Names that share a first letter
 * compare numerically, so P2 precedes P10. P names precede G names, and any other pair falls back
 * to culture-sensitive string.Compare.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace IXNEREN.Projects
{
    public class PortIxnerenComparer : IComparer<string>
    {

        public int Compare(string x, string y)
        {
            if(x.StartsWith(y.Substring(0, 1)))
            {
                int xVal = int.Parse(x.Substring(1), NumberStyles.Integer);
                int yVal = int.Parse(y.Substring(1), NumberStyles.Integer);

                if (xVal >= yVal)
                    return 1;
                else
                    return -1;
            }

            if (x.StartsWith("P") && y.StartsWith("G"))
                return -1;
            if (x.StartsWith("G") && y.StartsWith("P"))
                return 1;

            return string.Compare(x,y);
        }
    }
}

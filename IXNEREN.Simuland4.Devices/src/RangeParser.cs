/*
 * Converts a comma-separated port list into 32-bit mask words, one bit per port from min to max,
 * and turns such words back into the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// This is a static class with methods to convert port range to a bitmask and vice versa
    /// in decent csv style
    /// </summary>
    class RangeParser
    {
        public static int Range2IntMask(string range, int min, int max)
        {
            // Only the first word is returned, so ports above min + 31 are dropped.
            return Range2IntlistMask(range, min, max)[0];
        }
        public static List<int> Range2IntlistMask(string range, int min, int max)
        {
            // erstmal die csv liste der ports in liste mit int konvertieren
            List<int> list = new List<int>();
            // Tokens that are not integers or fall outside min..max are skipped, and a repeated
            // port sets the same bit.
            foreach (var portstring in range.Split(','))
            {
                int portnumber;
                if (Int32.TryParse(portstring, out portnumber))
                {
                    if (portnumber >= min && portnumber <= max)
                    {
                        list.Add(portnumber);
                    }
                }
            }

            List<int> rmasklist = new List<int>();

            // jetzt ampa ports auf 32bit int
            for (int i = 0; i <= max - min; i++)
            {
                if (i % 32 == 0)
                {
                    rmasklist.Add(0);
                }

                if (list.Contains(i + min))
                {
                    // Port min + i sets bit i % 32 of word i / 32. Example: "1,3,33" with min 1
                    // and max 40 gives two words: 5 for ports 1 and 3, and 1 for port 33. Setting
                    // bit 31 makes a word negative.
                    rmasklist[i / 32] |= (1 << (i % 32));
                }
            }

            return rmasklist;
        }

        public static string IntMask2Range(int mask, int min, int max)
        {
            // Clamps max so that only the single given word is read.
            return IntlistMask2Range(new List<int> { mask }, min, Math.Min(max, min + 31));
        }

        public static string IntlistMask2Range(List<int> masklist, int min, int max)
        {

            List<int> list = new List<int>();

            for (int i = 0; i <= max - min; i++)
            {
                // The list needs at least (max - min) / 32 + 1 words, or indexing throws. Words 5
                // and 1 with min 1 and max 40 give "1,3,33" in ascending order.
                if ((masklist[i / 32] & (1 << (i % 32))) != 0)
                {
                    list.Add(i);
                }
            }

            StringBuilder sb = new StringBuilder();

            sb.Append("");

            foreach (int p in list)
            {
                if (sb.Length != 0)
                {
                    sb.Append(",");
                }
                sb.Append((p + min).ToString());
            }

            return sb.ToString();
        }
    }
}

/*
 * Extension helpers for replacing a range of list items in place and for slicing a string by start
 * and end index instead of start and length.
 */
using System.Collections.Generic;

namespace DiffMatchPatch
{
    static class CompatibilityExtensions
    {
        public static List<T> Splice<T>(this List<T> input, int start, int count, params T[] objects)
        {
            List<T> deletedRange = input.GetRange(start, count);
            input.RemoveRange(start, count);
            input.InsertRange(start, objects);
            return deletedRange;
        }

        public static string JavaSubstring(this string s, int begin, int end)
        {
            // The end index is exclusive: ("abcdef", 1, 4) takes length 3 and gives "bcd".
            return s.Substring(begin, end - begin);
        }
    }
}

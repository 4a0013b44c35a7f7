using System;
using System.Collections.Generic;

namespace Functional
{
    /// <summary>
    /// Maps a function over lists, as a static call or as an extension: Maps.Map(list, f) is
    /// list.Map(f).
    /// </summary>
    public static class Maps
    {
        public static List<TResult> Map<T, TResult>(this List<T> list, Func<T, TResult> function)
        {
            List<TResult> result = new List<TResult>(list.Count);
            foreach (T item in list)
            {
                result.Add(function(item));
            }
            return result;
        }

        /// <summary>
        /// Pairs the two lists by index; the result is as long as the shorter one.
        /// </summary>
        public static List<TResult> Map<T1, T2, TResult>(this List<T1> list1, List<T2> list2, Func<T1, T2, TResult> function)
        {
            int count = Math.Min(list1.Count, list2.Count);
            List<TResult> result = new List<TResult>(count);
            for (int i = 0; i < count; i++)
            {
                result.Add(function(list1[i], list2[i]));
            }
            return result;
        }

        /// <summary>
        /// A new list holding the same items.
        /// </summary>
        public static List<T> Clone<T>(this List<T> list)
        {
            return new List<T>(list);
        }
    }
}

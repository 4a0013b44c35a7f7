using System;
using System.Collections.Generic;

namespace Functional
{
    public static class ActionMaps
    {
        /// <summary>
        /// Runs the action on each pair of items with the same index, up to the shorter list.
        /// </summary>
        public static void MapTwoArrays<T1, T2>(List<T1> list1, List<T2> list2, Action<T1, T2> action)
        {
            for (int i = 0; i < Math.Min(list1.Count, list2.Count); i++)
            {
                action(list1[i], list2[i]);
            }
        }
    }
}

using System.Collections.Generic;

namespace Logic
{
    public static class Concatenations
    {
        /// <summary>
        /// Joins the lists in order into one new list.
        /// </summary>
        public static List<T> Concatenate<T>(List<List<T>> lists)
        {
            List<T> result = new List<T>();
            foreach (List<T> list in lists)
            {
                result.AddRange(list);
            }
            return result;
        }
    }
}

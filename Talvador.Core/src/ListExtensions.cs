/*
 * Small collection helpers: insert at the front, run an action on each item, filter or test for
 * null, find the item after a given one, and test for null-or-empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Talvador.Core
{
    public static class ListExtensions
    {
        /// <summary>
        /// Both branches leave item at index 0.
        /// </summary>
        public static void InsertZeroOrAdd<T>(this List<T> list, T item)
        {
            if (list.Count == 0)
                list.Add(item);
            else
                list.Insert(0, item);
        }


        public static void Each<T>(this IEnumerable<T> list, Action<T> action)
        {
            foreach (var item in list)
            {
                action(item);
            }
        }

        public static IEnumerable<T> NotNull<T>(this IEnumerable<T> list)
            where T : class
        {
            return list.Where(o => o != null);
        }


		public static bool NotNull<T>(T o)
			where T : class
		{
			return o != null;
		}

        /// <summary>
        /// IndexOf returns -1 for a missing item, so idx+1 is 0 and the first element comes back,
        /// e.g. [a,b] with x gives a. The last element gives default.
        /// </summary>
        public static T NextOrDefault<T>(this List<T> list, T current)
        {
            int idx = list.IndexOf(current);
            return list.ElementAtOrDefault(idx + 1);
        }

        public static bool IsNullOrEmpty<T>(this IEnumerable<T> enumerable)
        {
            // Safe to call on a null sequence.
            return enumerable == null || !enumerable.Any();
        }
    }
}

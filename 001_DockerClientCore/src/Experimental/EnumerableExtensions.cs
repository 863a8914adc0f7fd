/*
 * Returns a list without the first element that matches the predicate. When nothing matches, the
 * sequence that was passed in is returned as it is, not copied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms.Internals;

namespace DockerClient.Core.Experimental
{
    public static class EnumerableExtensions
    {
        public static IEnumerable<T> Remove<T>(this IEnumerable<T> list, Func<T, bool> predicate)
        {
            T item = list.FirstOrDefault(predicate);
            if (list.Any(predicate))
            {
                var result = list.ToList();
                result.RemoveAt(list.IndexOf(item));
                return result;
            }
            return list;
        }
    }
}

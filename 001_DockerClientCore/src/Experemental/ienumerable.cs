using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms.Internals;

namespace DockerClient.Core.Experemental
{
    public static class Ienumerable
    {
        public static IEnumerable<T> Remove<T>(this IEnumerable<T> list, Func<T, bool> predicate)
        {
            T item = list.FirstOrDefault(predicate);
            if (list.Any(predicate))
            {
                var listt = list.ToList();
                listt.RemoveAt(list.IndexOf(item));
                return listt;
            }
            return list;
        }
    }
}

/*
 * Small extension methods over sequences and lists: a null-or-empty test, a per-item action, bulk
 * add, conversion into an ObservableCollection for binding, and single-selection toggling of
 * ISelectable items.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using SupportLib.Interfaces;

namespace SupportLib.Extensions
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// True for a null reference or a sequence that yields zero items; Count() is used, so a
        /// sequence that is not a collection is walked to its end.
        /// </summary>
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> array)
        {
            if (array == null || array.Count() == 0)
            {
                return true;
            }

            return false;
        }

        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (T item in source)
            {
                action(item);
            }
        }

        public static void AddAll<T>(this IList<T> self, IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                self.Add(item);
            }
        }

        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> source)
        {
            ObservableCollection<T> oc = new ObservableCollection<T>();

            foreach (var item in source)
            {
                oc.Add(item);
            }

            return oc;
        }

        /// <summary>
        /// Chosen over the sequence overload when the argument is an array; a null array gives an
        /// empty collection instead of reaching the loop.
        /// </summary>
        public static ObservableCollection<T> ToObservableCollection<T>(this T[] source)
        {
            ObservableCollection<T> oc = new ObservableCollection<T>();

            if (source == null)
            {
                return oc;
            }

            foreach (var item in source)
            {
                oc.Add(item);
            }

            return oc;
        }

        /// <summary>
        /// Toggles item as an exclusive selection. Its old state is read before every element is
        /// cleared. A selected item therefore ends with nothing selected, and an unselected one
        /// ends selected while every element of the sequence is cleared. Item is set even if it is
        /// not in the sequence.
        /// </summary>
        public static void SelectItem<T>(this IEnumerable<T> ienumerable, T item) where T: ISelectable
        {
            var tempState = item.IsSelected;

            foreach (var itm in ienumerable)
            {
                itm.IsSelected = false;
            }

            item.IsSelected = !tempState;
        }
    }
}

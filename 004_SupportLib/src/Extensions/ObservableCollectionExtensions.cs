/*
 * Extensions that change ObservableCollection instances one element at a time, so each change
 * raises its own CollectionChanged notification. Two of them work on collections of Grouping
 * groups matched by Name: removing an item from every group, and merging a group into an existing
 * one. The other two add or remove ranges on any collection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using SupportLib.Models;

namespace SupportLib.Extensions
{
    public static class ObservableCollectionExtensions
    {
        public static void DeleteChildren<K, T>(this ObservableCollection<Grouping<K, T>> items, T item, bool deleteEmptyGroup = true)
        {
            // если коллекция равна null или пустая - не делаем ничего
            if (items.IsNullOrEmpty())
                return;

            foreach (Grouping<K, T> list in items)
            {
                // Groups with a null Name keep the item.
                if (list.Name != null)
                    list.Remove(item);
            }

            // Only a lone group that is now empty gets cleared away; when several groups exist,
            // emptied groups stay in place.
            if (deleteEmptyGroup && items.Count == 1 && items[0].Count == 0)
                items.Clear();
        }

        /// <summary>
        /// Удалить эелементы коллекции, как в обычной коллеции
        /// </summary>
        /// <param name="items"></param>
        /// <param name="range"></param>
        public static void RemoveRange<T>(this ObservableCollection<T> items, IEnumerable<T> range)
        {
            // Copying range first lets it be this same collection, which could not be enumerated
            // while it is being changed.
            foreach (var item in range.ToList())
            {
                if (items.Contains(item))
                    items.Remove(item);
            }
        }

        /// <summary>
        /// Добавить в группу
        /// </summary>
        public static ObservableCollection<Grouping<K, T>> AddToGroup<K, T>(this ObservableCollection<Grouping<K, T>> source, Grouping<K, T> item)
        {
            foreach (var group in source)
            {
                // The first group with an equal Name absorbs the elements of item; item itself is
                // added only when no name matches.
                if (group.Name.Equals(item.Name))
                {
                    // добавить коллекцию в текущую коллекцию
                    @group.AddAll((item).ToList());
                    return source;
                }
            }

            source.Add(item);
            return source;
        }

        /// <summary>
        /// Добавить в коллекцию несколько элементов
        /// </summary>
        /// <param name="items">Коллекция</param>
        /// <param name="range">Добавляемый элемент</param>
        /// <param name="addUnique">Добавлять только уникальные значения</param>
        public static void AddRange<T>(this ObservableCollection<T> items, IEnumerable<T> range, bool addUnique = true)
        {
            if (items == null)
            {
                throw new ArgumentNullException("ObservableCollection is null");
            }

            if (range == null)
            {
                return;
            }

            // Contains also sees elements added earlier in this loop, so duplicates inside range
            // are added once: {1} plus {1,2,2} gives {1,2}.
            if (addUnique)
            {
                foreach (var item in range.ToList())
                {
                    if (!items.Contains(item))
                    {
                        items.Add(item);
                    }
                }                
            }
            else
            {
                foreach (var item in range.ToList())
                {
                    items.Add(item);
                }
            }
        }
    }
}

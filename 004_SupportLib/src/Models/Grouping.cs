using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SupportLib.Models
{
    /// <summary>
    /// A named group of items for grouped lists.
    /// </summary>
    public class Grouping<K, T> : ObservableCollection<T>
    {
        public K Name { get; }

        public Grouping(K name, IEnumerable<T> items) : base(items)
        {
            Name = name;
        }
    }
}

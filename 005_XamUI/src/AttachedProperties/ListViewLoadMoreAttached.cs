/*
 * Infinite scrolling for a ListView. Each time a row appears, the handler counts the rows in
 * ItemsSource and runs the load-more command when the appearing index is exactly the threshold
 * short of that count. A non-null command subscribes to ItemAppearing and null unsubscribes. The
 * threshold (default 1) and the command are both read from the list on each appearance.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using System.Collections;

namespace Xam.UI.AttachedProperties
{
    public class ListViewLoadMoreAttached : IDisposable
    {
        public static readonly BindableProperty LoadMoreCommandProperty = BindableProperty.CreateAttached(
            "LoadMoreCommand", typeof(ICommand), typeof(ListView), default, propertyChanged: OnLoadMoreCommandChanged);

        /// <summary>
        /// The setter and getter pass the value as object, and the handler casts it to int, so it
        /// has to hold an int.
        /// </summary>
        public static readonly BindableProperty RemainingItemsThresholdProperty =
            BindableProperty.Create("RemainingItemsThreshold", typeof(int), typeof(ListView), 1);

        public static ICommand GetLoadMoreCommand(BindableObject bindable)
        {
            return (ICommand)bindable.GetValue(LoadMoreCommandProperty);
        }

        public static void SetLoadMoreCommand(BindableObject bindable, ICommand value)
        {
            bindable.SetValue(LoadMoreCommandProperty, value);
        }


        public static void SetRemainingItemsThreshold(BindableObject bindable, object value)
        {
            bindable.SetValue(RemainingItemsThresholdProperty, value);
        }

        public static object GetRemainingItemsThreshold(BindableObject bindable)
        {
            return bindable.GetValue(RemainingItemsThresholdProperty);
        }


        public static void OnLoadMoreCommandChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is ListView listView)
            {
                if (newValue == null)
                {
                    listView.ItemAppearing -= InfiniteListView_ItemAppearing;
                }
                else
                {
                    listView.ItemAppearing += InfiniteListView_ItemAppearing;
                }
            }
        }

        private static void InfiniteListView_ItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
            // Optional changes that will keep "Load further" enabled when using grouped collections:
            if (sender is ListView listView)
            {
                // If ItemsSource is not an IList, total stays 0. The target index is then negative
                // and no appearing row matches.
                var total = 0;
                if (listView.IsGroupingEnabled)
                {
                    foreach (var group in listView.ItemsSource)
                    {
                        if (group is IList)
                        {
                            // Each group adds its item count plus one for its header row, so
                            // groups of 3 and 4 give a total of 9.
                            total = total + ((IList)group).Count + 1;
                        }
                    }
                }
                else
                {
                    if (listView.ItemsSource is IList)
                    {
                        total = ((IList)listView.ItemsSource).Count;
                    }
                }

                var remainingItemsThreshold = GetRemainingItemsThreshold(listView);

                // An exact match: with 20 flat items and a threshold of 1, the command runs only
                // when index 19 appears. With a threshold of 5, it runs when index 15 appears.
                if (e.ItemIndex == total - (int)remainingItemsThreshold)
                {
                    var command = GetLoadMoreCommand(listView);
                    if (command != null && command.CanExecute(e.Item))
                    {
                        command.Execute(e.Item);
                    }
                }
            }
        }

        public void Dispose()
        {
        }
    }
}

// Stand-in for the Xamarin.CommunityToolkit package (not served here): TabView and TabViewItem.
// The TabView lays all its items in one Grid and shows only the selected one (the others have
// IsVisible false); the phone console lists TabItems and selects one by setting SelectedIndex.
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.UI.Views
{
    public enum TabStripPlacement
    {
        Top,
        Bottom
    }

    public class TabViewItem : ContentView
    {
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(TabViewItem), null);

        public static readonly BindableProperty IsSelectedProperty =
            BindableProperty.Create(nameof(IsSelected), typeof(bool), typeof(TabViewItem), false);

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public bool IsSelected
        {
            get => (bool)GetValue(IsSelectedProperty);
            set => SetValue(IsSelectedProperty, value);
        }
    }

    [ContentProperty(nameof(TabItems))]
    public class TabView : ContentView
    {
        public static readonly BindableProperty SelectedIndexProperty =
            BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(TabView), 0,
                propertyChanged: (bindable, oldValue, newValue) => ((TabView)bindable).ShowSelected());

        /// <summary>
        /// Only stored; nothing here reads it, while the package uses it to allow or stop swiping
        /// between tabs.
        /// </summary>
        public static readonly BindableProperty IsSwipeEnabledProperty =
            BindableProperty.Create(nameof(IsSwipeEnabled), typeof(bool), typeof(TabView), true);

        /// <summary>
        /// Only stored: this stub draws no tab strip, while the package puts its strip of item
        /// headers at the top or bottom.
        /// </summary>
        public static readonly BindableProperty TabStripPlacementProperty =
            BindableProperty.Create(nameof(TabStripPlacement), typeof(TabStripPlacement), typeof(TabView), TabStripPlacement.Top);

        private readonly Grid itemsGrid = new Grid();

        public TabView()
        {
            TabItems.CollectionChanged += OnTabItemsChanged;
            Content = itemsGrid;
        }

        public ObservableCollection<TabViewItem> TabItems { get; } = new ObservableCollection<TabViewItem>();

        public int SelectedIndex
        {
            get => (int)GetValue(SelectedIndexProperty);
            set => SetValue(SelectedIndexProperty, value);
        }

        public bool IsSwipeEnabled
        {
            get => (bool)GetValue(IsSwipeEnabledProperty);
            set => SetValue(IsSwipeEnabledProperty, value);
        }

        public TabStripPlacement TabStripPlacement
        {
            get => (TabStripPlacement)GetValue(TabStripPlacementProperty);
            set => SetValue(TabStripPlacementProperty, value);
        }

        private void OnTabItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            itemsGrid.Children.Clear();
            foreach (var item in TabItems)
            {
                itemsGrid.Children.Add(item);
            }
            ShowSelected();
        }

        private void ShowSelected()
        {
            for (var i = 0; i < TabItems.Count; i++)
            {
                var selected = i == SelectedIndex;
                TabItems[i].IsSelected = selected;
                TabItems[i].IsVisible = selected;
            }
        }
    }
}

/*
 * Attached command for a ListView that runs with the tapped item on each ItemTapped. The selection
 * is cleared first so the row does not stay highlighted and can be tapped again. A non-null
 * command subscribes the handler and null unsubscribes it.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace Xam.UI.AttachedProperties
{
    public class ListViewItemTappedAttached
    {
        public static readonly BindableProperty SelectionChangedCommandProperty = BindableProperty.CreateAttached(
            "SelectionChangedCommand", typeof(ICommand), typeof(ListView), default,
            propertyChanged: OnItemTappedChanged);

        public static ICommand GetSelectionChangedCommand(BindableObject bindable)
        {
            return (ICommand)bindable.GetValue(SelectionChangedCommandProperty);
        }

        public static void SetSelectionChangedCommand(BindableObject bindable, ICommand value)
        {
            bindable.SetValue(SelectionChangedCommandProperty, value);
        }


        public static void OnItemTappedChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var listView = bindable as ListView;

            if (listView != null)
            {
                if (newValue == null)
                {
                    listView.ItemTapped -= OnItemTapped;
                }
                else
                {
                    listView.ItemTapped += OnItemTapped;
                }
            }
        }

        private static void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            (sender as ListView).SelectedItem = null;

            // Looked up at tap time, so the latest command is used, and CanExecute and Execute
            // both get the tapped item.
            var command = GetSelectionChangedCommand(sender as ListView);
            if (command != null && command.CanExecute(e.Item))
            {
                command.Execute(e.Item);
            }
        }
    }
}

/*
 * Attached command for a CollectionView that runs on a selection and then clears it, so picking
 * the same item again fires once more. A non-null command subscribes one shared static handler and
 * null removes it. The handler reads the command from the view when the event fires, so a replaced
 * command is picked up without resubscribing.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Xam.UI.AttachedProperties
{
    public class ItemSelectedAttached
    {
        /// <summary>
        /// The owner type is given as CollectionView, not this class, and the default is null.
        /// </summary>
        public static readonly BindableProperty SelectionChangedCommandProperty = BindableProperty.CreateAttached(
            "SelectionChangedCommand", typeof(System.Windows.Input.ICommand), typeof(CollectionView), default, propertyChanged: OnItemSelectedChanged);

        public static System.Windows.Input.ICommand GetSelectionChangedCommand(BindableObject bindable)
        {
            return (System.Windows.Input.ICommand)bindable.GetValue(SelectionChangedCommandProperty);
        }

        public static void SetSelectionChangedCommand(BindableObject bindable, System.Windows.Input.ICommand value)
        {
            bindable.SetValue(SelectionChangedCommandProperty, value);
        }


        public static void OnItemSelectedChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var collectionView = bindable as CollectionView;

            if (collectionView != null)
            {

                if (newValue == null)
                {
                    collectionView.SelectionChanged -= SelectionChanged;
                }
                else
                {
                    // one handler, however often the command is replaced
                    collectionView.SelectionChanged -= SelectionChanged;
                    collectionView.SelectionChanged += SelectionChanged;
                }
            }
        }


        /// <summary>
        /// Async void because it is an event handler. It passes the first of CurrentSelection to
        /// the command, waits 500 ms, then clears SelectedItem. That clearing raises
        /// SelectionChanged again, but SelectedItem is then null, so the second run stops at the
        /// check below.
        /// </summary>
        private static async void SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var control = sender as CollectionView;

            if (control != null)
            {
                if (control.SelectedItem != null)
                {
                    var command = GetSelectionChangedCommand(control);

                    var item = e.CurrentSelection.FirstOrDefault();

                    if (command != null && command.CanExecute(item))
                    {
                        command.Execute(item);
                    }

                    await Task.Delay(500);
                    control.SelectedItem = null;
                }
            }
        }
    }
}

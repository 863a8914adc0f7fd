/*
 * Wraps a Button and an ActivityIndicator in one Grid. Text, Command, CommandParameter and
 * ButtonStyle are forwarded to the inner button by their change callbacks, and IsActivity switches
 * which of the two is visible.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace Xam.UI.Controls
{
    /// <summary>
    /// A button that gives way to an activity indicator while IsActivity is set.
    /// </summary>
    public class ActivityButton : ContentView
    {
        /// <summary>
        /// Values are forwarded only when they change, so the inner button keeps its own defaults
        /// until a value is set. The getters return the bindable value, not the button's.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(ActivityButton), null,
            propertyChanged: (b, o, n) => ((ActivityButton)b).button.Text = (string)n);
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(ActivityButton), null,
            propertyChanged: (b, o, n) => ((ActivityButton)b).button.Command = (ICommand)n);
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(ActivityButton), null,
            propertyChanged: (b, o, n) => ((ActivityButton)b).button.CommandParameter = n);
        public static readonly BindableProperty ButtonStyleProperty = BindableProperty.Create(nameof(ButtonStyle), typeof(Style), typeof(ActivityButton), null,
            propertyChanged: (b, o, n) => ((ActivityButton)b).button.Style = (Style)n);
        /// <summary>
        /// A default of false matches the starting layout, with the button visible and the
        /// indicator hidden, so no initial callback is needed.
        /// </summary>
        public static readonly BindableProperty IsActivityProperty = BindableProperty.Create(nameof(IsActivity), typeof(bool), typeof(ActivityButton), false,
            propertyChanged: (b, o, n) => ((ActivityButton)b).Update((bool)n));

        private readonly Button button = new Button();
        /// <summary>
        /// Starts hidden so that only the button shows before IsActivity is ever set.
        /// </summary>
        private readonly ActivityIndicator indicator = new ActivityIndicator { IsVisible = false };

        public ActivityButton()
        {
            // Both views are children of a Grid with no rows or columns, so they share one cell
            // and sit on top of each other. Update hides one to show the other.
            Content = new Grid { Children = { button, indicator } };
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        public Style ButtonStyle
        {
            get => (Style)GetValue(ButtonStyleProperty);
            set => SetValue(ButtonStyleProperty, value);
        }

        public bool IsActivity
        {
            get => (bool)GetValue(IsActivityProperty);
            set => SetValue(IsActivityProperty, value);
        }

        /// <summary>
        /// Example: true hides the button, so it cannot be tapped again, and shows the indicator
        /// spinning. False shows the button again and hides the indicator and stops it.
        /// </summary>
        private void Update(bool isActivity)
        {
            button.IsVisible = !isActivity;
            indicator.IsVisible = indicator.IsRunning = isActivity;
        }
    }
}

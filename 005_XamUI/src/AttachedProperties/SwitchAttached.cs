/*
 * Attached command for a Switch that runs on a toggle with a SwitchData holding the new value and
 * the CommandParameter value. The first Toggled event for each switch is swallowed, so the bound
 * value arriving does not run the command. Switches past that point sit in a weak table, so their
 * entries go away with them. A non-null command subscribes the handler and null unsubscribes it.
 */
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Xam.UI.Models;
using Xamarin.Forms;

namespace Xam.UI.AttachedProperties
{
    public class SwitchAttached
    {
        /// <summary>
        /// The parameter is not given to the command directly. It travels in SwitchData.Data.
        /// </summary>
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create("CommandParameter", typeof(object), typeof(Switch));
        public static readonly BindableProperty CommandProperty = BindableProperty.CreateAttached("Command",
            typeof(ICommand), typeof(Switch), default, propertyChanged: OnToggledChanged);

        // the switches whose first toggle (the bound value arriving) has been skipped, each on its own
        private static readonly ConditionalWeakTable<object, object> isInit = new ConditionalWeakTable<object, object>();
        private static void OnToggledChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = bindable as Switch;

            if (control != null)
            {
                if (newValue == null)
                {
                    control.Toggled -= OnToggled;
                }
                else
                {
                    control.Toggled += OnToggled;
                }
            }
        }

        public static ICommand GetCommand(BindableObject bindable)
        {
            return (ICommand)bindable.GetValue(CommandProperty);
        }

        public static void SetCommand(BindableObject bindable, ICommand value)
        {
            bindable.SetValue(CommandProperty, value);
        }

        private static void OnToggled(object sender, ToggledEventArgs e)
        {
            // If the bound value never changes the switch, the first event to arrive is a user's
            // toggle, and that one is the one skipped.
            if (!isInit.TryGetValue(sender, out _))
            {
                isInit.Add(sender, null);
                return;
            }

            var control = (sender as Switch);
            if (control == null)
            {
                return;
            }

            var command = GetCommand(control);
            if (command != null)
            {
                // A fresh SwitchData is built per toggle. The parameter is read at this moment, so
                // it reflects its current binding.
                var switchData = new SwitchData();
                switchData.Value = e.Value;
                switchData.Data = GetCommandParameter(control);

                command?.Execute(switchData);
            }
        }

        public static void SetCommandParameter(BindableObject bindable, object value)
        {
            bindable.SetValue(CommandParameterProperty, value);
        }

        public static object GetCommandParameter(BindableObject bindable)
        {
            return bindable.GetValue(CommandParameterProperty);
        }
    }
}

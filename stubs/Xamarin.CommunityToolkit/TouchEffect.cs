// Stand-in for the Xamarin.CommunityToolkit package (not served here): TouchEffect's attached
// properties and Completed event. There is no touch screen, so the phone console calls
// TouchEffect.Touch(element), which runs the element's Command with its CommandParameter and
// raises Completed on the TouchEffects in its Effects.
using System;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Effects
{
    public class TouchCompletedEventArgs : EventArgs
    {
        public TouchCompletedEventArgs(object parameter)
        {
            Parameter = parameter;
        }

        public object Parameter { get; }
    }

    public class TouchEffect : RoutingEffect
    {
        public static readonly BindableProperty CommandProperty =
            BindableProperty.CreateAttached("Command", typeof(ICommand), typeof(TouchEffect), null);

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.CreateAttached("CommandParameter", typeof(object), typeof(TouchEffect), null);

        public static readonly BindableProperty NativeAnimationProperty =
            BindableProperty.CreateAttached("NativeAnimation", typeof(bool), typeof(TouchEffect), false);

        public TouchEffect()
            : base("Xamarin.CommunityToolkit.TouchEffect")
        {
        }

        public event EventHandler<TouchCompletedEventArgs> Completed;

        public static ICommand GetCommand(BindableObject bindable)
        {
            return (ICommand)bindable.GetValue(CommandProperty);
        }

        public static void SetCommand(BindableObject bindable, ICommand value)
        {
            bindable.SetValue(CommandProperty, value);
        }

        public static object GetCommandParameter(BindableObject bindable)
        {
            return bindable.GetValue(CommandParameterProperty);
        }

        public static void SetCommandParameter(BindableObject bindable, object value)
        {
            bindable.SetValue(CommandParameterProperty, value);
        }

        public static bool GetNativeAnimation(BindableObject bindable)
        {
            return (bool)bindable.GetValue(NativeAnimationProperty);
        }

        public static void SetNativeAnimation(BindableObject bindable, bool value)
        {
            bindable.SetValue(NativeAnimationProperty, value);
        }

        /// <summary>
        /// Whether the element reacts to a touch: it has a TouchEffect.Command or a TouchEffect in
        /// its Effects.
        /// </summary>
        public static bool IsTouchable(Element element)
        {
            return GetCommand(element) != null || element.Effects.OfType<TouchEffect>().Any();
        }

        /// <summary>
        /// Simulates a completed touch on the element: runs its Command with its CommandParameter,
        /// then raises Completed (sender: the element) on each TouchEffect in its Effects. Returns
        /// false, doing nothing, when the element is not touchable or its Command cannot execute.
        /// </summary>
        public static bool Touch(Element element)
        {
            if (!IsTouchable(element))
            {
                return false;
            }
            var command = GetCommand(element);
            var parameter = GetCommandParameter(element);
            if (command != null)
            {
                if (!command.CanExecute(parameter))
                {
                    return false;
                }
                command.Execute(parameter);
            }
            foreach (var effect in element.Effects.OfType<TouchEffect>().ToList())
            {
                effect.Completed?.Invoke(element, new TouchCompletedEventArgs(parameter));
            }
            return true;
        }
    }
}

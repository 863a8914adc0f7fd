/*
 * Attached properties that swap an InputView's Style by a boolean flag: IsValid true applies the
 * ValidStyle value, false applies InvalidStyle. The handler reads both styles when the flag
 * changes, so they must already be set on the view. IsValid defaults to true, and the callback
 * fires only on a real change, so a first true applies nothing.
 */
using Xamarin.Forms;

namespace Xam.UI.AttachedProperties
{
    public class IsValid
    {
        /// <summary>
        /// Created with Create rather than CreateAttached, but the static Get/Set pair below reads
        /// and writes it on any bindable in the same way.
        /// </summary>
        public static readonly BindableProperty ValidStyleProperty = BindableProperty.Create("ValidStyle", typeof(Style), typeof(IsValid), null, BindingMode.OneWay);

        public static readonly BindableProperty InvalidStyleProperty = BindableProperty.CreateAttached("InvalidStyle", typeof(Style), typeof(IsValid), null,
            BindingMode.TwoWay);
        public static readonly BindableProperty IsValidProperty = BindableProperty.CreateAttached("IsValid", typeof(bool), typeof(IsValid), true,
            BindingMode.OneWay, null, OnIsValid);

        public static Style GetValidStyle(BindableObject bindable)
        {
            return (Style)bindable.GetValue(ValidStyleProperty);
        }

        public static void SetValidStyle(BindableObject bindable, Style value)
        {
            bindable.SetValue(ValidStyleProperty, value);
        }

        public static Style GetInvalidStyle(BindableObject bindable)
        {
            return (Style)bindable.GetValue(InvalidStyleProperty);
        }

        public static void SetInvalidStyle(BindableObject bindable, Style value)
        {
            bindable.SetValue(InvalidStyleProperty, value);
        }

        public static bool GetIsValid(BindableObject bindable)
        {
            return (bool)bindable.GetValue(IsValidProperty);
        }

        public static void SetIsValid(BindableObject bindable, bool value)
        {
            bindable.SetValue(IsValidProperty, value);
        }

        public static void OnIsValid(BindableObject bindable, object oldValue, object newValue)
        {

            // Bindables that are not an InputView are ignored. A style that was never set comes
            // back null and is assigned as is, so IsValid false with no InvalidStyle clears the
            // style.
            var view = bindable as InputView;

            if (view != null)
            {
                view.Style = (bool)newValue ? GetValidStyle(view) : GetInvalidStyle(view);

            }
        }
    }
}

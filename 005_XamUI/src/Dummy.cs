using Xamarin.Forms;

namespace Xam.UI
{
    /// <summary>
    /// An attached property that holds a value and does nothing with it.
    /// </summary>
    public static class Dummy
    {
        public static readonly BindableProperty IgnoreProperty = BindableProperty.CreateAttached("Ignore", typeof(string), typeof(Dummy), null);

        public static string GetIgnore(BindableObject bindable)
        {
            return (string)bindable.GetValue(IgnoreProperty);
        }

        public static void SetIgnore(BindableObject bindable, string value)
        {
            bindable.SetValue(IgnoreProperty, value);
        }
    }
}

/*
 * Mirrors Text into the inner label and IsChecked into the inner check box. The inner check's
 * change handler writes the tapped state back into IsChecked, so the binding works both ways.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DockerClient.Mobile.Views.Controls
{
    /// <summary>
    /// A check box with its text beside it.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CheckBox : StackLayout
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create("Text", typeof(string), typeof(CheckBox), default(string), propertyChanged: TextPropertyChanged);
        /// <summary>
        /// TwoWay by default, so a tap reaches the bound source without the binding asking for it.
        /// </summary>
        public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create("IsChecked", typeof(bool), typeof(CheckBox), false, BindingMode.TwoWay, propertyChanged: IsCheckedPropertyChanged);

        public CheckBox()
        {
            InitializeComponent();
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public bool IsChecked
        {
            get { return (bool)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }

        /// <summary>
        /// Interpolation turns a null value into an empty label text.
        /// </summary>
        static void TextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((CheckBox)bindable).text.Text = $"{newValue}";
        }

        static void IsCheckedPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((CheckBox)bindable).check.IsChecked = (bool)newValue;
        }

        /// <summary>
        /// Closes the round trip: IsChecked pushes the value to the check, the check raises this
        /// event, and the same value comes back. The bindable property does not report a value
        /// equal to its current one, so the loop stops there.
        /// </summary>
        void OnCheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            IsChecked = e.Value;
        }
    }
}

/*
 * A stack layout with a bindable Text property, where each change to the value is copied into the
 * child element text, so bindings drive the displayed string.
 */
using DockerClient.Mobile.Assets;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DockerClient.Mobile.Views.Controls.Cells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LineText : StackLayout
    {
        /// <summary>
        /// The property binds two-way by default, and its change callback mirrors each new value
        /// into the child.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create("Text", typeof(string), typeof(LineText), default(string), BindingMode.TwoWay, null, TextPropertyChanged);
        public LineText()
        {
            InitializeComponent();
        }
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set
            {
                SetValue(TextProperty, value);
            }
        }
        static void TextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (LineText)bindable;
            // String interpolation turns a null new value into an empty string.
            control.text.Text = $"{newValue}";
        }
    }
}

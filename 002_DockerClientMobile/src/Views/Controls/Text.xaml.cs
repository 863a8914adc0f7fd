/*
 * Copies Title and Description into the inner title and description labels whenever either value
 * changes. Nothing is copied at construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DockerClient.Mobile.Views.Controls
{
    /// <summary>
    /// A caption over a value.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Text : StackLayout
    {
        /// <summary>
        /// Both defaults are null, so the labels keep their initial text until a value is set.
        /// </summary>
        public static readonly BindableProperty TitleProperty = BindableProperty.Create("Title", typeof(string), typeof(Text), default(string), propertyChanged: TitlePropertyChanged);
        public static readonly BindableProperty DescriptionProperty = BindableProperty.Create("Description", typeof(string), typeof(Text), default(string), propertyChanged: DescriptionPropertyChanged);

        public Text()
        {
            InitializeComponent();
        }

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public string Description
        {
            get { return (string)GetValue(DescriptionProperty); }
            set { SetValue(DescriptionProperty, value); }
        }

        /// <summary>
        /// Interpolation shows a null title as an empty string.
        /// </summary>
        static void TitlePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((Text)bindable).title.Text = $"{newValue}";
        }

        /// <summary>
        /// Works the same way as the title: null becomes an empty label text.
        /// </summary>
        static void DescriptionPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((Text)bindable).description.Text = $"{newValue}";
        }
    }
}

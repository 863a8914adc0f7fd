/*
 * A tappable menu frame shows a title and an optional image, and executes a bindable command with
 * a bindable parameter when tapped. On UWP the constructor attaches its own tap gesture
 * recognizer. OnTap takes touch-completed arguments from the community toolkit and runs the same
 * command path. Both tap paths skip execution when Command is null. Setting ImageSource pushes the
 * new source into the image element and makes that element visible.
 */
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using System;
using System.Windows.Input;

namespace DockerClient.Mobile.Views.Controls.Cells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MenuCell : Frame
    {
        /// <summary>
        /// Changes go to ImageSourcePropertyChanged, which writes straight into the named image
        /// element instead of relying on a XAML binding.
        /// </summary>
        public static readonly BindableProperty ImageSourceProperty = BindableProperty.Create(nameof(ImageSource), typeof(ImageSource), typeof(MenuCell), default(ImageSource), BindingMode.OneWay, null, ImageSourcePropertyChanged);

        public MenuCell()
        {
            InitializeComponent();

            // A tap gesture recognizer is attached only on UWP; this constructor adds none on
            // other platforms.
            if (Device.RuntimePlatform == "UWP")
            {
                var TapGestureRecognizer = new TapGestureRecognizer();
                TapGestureRecognizer.Tapped += frame_tapped;

                this.GestureRecognizers.Add(TapGestureRecognizer);
            }
        }

        private void frame_tapped(object sender, EventArgs e)
        {
            Command?.Execute(CommandParameter);
        }
        /// <summary>
        /// Write-only and not bindable: it sets the label text directly, so the title cannot be
        /// read back from this property.
        /// </summary>
        public string Title
        {
            set
            {
                title.Text = value;
            }
        }

        /// <summary>
        /// The default is TwoWay, so a bound command can flow back to its source.
        /// </summary>
        public static readonly BindableProperty CommandProperty =
           BindableProperty.Create(
             propertyName: nameof(Command),
             returnType: typeof(ICommand),
             declaringType: typeof(MenuCell),
             defaultValue: default(ICommand), defaultBindingMode: BindingMode.TwoWay);

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public ImageSource ImageSource
        {
            get { return (ImageSource)GetValue(ImageSourceProperty); }
            set { SetValue(ImageSourceProperty, value); }
        }
        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }
        public static readonly BindableProperty CommandParameterProperty =
           BindableProperty.Create(
             propertyName: nameof(CommandParameter),
             returnType: typeof(object),
             declaringType: typeof(MenuCell),
             defaultValue: default(object), defaultBindingMode: BindingMode.TwoWay);

        void OnTap(object sender, TouchCompletedEventArgs e)
        {
            Command?.Execute(CommandParameter);
        }

        static void ImageSourcePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var cell = (MenuCell)bindable;
            // The "as" cast yields null for a value that is not an ImageSource, which clears the
            // image.
            cell.image.Source = newValue as ImageSource;
            // The image stays visible after this, even when the new value is null.
            cell.image.IsVisible = true;
        }

    }
}

/*
 * Resource dictionary filled from its paired XAML markup, which is compiled ahead of time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DockerClient.Mobile.Assets
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ValidateStyle : ResourceDictionary
    {
        public ValidateStyle()
        {
            // Without this call the dictionary holds none of the XAML-defined resources.
            InitializeComponent();
        }
    }
}
